using UnityEngine;
using Xunit;
using static Scenes;

public class MiniGameTests : World
{
	public MiniGameTests() { Camera(); }

	/// <summary>
	/// Builds an object with a Renderer and a Scroll_Mapping, standing for a background that the
	/// home image's arrival stops scrolling.
	/// </summary>
	static GameObject Scroller( string name )
	{
		GameObject go = Obj( name );
		go.AddComponent<Renderer>();
		go.AddComponent<Scroll_Mapping>();
		return go;
	}

	// Berries raise the score; the home image stops the background; the clear sound and result end the song; a new round starts clean.
	[Fact]
	public void JumpGameRound()
	{
		JumpManager game = Obj( "Jump" ).AddComponent<JumpManager>();
		Audio( game.gameObject );
		game.BGM = new[] { Clip( "song", 8 ) };
		game.ClearSound = Clip( "clear" );
		game.resultObj = Obj( "Result", 0, 45, game.gameObject );
		GameObject runner = game.CharacterObject = Obj( "Runner", -10, 0 );
		runner.AddComponent<Rigidbody>();
		runner.AddComponent<BoxCollider>().size = new Vector3( 2, 40, 1 );
		Player_Move move = runner.AddComponent<Player_Move>();
		HomeImage home = ( game.HomeImage = Obj( "Home", 20, 0, null, false ) ).AddComponent<HomeImage>();
		home.wall = Scroller( "Wall" );
		home.hill = Scroller( "Hill" );
		home.FrontBG = Scroller( "Front" );
		home.Leaf = Obj( "Leaf" );
		game.Berry_prefab = Obj( "Berry", -10, 0, null, false );
		game.Berry_prefab.AddComponent<BoxCollider>();
		game.Snake_prefab = new[] { Obj( "Snake0", 30, 0, null, false ), Obj( "Snake1", 30, 0, null, false ) };
		game.ScoreView = new[] { Sprite( "One" ), Sprite( "Ten" ) };
		game.Twinkle_Prefab = Obj( "Twinkle", 0, 0, null, false );
		game.MoveObj = Obj( "Move" );
		Shadow shadow = Obj( "Shadow", 0, -5 ).AddComponent<Shadow>();
		shadow.tTarget = runner.transform;
		Activate();

		Assert.Equal( PlayerMoveStatus.Run, move.status );
		// A tap makes the runner jump: it is above y 1 at 0.3 s, and back on the ground and
		// running at 0.9 s.
		Host.Tap( 0, 0 );
		Host.Seconds( 0.3f );
		Assert.True( runner.transform.position.y > 1 );
		Host.Seconds( 0.6f );
		Assert.Equal( 0f, runner.transform.position.y );
		Assert.Equal( PlayerMoveStatus.Run, move.status );
		// Berries collected so far raise Point. ScoreView[0] shows the ones digit through the id
		// that Id gives that digit's name.
		Assert.InRange( game.Point, 4, 12 );
		Assert.Equal( Id( "" + game.Point % 10 ), game.ScoreView[ 0 ].spriteId );
		Assert.False( game.HomeImage.activeSelf );
		Assert.NotEqual( 0f, home.wall.renderer.material.mainTextureOffset.x );

		// At 4.4 s the score is between 15 and 25, and ScoreView[1] shows its tens digit. The home
		// image has appeared, stopping the scrolling and hiding the leaf, and the result is still
		// hidden.
		Host.Seconds( 3.5f );
		Assert.InRange( game.Point, 15, 25 );
		Assert.Equal( Id( game.Point >= 20 ? "2" : "1" ), game.ScoreView[ 1 ].spriteId );
		Assert.True( game.HomeImage.activeSelf );
		Assert.False( home.wall.GetComponent<Scroll_Mapping>().enabled || home.Leaf.activeSelf );
		Assert.False( game.resultObj.activeSelf );

		// At 8.4 s, past the 8 passed with the song, the clear sound plays and the result shows.
		// The shadow keeps the runner's x.
		Host.Seconds( 4 );
		Assert.Equal( "clear", game.audio.clip.name );
		Assert.True( game.resultObj.activeSelf );
		Assert.True( runner.transform.position.x > -10 );
		Assert.Equal( runner.transform.position.x, shadow.transform.position.x );
		Host.Seconds( 2 );
		// Two seconds later the result, made at y 45, has settled at y 0.
		Assert.Equal( 0f, game.resultObj.transform.position.y, 3 );

		// Switching the game off and on starts a clean round. The score is 0, the result is
		// hidden, the song is back and the runner is at x -10, and a second later berries count
		// again.
		game.gameObject.SetActive( false );
		game.gameObject.SetActive( true );
		Assert.Equal( 0, game.Point );
		Assert.Equal( Id( "0" ), game.ScoreView[ 0 ].spriteId );
		Assert.False( game.resultObj.activeSelf );
		Assert.Equal( "song", game.audio.clip.name );
		Assert.Equal( -10f, runner.transform.position.x );
		Host.Seconds( 1 );
		Assert.Equal( -10f, shadow.transform.position.x );
		Assert.True( game.Point > 0 );
	}

