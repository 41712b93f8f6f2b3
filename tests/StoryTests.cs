/*
 * Tests for the Story scene and its result page. Each test opens Story, sometimes at a given page
 * index and with values set in PlayerPrefs first, then turns pages, replays or goes home through
 * the bar's buttons. The checks cover the active page, the music and bird sources, the language of
 * texts and result sprites, the saved page, found items and score, and the buttons that open other
 * apps.
 */
using DirectTapPluginAndroid;
using UnityEngine;
using Xunit;

public class StoryTests : World
{
	[Fact]
	public void StoryStartsAtTheSavedPageInTheStoredLanguage()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Language 2 gives Korean text and Num 2.
		PlayerPrefs.SetInt( "language", 2 );
		SceneManager scene = Story( 3 );
		Host.Frames( 1 );
		Assert.True( scene.go_Scene[ 3 ].activeSelf );
		Assert.False( scene.go_Scene[ 0 ].activeSelf );
		// Page index 3 plays bgm2, as in the music table of the next test.
		Assert.True( scene.audio.isPlaying && ( (AudioSource)Field( scene, "BirdSource" ) ).isPlaying );
		Assert.Equal( "bgm2", scene.audio.clip.name );
		Assert.True( scene.Text_KOR[ 0 ].activeSelf );
		Assert.False( scene.Text_ENG[ 0 ].activeSelf );
		Assert.Equal( 2, scene.Num );
		Assert.True( Icon.Shown );
		// The carried popup is open at first and is closed by 0.6 s.
		Assert.True( Loading.inst.Popup.activeSelf );
		Host.Seconds( 0.6f );
		Assert.False( Loading.inst.Popup.activeSelf );
	}

	// The music changes at pages 1, 2, 9 and 10; the last page hides the bar and shows the ad; Next there does nothing.
	[Fact]
	public void NextTurnsThePagesAndChangesTheMusic()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		SceneManager scene = Story();
		Host.Frames( 1 );
		// music[i] is the clip expected on page index i. It changes at indexes 1, 2, 9 and 10.
		string[] music = { "bgm0", "bgm1", "bgm2", "bgm2", "bgm2", "bgm2", "bgm2", "bgm2", "bgm2", "bgm3", "bgm4" };
		for( int page = 1; page <= 10; page++ )
		{
			Tap( scene.ui.GetComponent<UIButtonManager>().btn_Next );
			Assert.True( scene.go_Scene[ page ].activeSelf );
			Assert.False( scene.go_Scene[ page - 1 ].activeSelf );
			Assert.Equal( music[ page ], scene.audio.clip.name );
			Assert.True( scene.audio.isPlaying );
			Assert.True( ( (AudioSource)Field( scene, "BirdSource" ) ).isPlaying );
		}
		// On the last page the ui bar and icon are hidden and the full-screen ad has been shown
		// once. A further NextScene stays on page 10 and shows no second ad.
		Assert.False( scene.ui.activeSelf );
		Assert.False( Icon.Shown );
		Assert.Equal( 1, FullScreen.Shown );
		scene.NextScene();
		Assert.True( scene.go_Scene[ 10 ].activeSelf );
		Assert.Equal( 1, FullScreen.Shown );
	}

	// The page is turned off and on, so its OnEnable runs again.
	[Fact]
	public void ReplayRestartsThePage()
	{
		SceneManager scene = Story();
		Host.Frames( 1 );
		Stage1Manager page = scene.go_Scene[ 0 ].GetComponent<Stage1Manager>();
		// The new frame is set after the first frame, so only a rerun OnEnable can show it.
		PlayerPrefs.SetString( "PuzzleImage", "_1_frame5" );
		Tap( scene.ui.GetComponent<UIButtonManager>().btn_Replay );
		Assert.True( scene.go_Scene[ 0 ].activeSelf );
		Assert.Equal( Id( "_1_frame5" ), page.PuzzleFrame.spriteId );
	}

	// Home through the bar's title button; the page is saved, and a Story entered again opens there.
	[Fact]
	public void TitleButtonGoesHomeAndTheStoryResumesAtTheSavedPage()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		SceneManager scene = Story();
		Host.Frames( 1 );
		UIButtonManager bar = scene.ui.GetComponent<UIButtonManager>();
		Tap( bar.btn_Next );
		Tap( bar.btn_Next );
		// Two Next taps reach page index 2, which is saved as pageNum when the title button goes
		// home.
		Tap( bar.btn_Title );
		Assert.Equal( "_title", Application.loadedLevelName );
		Assert.False( Icon.Shown );
		Assert.Equal( 2, PlayerPrefs.GetInt( "pageNum" ) );
		Host.Frames( 1 );
		Assert.Null( Object.FindObjectOfType( typeof( Loading ) ) );
		// A new Loading and Story open at the saved page 2.
		Scenes.Loading();
		scene = Scenes.Story();
		Host.Frames( 1 );
		Assert.True( scene.go_Scene[ 2 ].activeSelf );
	}

	// Through page 1: the found item stays gone when the page opens again.
	[Fact]
	public void AFoundItemIsCountedSavedAndStaysGone()
	{
		SceneManager scene = Story();
		Host.Frames( 1 );
		Stage1Manager page = scene.go_Scene[ 0 ].GetComponent<Stage1Manager>();
		foreach( tk2dButton cookie in page.Cookie ) Tap( cookie );
		GameObject such = page.Such;
		// Two taps 0.2 s apart find the item: EE shows, the first slot lights, PointCount becomes
		// 1 and Such_1 is saved.
		Tap( such );
		Host.Seconds( 0.2f );
		Tap( such );
		Assert.True( page.EE.activeSelf );
		Assert.True( Result.SuchObjects[ 0 ].activeSelf );
		Assert.Equal( 1, Result.PointCount );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Such_1" ) );
		// One second later the item has grown to scale 2 at z = -18, and a second after that it is
		// destroyed.
		Host.Seconds( 1 );
		Assert.Equal( 2f, such.transform.localScale.x, 3 );
		Assert.Equal( -18f, such.transform.position.z, 3 );
		Host.Seconds( 1 );
		Assert.True( such == null );

		// Reopened, page 1 has no item and the count stays at 1.
		Scenes.Loading();
		page = Scenes.Story().go_Scene[ 0 ].GetComponent<Stage1Manager>();
		Host.Frames( 1 );
		Assert.True( page.Such == null );
		Assert.Equal( 1, Result.PointCount );
	}

	/// <summary>
	/// Sets language, score and found flags, opens Story at index 9, and taps Next to reach the
	/// result page before returning its ResultManager.
	/// </summary>
	static ResultManager ResultPage( int score, int language, params int[] found )
	{
		PlayerPrefs.SetInt( "language", language );
		PlayerPrefs.SetInt( "SuchScore", score );
		foreach( int n in found ) PlayerPrefs.SetInt( "Such_" + n, 1 );
		SceneManager scene = Story( 9 );
		Host.Frames( 1 );
		Tap( scene.ui.GetComponent<UIButtonManager>().btn_Next );
		return Result;
	}

	// Digits, sprites and sound in the reading language; slots lit from the saved flags; the score kept on leaving.
	[Fact]
	public void ResultPageShowsTheScoreAndTheFoundSlots()
	{
		// With score 2, language 1 and pages 1 and 3 found, the ones digit shows 2 and the tens
		// digit is hidden, and again_e, score_e and result_e3 are used. Only slots 0 and 2 are
		// lit.
		ResultManager result = ResultPage( 2, 1, 1, 3 );
		Assert.Equal( Id( "2" ), result.PointSprites[ 1 ].spriteId );
		Assert.True( result.PointSprites[ 1 ].gameObject.activeSelf );
		Assert.False( result.PointSprites[ 2 ].gameObject.activeSelf );
		Assert.Equal( Id( "again_e" ), result.PointSprites[ 3 ].spriteId );
		Assert.Equal( Id( "score_e" ), result.Score.spriteId );
		Assert.Equal( "result_e3", result.ResultSoundObject.audio.clip.name );
		Assert.True( result.ResultSoundObject.audio.isPlaying );
		for( int i = 0; i < 10; i++ ) Assert.Equal( i == 0 || i == 2, result.SuchObjects[ i ].activeSelf );
		// The count set here is saved as SuchScore when the level changes.
		result.PointCount = 3;
		Application.LoadLevel( "_title" );
		Assert.Equal( 3, PlayerPrefs.GetInt( "SuchScore" ) );
	}

	[Fact]
	public void ResultPageShowsTenAsPerfectAndZeroWithoutDigits()
	{
		// Ten shows 0 in the ones slot plus the tens digit, perfect_k, and one of three result_k
		// clips. Setting the count to 0 hides both digits and shows again_k after a frame.
		ResultManager result = ResultPage( 10, 2 );
		Assert.Equal( Id( "0" ), result.PointSprites[ 1 ].spriteId );
		Assert.True( result.PointSprites[ 2 ].gameObject.activeSelf );
		Assert.Equal( Id( "perfect_k" ), result.PointSprites[ 3 ].spriteId );
		Assert.Contains( result.ResultSoundObject.audio.clip.name, new[] { "result_k0", "result_k1", "result_k2" } );
		result.PointCount = 0;
		Host.Frames( 1 );
		Assert.False( result.PointSprites[ 1 ].gameObject.activeSelf );
		Assert.False( result.PointSprites[ 2 ].gameObject.activeSelf );
		Assert.Equal( Id( "again_k" ), result.PointSprites[ 3 ].spriteId );
	}

	// The bar sounds 0.5 s after the page starts; other apps open when installed, else their web page.
	[Fact]
	public void ResultButtonsOpenTheOtherApps()
	{
		// Only one of the two other apps is marked as installed.
		AppJumpManager.Installed.Add( "com.quadatia.newpingle03" );
		Result bar = ResultPage( 0, 0 ).Score.transform.parent.GetComponent<Result>();
		// The bar sound is not playing at 0.3 s and is playing by 0.6 s.
		Host.Seconds( 0.3f );
		Assert.False( bar.Bar.audio.isPlaying );
		Host.Seconds( 0.3f );
		Assert.True( bar.Bar.audio.isPlaying );
		// The tap at (-10,20) hits the app that is not installed and opens its web page. The tap
		// at (0,20) opens the installed app.
		Host.Tap( -10, 20 );
		Assert.Equal( "http://apps.example/pingle02", Application.openedURL );
		Host.Tap( 0, 20 );
		Assert.Equal( "com.quadatia.newpingle03", AppJumpManager.Opened );
	}

	// Going home from the result page's own title button.
	[Fact]
	public void ResultTitleButtonGoesHome()
	{
		ResultManager result = ResultPage( 0, 0 );
		Tap( result.Score.transform.parent.GetComponent<Result>().btn_Title );
		Assert.Equal( "_title", Application.loadedLevelName );
	}
}
