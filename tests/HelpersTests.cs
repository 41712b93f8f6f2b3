using UnityEngine;
using Xunit;
using static Scenes;

public class HelpersTests : World
{
	public HelpersTests() { Camera(); }

	// Each clip plays with its captions in turn, then they are cleared.
	[Fact]
	public void CaptionsFollowTheNarration()
	{
		GameObject go = Obj( "Talk" );
		TextView view = go.AddComponent<TextView>();
		tk2dTextMesh text = Obj( "Text" ).AddComponent<tk2dTextMesh>();
		text.text = "old";
		// One entry holds two captions of 0.5 s each, a clip with 2 as its second Clip argument,
		// and fDelay 0. This gives the moments checked below: "a" after one frame, "b" by 0.6 s,
		// and blank by 2.1 s.
		view.list_Talk = new[] { new TextView.SCRIPTS { txt_Text = text, str_Comment = new[] { "a", "b" },
			fCommentDelay = new[] { 0.5f, 0.5f }, clip_Sound = Clip( "talk", 2 ), fDelay = 0 } };
		Activate();
		// The old text is already cleared on activation, before any frame runs.
		Assert.Equal( "", text.text );
		Host.Frames( 1 );
		Assert.Equal( "a", text.text );
		Assert.Equal( "talk", go.audio.clip.name );
		Assert.True( go.audio.isPlaying );
		Host.Seconds( 0.6f );
		Assert.Equal( "b", text.text );
		Host.Seconds( 1.5f );
		Assert.Equal( "", text.text );
	}

	// Clips in order, each animating its object and then swapping in its change object; buttons off until the end.
	[Fact]
	public void NarratedAnimationPlaysThenRestoresAndHides()
	{
		GameObject go = Obj( "Narrator" );
		TextSound sound = go.AddComponent<TextSound>();
		sound.go_Sound = new[] { Clip( "s0" ), Clip( "s1" ) };
		sound.MoveObject = new[] { Button( "M0", 0, 0 ).gameObject, Button( "M1", 10, 0 ).gameObject };
		// ChangeObject[1] is null, so the second step has nothing to swap in.
		sound.ChangeObject = new[] { Button( "C0", 0, 0, null, null, "", false ).gameObject, null };
		sound.action = new[] { TextSound.ACTION.MOVE, TextSound.ACTION.SCALE };
		sound.Position_Target = new[] { new Vector3( 0, 5, 0 ), Vector3.zero };
		sound.Scale_Value = new Vector3( 2, 2, 1 );
		Activate();
		// The buttons stay off from activation until the last clip ends, and the check at 2.2 s
		// sees them on again.
		Assert.False( sound.MoveObject[ 0 ].GetComponent<tk2dButton>().enabled );
		Host.Seconds( 0.5f );
		Assert.True( sound.MoveObject[ 0 ].transform.position.y > 1 );
		Assert.Equal( "s0", go.audio.clip.name );
		Host.Seconds( 1 );
		// At 1.5 s the first step is over: M0 is hidden, C0 is shown, and the second clip plays
		// while M1 is scaled up.
		Assert.False( sound.MoveObject[ 0 ].activeSelf );
		Assert.True( sound.ChangeObject[ 0 ].activeSelf );
		Assert.Equal( "s1", go.audio.clip.name );
		Assert.True( sound.MoveObject[ 1 ].transform.localScale.x > 1.2f );
		Host.Seconds( 0.7f );
		// At 2.2 s the narrator hides itself. By 2.5 s M1's scale has come back to 1.
		Assert.False( go.activeSelf );
		Assert.True( sound.ChangeObject[ 0 ].GetComponent<tk2dButton>().enabled && sound.MoveObject[ 1 ].GetComponent<tk2dButton>().enabled );
		Host.Seconds( 0.3f );
		Assert.Equal( 1f, sound.MoveObject[ 1 ].transform.localScale.x, 3 );
	}

	// Show, StageEffect, FadeIn, Such_EE and _Back.
	[Fact]
	public void SmallEffects()
	{
		Show show = Obj( "Show" ).AddComponent<Show>();
		Audio( show.gameObject, Clip( "pop" ) );
		show.Object_Show = new[] { Obj( "Q0", 0, 0, show.gameObject, false ), Obj( "Q1", 0, 0, show.gameObject, false ) };
		StageEffect enter = Obj( "Enter", 5, 0 ).AddComponent<StageEffect>();
		enter.Effect = StageEffect.EFFECT_TYPE.Move;
		enter.pos_target = new Vector3( 20, 0, 0 );
		FadeIn fade = Obj( "Fade" ).AddComponent<FadeIn>();
		fade.LoadingBG = Sprite( "BG" );
		fade.UI = Obj( "UI", 0, 0, null, false );
		Such_EE spin = Obj( "Spin" ).AddComponent<Such_EE>();
		GameObject panel = Obj( "Panel" );
		tk2dButton back = Button( "Back", 0, 20, panel, null, "Btn_Back" );
		back.targetObject = back.gameObject;
		back.gameObject.AddComponent<_Back>();
		Activate();
		Assert.True( show.Object_Show[ 0 ].activeSelf && show.audio.isPlaying );
		Assert.False( show.Object_Show[ 1 ].activeSelf );
		// The Move effect puts Enter at pos_target on activation, then brings it back toward its
		// own x of 5.
		Assert.Equal( 20f, enter.transform.position.x );
		Host.Seconds( 0.5f );
		Assert.True( show.Object_Show[ 1 ].activeSelf );
		Assert.InRange( enter.transform.position.x, 5.01f, 19.99f );
		Assert.InRange( fade.LoadingBG.color.a, 0.5f, 0.7f );
		Assert.NotEqual( 0f, spin.transform.rotation.z );
		// Deactivating puts Enter back at its own place, hides the shown objects and removes
		// Spin's tween.
		show.gameObject.SetActive( false );
		enter.gameObject.SetActive( false );
		spin.gameObject.SetActive( false );
		Assert.False( show.Object_Show[ 0 ].activeSelf );
		Assert.Equal( 5f, enter.transform.localPosition.x );
		Assert.Null( spin.GetComponent<iTween>() );
		enter.gameObject.SetActive( true );
		Host.Seconds( 1.1f );
		Assert.Equal( 5f, enter.transform.position.x );
		Assert.False( fade.gameObject.activeSelf );
		Assert.True( fade.UI.activeSelf );
		Assert.Equal( 1f, fade.LoadingBG.color.a );
		// The tap at (0, 20) hits Back, and its Btn_Back message hides Panel.
		Host.Tap( 0, 20 );
		Assert.False( panel.activeSelf );
	}
}
