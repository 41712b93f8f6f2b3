/*
 * Tests for the title scene, which each build it with Scenes.Title and drive it through Host's
 * simulated frames, seconds and taps, then check PlayerPrefs, sprite ids, audio clips, button
 * alpha and the loaded level. The World base constructor resets the shared static state (Host,
 * icon, ad sessions, sound) before every test, so each test starts from defaults.
 */
using DirectTapPluginAndroid;
using UnityEngine;
using Xunit;
using static Scenes;

public class TitleTests : World
{
	// The system language picks the voice, the sprites, the full-colour button and the stored language.
	[Theory]
	[InlineData( SystemLanguage.ChineseSimplified, 0, "c" )]
	[InlineData( SystemLanguage.Korean, 2, "k" )]
	[InlineData( SystemLanguage.Unknown, 1, "e" )]
	public void TitleStartFollowsTheSystemLanguage( SystemLanguage language, int code, string suffix )
	{
		// The language is set before Title() builds the scene so start-up reads it; the Unknown
		// row expects code 1 and suffix "e".
		Application.systemLanguage = language;
		// Both keys are seeded non-zero so the check below can show that title start clears them
		// to 0.
		PlayerPrefs.SetInt( "Such_10", 1 );
		PlayerPrefs.SetInt( "pageNum", 4 );
		TitleManager t = Title();
		Host.Frames( 1 );
		Assert.Equal( code, PlayerPrefs.GetInt( "language" ) );
		Assert.Equal( "ment_" + suffix, t.CHI.audio.clip.name );
		Assert.True( t.CHI.audio.isPlaying );
		Assert.Equal( Id( "_0_story_" + suffix ), t.Story.spriteId );
		Assert.Equal( Id( "_0_title2_" + suffix ), t.Title2.spriteId );
		tk2dSprite[] buttons = { t.CHI, t.ENG, t.KOR };
		// Only the button whose index equals code is opaque; for Korean, code 2 gives KOR alpha 1
		// and CHI and ENG 0.5.
		for( int i = 0; i < 3; i++ ) Assert.Equal( i == code ? 1f : 0.5f, buttons[ i ].color.a );
		Assert.Equal( 0, PlayerPrefs.GetInt( "Such_10" ) + PlayerPrefs.GetInt( "pageNum" ) );
		Assert.Equal( "_1_frame2", PlayerPrefs.GetString( "PuzzleImage" ) );
		Assert.True( t.Sky.activeSelf );
		Assert.Equal( 1, AdFrescaManager.Sessions );
		Assert.True( Icon.Shown );
	}

	[Fact]
	public void LanguageButtonsSwitchWhileTheTitleRuns()
	{
		TitleManager t = Title();
		Host.Frames( 1 );
		Tap( t.KOR );
		Assert.Equal( 2, PlayerPrefs.GetInt( "language" ) );
		Assert.Equal( "ment_k", t.CHI.audio.clip.name );
		Assert.Equal( 1f, t.KOR.color.a );
		Assert.Equal( 0.5f, t.ENG.color.a );
		// The tap sound plays on the manager's own audio source, while the voice stays on CHI's.
		Assert.Equal( "button", t.audio.clip.name );
		Assert.True( t.audio.isPlaying );
		Tap( t.CHI );
		Assert.Equal( 0, PlayerPrefs.GetInt( "language" ) );
		Assert.Equal( Id( "_0_sticker_c" ), t.Sticker.spriteId );
	}

	// Online, the icon goes; the level loads once the popup is up.
	[Fact]
	public void StoryButtonOpensThePopupThenLoadsStory()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		TitleManager t = Title();
		Host.Frames( 1 );
		Tap( t.Story );
		Assert.False( Icon.Shown );
		Assert.True( Loading.inst.Popup.activeSelf );
		// The load is delayed: no level right after the tap, and "Story" once 0.6 s has passed.
		Assert.Null( Application.loadedLevelName );
		Host.Seconds( 0.6f );
		Assert.Equal( "Story", Application.loadedLevelName );
		// Loading.inst is still set after the level load.
		Assert.True( Loading.inst != null );
	}

	// Offline, the icon is left alone.
	[Fact]
	public void StickerButtonOfflineKeepsTheIcon()
	{
		TitleManager t = Title();
		Host.Frames( 1 );
		Tap( t.Sticker );
		Host.Seconds( 0.6f );
		Assert.True( Icon.Shown );
		Assert.Equal( "Sticker", Application.loadedLevelName );
	}

	[Fact]
	public void TouchEffectsFollowTheHeldButtonAndNotouchFollowsMoreApps()
	{
		TitleManager t = Title();
		Host.Frames( 1 );
		Host.Press( 33, 44 );
		_destroy effect = (_destroy)Object.FindObjectOfType( typeof( _destroy ) );
		// The touch effect spawns at the pressed point with z set to -200.
		Assert.Equal( new Vector3( 33, 44, -200 ), effect.transform.position );
		Host.Release();
		Host.Seconds( 0.6f );
		Assert.True( effect == null );
		Assert.Null( Object.FindObjectOfType( typeof( _destroy ) ) );
		t.MoreApps.SetActive( true );
		Host.Frames( 1 );
		// Notouch follows MoreApps' active state after one frame.
		Assert.True( t.Notouch.activeSelf );
		t.MoreApps.SetActive( false );
		Host.Frames( 1 );
		Assert.False( t.Notouch.activeSelf );
	}
}
