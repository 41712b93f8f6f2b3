/*
 * Tests for the sticker board. The constructor builds a new board for every test: three pages,
 * three sticker buttons of different kinds, a bin, a sliding bar and four buttons that message the
 * board, with the carried popup open after the first frame. The tests press, move and release the
 * pointer, and read the dragged sticker and the bin's animation through two properties.
 */
using DirectTapPluginAndroid;
using UnityEngine;
using Xunit;
using static Scenes;

public class StickerTests : World
{
	StickerManager board;
	Loading loading;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from this board. Only P0 is
	/// shown, the ball's rigidbody is kinematic, the round sticker uses a sphere collider, and the
	/// bin at (20,-15) has a 6 by 6 collider.
	/// </summary>
	public StickerTests()
	{
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Camera();
		loading = Scenes.Loading();
		board = Obj( "StickerManager" ).AddComponent<StickerManager>();
		GameObject b = board.gameObject;
		Audio( b );
		board.CreateUp = Clip( "up" );
		board.clickDown = Clip( "down" );
		board.eat_del = Clip( "eat" );
		board.StikerList = new[] { Obj( "P0" ), Obj( "P1", 0, 0, null, false ), Obj( "P2", 0, 0, null, false ) };
		tk2dButton ball = Button( "Ball", -15, -10 );
		ball.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		GameObject round = Obj( "etc", -10, -10 );
		round.AddComponent<SphereCollider>().radius = 1;
		board.Btn_sticker = new[] { Button( "Box", -20, -10 ), ball, round.AddComponent<tk2dButton>() };
		foreach( tk2dButton s in board.Btn_sticker )
		{
			Audio( s.gameObject, Clip( "grab" ) );
			// Each sticker button is moved 10 back in z.
			s.transform.position += new Vector3( 0, 0, 10 );
		}
		board.Del_object = Button( "Bin", 20, -15 ).transform;
		board.Del_object.GetComponent<BoxCollider>().size = new Vector3( 6, 6, 1 );
		board.Del_object.gameObject.AddComponent<tk2dSpriteAnimator>();
		board.bar = Obj( "Bar", 20, 20 );
		Button( "Next", 30, 0, null, b, "Btn_next" );
		Button( "Prev", -30, 0, null, b, "Btn_prev" );
		Button( "BarButton", 0, 30, null, b, "Btn_Bar" );
		Button( "Title", 0, 25, null, b, "Btn_Title" );
		Activate();
		loading.Popup.SetActive( true );
		Host.Frames( 1 );
	}

	/// <summary>
	/// mouseTarget is private and holds the sticker being dragged, or null.
	/// </summary>
	Transform Held { get { return (Transform)Field( board, "mouseTarget" ); } }
	/// <summary>
	/// The bin animator's clip name, which is normal, open or play in these tests.
	/// </summary>
	string Bin { get { return board.Del_object.GetComponent<tk2dSpriteAnimator>().clipName; } }

	[Fact]
	public void EnteringClosesThePopupAndTheTitleButtonLeaves()
	{
		// Entering shows the icon, and the popup is closed by 0.6 s. The title tap hides the icon,
		// loads _title, and no Loading is left a frame later.
		Assert.True( Icon.Shown );
		Host.Seconds( 0.6f );
		Assert.False( loading.Popup.activeSelf );
		Host.Tap( 0, 25 );
		Assert.False( Icon.Shown );
		Assert.Equal( "_title", Application.loadedLevelName );
		Host.Frames( 1 );
		Assert.Null( Object.FindObjectOfType( typeof( Loading ) ) );
	}