	// The frog under the finger sounds and shows its pressed clip; sliding switches; letting go frees it.
	[Fact]
	public void PianoFrogsFollowTheFinger()
	{
		Obj( "Piano" ).AddComponent<PianoManager>();
		FrogAni[] frogs = new FrogAni[ 2 ];
		for( int i = 0; i < 2; i++ )
		{
			GameObject frog = Obj( "" + ( i + 1 ), 10 + 10 * i, 0 );
			frog.tag = "Frog";
			frog.AddComponent<BoxCollider>().size = new Vector3( 4, 4, 1 );
			Audio( frog, Clip( "note" + i ) );
			frog.AddComponent<tk2dSpriteAnimator>();
			frogs[ i ] = frog.AddComponent<FrogAni>();
		}
		Activate();
		// Pressing on frog "1" at x 10 plays its note and its pressed clip, and shrinks it to 0.9.
		Host.Press( 10, 0 );
		Host.Frames( 1 );
		Assert.True( frogs[ 0 ].isPlay && frogs[ 0 ].audio.isPlaying );
		Assert.Equal( "Frog1P", frogs[ 0 ].GetComponent<tk2dSpriteAnimator>().clipName );
		Assert.Equal( 0.9f, frogs[ 0 ].transform.localScale.x );
		// Sliding to x 20 without lifting frees the first frog and presses the second.
		Host.Move( 20, 0 );
		Assert.False( frogs[ 0 ].isPlay );
		Assert.True( frogs[ 1 ].isPlay && frogs[ 1 ].audio.isPlaying );
		Host.Release();
		Assert.False( frogs[ 1 ].isPlay );
		Host.Seconds( 1.1f );
		Assert.Equal( 1f, frogs[ 1 ].transform.localScale.x );
		Assert.Equal( "Frog2", frogs[ 1 ].GetComponent<tk2dSpriteAnimator>().clipName );
	}

	/// <summary>
	/// Makes a button that sends MusicSet to its own object, which is how the music scripts below
	/// are reached.
	/// </summary>
	static tk2dButton SelfButton( string name )
	{
		tk2dButton button = Button( name, 0, 0 );
		button.targetObject = button.gameObject;
		button.messageName = "MusicSet";
		return button;
	}

	// A tap starts the next clip, looping, or stops it; the box pulses while it plays.
	[Fact]
	public void MusicBoxToggles()
	{
		MusicPlayer player = SelfButton( "Box" ).gameObject.AddComponent<MusicPlayer>();
		player.Clip = new[] { Clip( "m0" ), Clip( "m1" ) };
		Scale pulse = Obj( "Pulse" ).AddComponent<Scale>();
		pulse.MusicBox = player.gameObject;
		Activate();
		Host.Tap( 0, 0 );
		Assert.Equal( "m0", player.audio.clip.name );
		// At 1.3 s the first clip still plays and loops, and Pulse is scaled below 1.
		Host.Seconds( 1.3f );
		Assert.True( player.audio.isPlaying && player.audio.loop );
		Assert.True( pulse.transform.localScale.x < 1 );
		// A second tap stops the music, removes Pulse's tween and restores its scale. A third tap
		// goes on to m1.
		Host.Tap( 0, 0 );
		Assert.False( player.audio.isPlaying );
		Assert.Null( pulse.GetComponent<iTween>() );
		Assert.Equal( 1f, pulse.transform.localScale.x );
		Host.Tap( 0, 0 );
		Assert.Equal( "m1", player.audio.clip.name );
	}

	// Each tap plays the next clip once and starts the dance in turn; when the music ends they go home.
	[Fact]
	public void DjDancesWhileTheClipPlays()
	{
		GameObject go = SelfButton( "DJ" ).gameObject;
		MusicOncePlayer player = go.AddComponent<MusicOncePlayer>();
		player.Clip = new[] { Clip( "d0" ), Clip( "d1" ) };
		_DJ dj = go.AddComponent<_DJ>();
		dj.Spin = Obj( "Spin" ).AddComponent<tk2dSpriteAnimator>();
		dj.Spin.loop = true;
		dj.DJ_Pingle = Obj( "Pingle" ).AddComponent<tk2dSpriteAnimator>();
		dj.DJ_BtnObject = new[] { Obj( "B0", 10, 0 ), Obj( "B1", 10, 0 ), Obj( "B2", 10, 0 ), Obj( "B3", 10, 0 ) };
		Activate();
		// Each tap plays the next clip and the matching Spin clip, DJ01 and then DJ02. While the
		// clip plays, the buttons are moved off (10, 0).
		Host.Tap( 0, 0 );
		Assert.Equal( "d0", go.audio.clip.name );
		Assert.Equal( "DJ01", dj.Spin.clipName );
		Host.Seconds( 0.3f );
		Assert.True( dj.Spin.Playing && dj.DJ_Pingle.Playing );
		Assert.NotEqual( new Vector3( 10, 0, 0 ), dj.DJ_BtnObject[ 0 ].transform.position );
		// By 1.5 s the clip is over, Spin has stopped, and all four buttons are back at (10, 0).
		Host.Seconds( 1.2f );
		Assert.False( dj.Spin.Playing || go.audio.isPlaying );
		Assert.All( dj.DJ_BtnObject, b => Assert.Equal( new Vector3( 10, 0, 0 ), b.transform.position ) );
		Host.Tap( 0, 0 );
		Assert.Equal( "d1", go.audio.clip.name );
		Assert.Equal( "DJ02", dj.Spin.clipName );
	}
}
