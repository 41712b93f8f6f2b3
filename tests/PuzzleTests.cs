/*
 * Tests for the puzzle scenes: the loading page that lights flowers while "Game" loads, the puzzle
 * game's open and back steps with two Loading objects, and the pooled sparkle shown when a piece
 * is collected.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PuzzleTests : World
{
	// "Game" loads in the background while the flowers spin and light at 30, 50 and 70 %.
	[Fact]
	public void LoadingPageLightsFlowersAsGameLoads()
	{
		PuzzleLoadPage page = Obj( "LoadPage" ).AddComponent<PuzzleLoadPage>();
		page.Flower = new[] { Obj( "F0", 0, 0, page.gameObject, false ), Obj( "F1", 0, 0, page.gameObject, false ), Obj( "F2", 0, 0, page.gameObject, false ) };
		Activate();
		// Flower 0 lights by frame 9 and spins by frame 10. Flower 1 lights by 13 and flower 2 by
		// 17, still with no level loaded. "Game" is loaded by frame 22.
		Host.Frames( 9 );
		Assert.True( page.Flower[ 0 ].activeSelf );
		Assert.False( page.Flower[ 1 ].activeSelf );
		Host.Frames( 1 );
		Assert.NotEqual( 0f, page.Flower[ 0 ].transform.rotation.z );
		Host.Frames( 3 );
		Assert.True( page.Flower[ 1 ].activeSelf );
		Assert.False( page.Flower[ 2 ].activeSelf );
		Host.Frames( 4 );
		Assert.True( page.Flower[ 2 ].activeSelf );
		Assert.Null( Application.loadedLevelName );
		Host.Frames( 5 );
		Assert.Equal( "Game", Application.loadedLevelName );
	}

	// Opening fades in and removes the carried popup at once; back fades out, then the level's own popup loads "Story".
	[Fact]
	public void PuzzleGameOpensAndGoesBackToStory()
	{
		// This Loading is the one carried in. The one made after PuzzleGame is the level's own.
		Loading carried = Scenes.Loading();
		Activate();
		carried.Popup.SetActive( true );
		PuzzleGame game = Obj( "PuzzleGame" ).AddComponent<PuzzleGame>();
		game._FadeIn = Obj( "FadeIn", 0, 0, game.gameObject, false );
		game._FadeOut = Obj( "FadeOut", 0, 0, game.gameObject, false );
		Loading own = Scenes.Loading();
		Activate();
		Assert.True( game._FadeIn.activeSelf );
		Assert.False( carried.Popup.activeSelf );
		Host.Frames( 1 );
		// One frame after opening, the carried Loading is destroyed.
		Assert.True( carried == null );
		game.Btn_Back();
		Assert.True( game._FadeOut.activeSelf );
		Host.Seconds( 1.1f );
		Assert.True( own.Popup.activeSelf );
		Host.Seconds( 0.5f );
		Assert.Equal( "Story", Application.loadedLevelName );
		Assert.True( own != null );
	}

	// Each collected piece shows a pooled sparkle beside it for one second.
	[Fact]
	public void CollectedPiecesSparkleFromThePool()
	{
		PZEffect effect = Obj( "PZ" ).AddComponent<PZEffect>();
		effect.pf_Effect = Obj( "Sparkle", 0, 0, null, false );
		effect.pf_Effect.AddComponent<ParticleSystem>();
		Activate();
		Host.Frames( 1 );
		// Collecting at (1,2,3) puts the sparkle at (6,-3,-120), that is x + 5, y - 5 and a fixed
		// z.
		JigsawPuzzle.Collect( new Vector3( 1, 2, 3 ) );
		ParticleSystem sparkle = effect.GetComponentInChildren<ParticleSystem>();
		Assert.Equal( new Vector3( 6, -3, -120 ), sparkle.transform.position );
		Host.Seconds( 1.1f );
		Assert.False( sparkle.gameObject.activeSelf );
		// After 1.1 s the sparkle is hidden. GetComponentInChildren skips inactive objects, so
		// none is found.
		Assert.Null( effect.GetComponentInChildren<ParticleSystem>() );
		effect.gameObject.SetActive( false );
	}
}