	// One copy per press, tagged by kind, with the click sound.
	[Fact]
	public void PressingAStickerButtonMakesOneCopy()
	{
		string[] tags = { "sticker", "ball", "etc" };
		for( int i = 0; i < 3; i++ )
		{
			// The tap then a press on the same spot holds a clone named after the button, tagged
			// sticker, ball or etc, and the click sound down plays.
			Tap( board.Btn_sticker[ i ] );
			Host.Press( -20 + 5 * i, -10 );
			Assert.Equal( board.Btn_sticker[ i ].name + "(Clone)", Held.name );
			Assert.Equal( tags[ i ], Held.tag );
			Assert.Equal( "down", board.audio.clip.name );
			Host.Release();
		}
		Assert.False( Held != null );
		// A new press on the ball holds a copy whose rigidbody is not kinematic, unlike the
		// button's.
		Host.Press( -15, -10 );
		Assert.False( Held.rigidbody.isKinematic );
	}

	// The held sticker follows, turns and grows lower down; the bin opens under it and deletes it on release.
	[Fact]
	public void DraggingIntoTheBinDeletesAndElsewhereKeeps()
	{
		Host.Press( -20, -10 );
		Transform box = Held;
		// Dragged to (0,5), the sticker's x and y follow exactly, its z falls between 139 and 140
		// and its scale x is 0.702.
		Host.Move( 0, 5 );
		Assert.Equal( 0f, box.position.x );
		Assert.Equal( 5f, box.position.y );
		Assert.InRange( box.position.z, 139f, 140f );
		Assert.Equal( 0.702f, box.localScale.x, 3 );
		Assert.Equal( "normal", Bin );
		// Over the bin the bin opens. Releasing there deletes the sticker by the next frame, plays
		// eat and sets the bin to play.
		Host.Move( 20, -15 );
		Assert.Equal( "open", Bin );
		Host.Release();
		Host.Frames( 1 );
		Assert.True( box == null );
		Assert.Equal( "eat", board.audio.clip.name );
		Assert.Equal( "play", Bin );

		Host.Press( -20, -10 );
		box = Held;
		// Dropped elsewhere after 0.2 s, the sticker stays and plays up. It can be picked up
		// again, and its |rotation.y| of 1 means it is turned 180° about y.
		Host.Move( 0, 5 );
		Host.Seconds( 0.2f );
		Host.Release();
		Host.Frames( 1 );
		Assert.True( box != null );
		Assert.Equal( "up", board.audio.clip.name );
		Host.Press( 0, 5 );
		Assert.Equal( box, Held );
		Assert.Equal( 1f, System.Math.Abs( box.rotation.y ), 3 );
	}

	[Fact]
	public void ARoundStickerDroppedInTheBinIsDeleted()
	{
		// The round sticker made at (-10,-10) is opened on and deleted by the bin the same way.
		Host.Press( -10, -10 );
		Transform ball = Held;
		Host.Move( 20, -15 );
		Assert.Equal( "open", Bin );
		Host.Release();
		Host.Frames( 1 );
		Assert.True( ball == null );
		Assert.Equal( "play", Bin );
	}

	// Pages wrap both ways; the bar slides out to its stop and back, ignoring taps while it slides.
	[Fact]
	public void PagesWrapAndTheBarSlides()
	{
		// Prev from page 0 wraps to page 2, and Next from page 2 wraps back to page 0.
		Host.Tap( -30, 0 );
		Assert.True( board.StikerList[ 2 ].activeSelf );
		Assert.False( board.StikerList[ 0 ].activeSelf );
		Host.Tap( 30, 0 );
		Assert.True( board.StikerList[ 0 ].activeSelf );
		// The second quick tap comes while the bar slides and is ignored, so after 0.6 s the bar
		// is out at x = 32.3. One more tap brings it back to x = 20.
		Host.Tap( 0, 30 );
		Host.Tap( 0, 30 );
		Host.Seconds( 0.6f );
		Assert.Equal( 32.3f, board.bar.transform.position.x, 3 );
		Host.Tap( 0, 30 );
		Host.Seconds( 0.6f );
		Assert.Equal( 20f, board.bar.transform.position.x, 3 );
	}
}
