/*
 * Tests for the ten story pages. Page 1 is checked through the Stage1Manager already on the Story
 * scene; the other pages attach their manager to the page object and fill its fields before Start
 * runs the first frame. Each test then drives the page with taps, presses and elapsed seconds, and
 * checks which objects are active, where they are, which sprite ids they show and which clips
 * play. Several tests end by passing the item and the page number to Find.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class PagesTests : World
{
	/// <summary>The Story opened at page index `index`, whose objects the test builds before the first frame.</summary>
	static GameObject Page( int index ) { return Story( index ).go_Scene[ index ]; }

	/// <summary>
	/// Tests call this only after the manager and all its fields are set up, so the single frame it
	/// steps sees the finished page.
	/// </summary>
	static void Start() { Activate(); Host.Frames( 1 ); }

	/// <summary>
	/// Adds an iTweenPath with the given nodes on a new child of the page. Page 8 uses it for
	/// Navi's route and page 9 for the Diamond route the item rides.
	/// </summary>
	static void Path( GameObject page, string name, params Vector3[] nodes )
	{
		iTweenPath path = Obj( name, 0, 0, page ).AddComponent<iTweenPath>();
		// pathName must match the name the manager looks the path up by, so it is set to the same
		// string as the object name.
		path.pathName = name;
		path.nodes = nodes;
	}

	// The item shows after all six cookies; the bowl refills only then.
	[Fact]
	public void Page1CookiesShowTheItemAndTheBowlRefillsOnlyWhenAllAreEaten()
	{
		// This is set before Story() so the page's setup reads it; after the first frame
		// PuzzleFrame shows _1_frame7.
		PlayerPrefs.SetString( "PuzzleImage", "_1_frame7" );
		Stage1Manager page = Story().go_Scene[ 0 ].GetComponent<Stage1Manager>();
		Host.Frames( 1 );
		Assert.Equal( Id( "_1_frame7" ), page.PuzzleFrame.spriteId );
		// Five of the six cookies are eaten: the item stays hidden, and the first cookie stays
		// gone.
		for( int i = 0; i < 5; i++ ) Tap( page.Cookie[ i ] );
		Assert.False( page.Such.activeSelf );
		Assert.False( page.Cookie[ 0 ].gameObject.activeSelf );
		// This tap at (-10,-10) must not refill anything while one cookie is still left.
		Host.Tap( -10, -10 );
		Assert.False( page.Cookie[ 0 ].gameObject.activeSelf );
		Tap( page.Cookie[ 5 ] );
		Assert.True( page.Such.activeSelf );
		// The same tap after the sixth cookie refills all six cookies and leaves the bowl clip on
		// the private CookieSource.
		Host.Tap( -10, -10 );
		Assert.All( page.Cookie, c => Assert.True( c.gameObject.activeSelf ) );
		Assert.Equal( "bowl", ( (AudioSource)Field( page, "CookieSource" ) ).clip.name );
	}

	// The eye brings the bug out, three taps send it back, and its eye blinks while it hides.
	[Fact]
	public void Page1BugComesOutOnTheEyeAndHidesAfterThreeTaps()
	{
		Stage1Manager page = Story().go_Scene[ 0 ].GetComponent<Stage1Manager>();
		Host.Frames( 1 );
		Tap( page.BugEye );
		Assert.True( page.Bug.renderer.enabled );
		Assert.False( page.BugEye.activeSelf );
		// After 0.6 s the bug has come out to x = -7.
		Host.Seconds( 0.6f );
		Assert.Equal( -7f, page.Bug.transform.position.x, 3 );
		// The first two taps leave the bug shown. The third tap hides it and puts it at x = 20.
		Tap( page.Bug );
		Tap( page.Bug );
		Assert.True( page.Bug.renderer.enabled );
		Tap( page.Bug );
		Assert.False( page.Bug.renderer.enabled );
		Assert.Equal( 20f, page.Bug.transform.position.x, 3 );
		// At 2.1 s the eye is still hidden, and by 2.3 s it shows again, so it returns somewhere
		// between those times.
		Host.Seconds( 2.1f );
		Assert.False( page.BugEye.activeSelf );
		Host.Seconds( 0.2f );
		Assert.True( page.BugEye.activeSelf );
	}

	/// <summary>
	/// In this hand-built page 2 the item starts hidden and SuchOn brings it out, the bus carries a
	/// 5 s clip, and the cloud has its own Cloud component and sprite.
	/// </summary>
	[Fact]
	public void Page2ItemDriftsTheBusSoundsOnceAndTheCloudSwaps()
	{
		GameObject p = Page( 1 );
		Stage2Manager page = p.AddComponent<Stage2Manager>();
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such", false ).gameObject;
		page.EE = Obj( "EE", 0, 0, p, false );
		page.SuchOn = Button( "SuchOn", -20, 10, p, p, "Btn_SuchOn" ).gameObject;
		page.Bus = Obj( "Bus", 0, -10, p );
		Audio( page.Bus, Clip( "bus", 5 ) );
		tk2dButton cloud = Button( "Cloud", 20, 10, p );
		cloud.gameObject.AddComponent<Cloud>();
		// Target and message are set on the cloud itself, so its tap reaches the Cloud component
		// and not Stage2Manager.
		cloud.targetObject = cloud.gameObject;
		cloud.messageName = "Btn_Cloud";
		tk2dSprite sky = cloud.gameObject.AddComponent<tk2dSprite>();
		Start();
		Tap( page.SuchOn );
		Assert.True( page.Such.activeSelf );
		Host.Seconds( 0.3f );
		// 0.3 s after SuchOn the item has drifted off x = 0.
		Assert.NotEqual( 0f, page.Such.transform.position.x );
		// The bus starts its sound at x = 40.5. Once the test stops it, moving on to x = 42 does
		// not start it again, so it sounds only once as it passes.
		page.Bus.transform.position = new Vector3( 40.5f, 0, 0 );
		Host.Frames( 1 );
		Assert.True( page.Bus.audio.isPlaying );
		page.Bus.audio.Stop();
		page.Bus.transform.position = new Vector3( 42f, 0, 0 );
		Host.Frames( 1 );
		Assert.False( page.Bus.audio.isPlaying );
		// The first tap shows 2_cloud1. The second picks one of sprites 0 to 4, and the collider
		// width stays 10.
		Tap( cloud );
		Assert.Equal( Id( "2_cloud1" ), sky.spriteId );
		Tap( cloud );
		Assert.Contains( sky.spriteId, new[] { Id( "0" ), Id( "1" ), Id( "2" ), Id( "3" ), Id( "4" ) } );
		Assert.Equal( 10f, cloud.GetComponent<BoxCollider>().size.x );
		// The reference is kept before Find so that afterwards it can be checked. A destroyed
		// Unity object compares equal to null.
		GameObject suchOn = page.SuchOn;
		Find( page.Such, 2 );
		Assert.True( suchOn == null );
	}

	/// <summary>
	/// Door[0] is the closed door and Door[1] the open one, both at (10,0) and both sending
	/// Btn_Door. Opening shows the item and plays a sound; closing swaps the doors back and leaves
	/// the item shown.
	/// </summary>
	[Fact]
	public void Page3DoorOpensWithTheItemAndCloses()
	{
		GameObject p = Page( 2 );
		Stage3Manager page = p.AddComponent<Stage3Manager>();
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such", false ).gameObject;
		page.EE = Obj( "EE", 0, 0, p, false );
		page.Door = new[] { Button( "Closed", 10, 0, p, p, "Btn_Door" ).gameObject, Button( "Open", 10, 0, p, p, "Btn_Door", false ).gameObject };
		page.DoorSound = Clip( "door" );
		Start();
		Tap( page.Door[ 0 ] );
		Assert.True( page.Door[ 1 ].activeSelf && page.Such.activeSelf && page.audio.isPlaying );
		Assert.False( page.Door[ 0 ].activeSelf );
		Tap( page.Door[ 1 ] );
		Assert.True( page.Door[ 0 ].activeSelf && page.Such.activeSelf );
		Assert.False( page.Door[ 1 ].activeSelf );
		Find( page.Such, 3 );
	}

	[Fact]
	public void Page4CloudShowsTheItemAndTheMountainFollowsItsPlace()
	{
		GameObject p = Page( 3 );
		Stage4Manager page = p.AddComponent<Stage4Manager>();
		Audio( p, Clip( "mountain" ) );
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such", false ).gameObject;
		page.EE = Obj( "EE", 0, 0, p, false );
		page.Cloud = Button( "Cloud", 10, 0, p, p, "Btn_Cloud" ).gameObject;
		// A Renderer is added so the test can see the cloud's renderer turned off and then back
		// on.
		page.Cloud.AddComponent<Renderer>();
		page.Mountain = Sprite( "Mountain", 0, 0, p );
		Start();
		Tap( page.Cloud );
		Host.Frames( 1 );
		Assert.True( page.Such.activeSelf );
		Assert.False( page.Cloud.GetComponent<BoxCollider>().enabled || page.Cloud.renderer.enabled );
		// At (20,3) the mountain shows 4_mountain2 and the page sound starts.
		page.Mountain.transform.position = new Vector3( 20, 3, 0 );
		Host.Frames( 1 );
		Assert.Equal( Id( "4_mountain2" ), page.Mountain.spriteId );
		Assert.True( p.audio.isPlaying );
		// startedAt is private and is read again after three frames. An equal value means the
		// sound was not restarted while the mountain stayed where it was.
		object started = Field( p.audio, "startedAt" );
		Host.Frames( 3 );
		Assert.Equal( started, Field( p.audio, "startedAt" ) );
		// Moving the mountain to (-20,8) switches it to 4_mountain1.
		page.Mountain.transform.position = new Vector3( -20, 8, 0 );
		Host.Frames( 1 );
		Assert.Equal( Id( "4_mountain1" ), page.Mountain.spriteId );
		Find( page.Such, 4 );
		// After Find the cloud's collider and renderer are both on again.
		Assert.True( page.Cloud.GetComponent<BoxCollider>().enabled && page.Cloud.renderer.enabled );
	}

	/// <summary>
	/// Builds page 5 for three tests. Two arrays hold four apples each on shared spots, Tree_Apple
	/// is shown except at index 1 and Tree_Apple1 only at index 1, three basket apples start
	/// hidden, the basket sits at (10,-10), and there is a hidden worm and four clips.
	/// </summary>
	static AppleTreeManager Page5()
	{
		GameObject p = Page( 4 );
		AppleTreeManager page = p.AddComponent<AppleTreeManager>();
		Audio( p );
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such", false ).gameObject;
		page.EffectObject = Obj( "Effect", 0, 0, p, false );
		page.Eyes = Obj( "Eyes", -20, 10, p ).transform;
		page.Tree_Apple = new tk2dButton[ 4 ];
		page.Tree_Apple1 = new tk2dButton[ 4 ];
		for( int i = 0; i < 4; i++ )
		{
			// The apples sit at x = -10, -5, 0 and 5. The i != 1 and i == 1 flags make exactly one
			// of the two apples on each spot visible.
			page.Tree_Apple[ i ] = Button( "" + i, -10 + 5 * i, 0, p, null, "", i != 1 );
			page.Tree_Apple1[ i ] = Button( "" + i, -10 + 5 * i, 0, p, null, "", i == 1 );
		}
		page.Baguni_Apple = new[] { Obj( "B0", 0, -10, p, false ), Obj( "B1", 2, -10, p, false ), Obj( "B2", 4, -10, p, false ) };
		Button( "Basket", 10, -10, p, p, "Btn_baguni" );
		page.Worm = Obj( "Worm", 0, 0, p, false ).AddComponent<tk2dSpriteAnimator>();
		page.Sound = Clips( "apple", 4 );
		Start();
		return page;
	}

	// Three taps fill the basket; the basket flings them, resets and shows the item.
	[Fact]
	public void Page5BasketFlingsAfterExactlyThreeTaps()
	{
		AppleTreeManager page = Page5();
		// The taps skip index 1, whose Tree_Apple is hidden.
		Tap( page.Tree_Apple[ 0 ] );
		Tap( page.Tree_Apple[ 2 ] );
		Tap( page.Tree_Apple[ 3 ] );
		Assert.All( page.Baguni_Apple, a => Assert.True( a.activeSelf ) );
		// Tapping the basket with three apples in: at 0.5 s B2 is above y = 0, and at 1 s the
		// basket apples are hidden and back at their start, so B2 is at (4,-10,0).
		Host.Tap( 10, -10 );
		Host.Seconds( 0.5f );
		Assert.True( page.Baguni_Apple[ 2 ].transform.position.y > 0 );
		Host.Seconds( 0.5f );
		Assert.True( page.Such.activeSelf );
		Assert.All( page.Baguni_Apple, a => Assert.False( a.activeSelf ) );
		Assert.Equal( new Vector3( 4, -10, 0 ), page.Baguni_Apple[ 2 ].transform.position );
		// After the fling one Tree_Apple1 apple at index 0, 1 or 2 shows, and the Tree_Apple at
		// that same index is hidden.
		int other = System.Array.FindIndex( page.Tree_Apple1, a => a.gameObject.activeSelf );
		Assert.InRange( other, 0, 2 );
		Assert.False( page.Tree_Apple[ other ].gameObject.activeSelf );
		Find( page.Such, 5 );
	}

	/// <summary>
	/// Tree_Apple1[1] does not count. After it and one other apple, the basket tap plays apple3.
	/// Two more apples make three, and the next basket tap plays apple2 and shows the item within a
	/// second.
	/// </summary>
	[Fact]
	public void Page5BasketMissesUntilThreeApplesAreInAndTheOtherAppleIsNoneOfThem()
	{
		AppleTreeManager page = Page5();
		Tap( page.Tree_Apple[ 0 ] );
		Tap( page.Tree_Apple1[ 1 ] );
		Host.Tap( 10, -10 );
		Assert.Equal( "apple3", page.audio.clip.name );
		Tap( page.Tree_Apple[ 2 ] );
		Tap( page.Tree_Apple[ 3 ] );
		Host.Tap( 10, -10 );
		Assert.Equal( "apple2", page.audio.clip.name );
		Host.Seconds( 1 );
		Assert.True( page.Such.activeSelf );
	}

	// The eyes lean toward the touch and snap back; the worm comes out after 3 s.
	[Fact]
	public void Page5EyesFollowTheTouchAndTheWormComesOut()
	{
		AppleTreeManager page = Page5();
		// Pressing at (30,10) moves the eyes right of x = -20 but keeps y at 10. Releasing returns
		// them exactly to (-20,10,0).
		Host.Press( 30, 10 );
		Assert.True( page.Eyes.position.x > -20 && page.Eyes.position.y == 10 );
		Host.Release();
		Assert.Equal( new Vector3( -20, 10, 0 ), page.Eyes.position );
		Assert.False( page.Worm.gameObject.activeSelf );
		// The worm stays hidden until 3 s have passed.
		Host.Seconds( 3 );
		Assert.True( page.Worm.gameObject.activeSelf );
	}

	// A grape goes and its close-up zooms for a second; each bunch refills at its exact count.
	[Fact]
	public void Page6GrapesAreEatenAndRefilled()
	{
		GameObject p = Page( 5 );
		GrapeManager page = p.AddComponent<GrapeManager>();
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such" ).gameObject;
		page.EffectObject = Obj( "Effect", 0, 0, p, false );
		page.Grape1 = new tk2dButton[ 12 ];
		page.Grape2 = new tk2dButton[ 11 ];
		// There are 23 grapes. Indexes 0 to 11 go into Grape1 at y = 0 and 12 to 22 into Grape2 at
		// y = -10, with x = -30 + 4·(i % 12). Sprites cycle 6_grape1, 2, 3, so i = 13 (Grape2[1])
		// gets 6_grape2.
		for( int i = 0; i < 23; i++ )
		{
			tk2dButton g = Button( "g" + i, -30 + 4 * ( i % 12 ), i < 12 ? 0 : -10, p );
			g.gameObject.AddComponent<tk2dSprite>().spriteId = Id( "6_grape" + ( 1 + i % 3 ) );
			if( i < 12 ) page.Grape1[ i ] = g; else page.Grape2[ i - 12 ] = g;
		}
		page.EatGrape = Sprite( "EatGrape", 0, 20, p, false );
		page.EatEffect = Obj( "EatEffect", 0, 20, p, false );
		page.Eat_grape = Clip( "eat" );
		page.tinkle = Clip( "tinkle" );
		Button( "Refill1", 20, 10, p, p, "SetGrape1" );
		Button( "Refill2", 25, 10, p, p, "SetGrape2" );
		Start();
		Tap( page.Grape1[ 0 ] );
		Assert.False( page.Grape1[ 0 ].gameObject.activeSelf );
		Assert.True( page.EatGrape.gameObject.activeSelf && page.EatEffect.activeSelf );
		// The close-up copies the eaten grape's sprite, and Grape1[0] has 6_grape1.
		Assert.Equal( Id( "6_grape1" ), page.EatGrape.spriteId );
		Host.Seconds( 1.1f );
		Assert.False( page.EatGrape.gameObject.activeSelf || page.EatEffect.activeSelf );
		// Tapping Refill1 at (20,10) with only one grape eaten leaves that grape gone, so a bunch
		// does not refill until all its grapes are eaten.
		Host.Tap( 20, 10 );
		Assert.False( page.Grape1[ 0 ].gameObject.activeSelf );
		for( int i = 1; i < 12; i++ ) Tap( page.Grape1[ i ] );
		foreach( tk2dButton g in page.Grape2 ) Tap( g );
		// With both bunches empty, each refill button brings back its own bunch, and tinkle ends
		// up on the private SoundSource.
		Host.Tap( 20, 10 );
		Host.Tap( 25, 10 );
		Assert.All( page.Grape1, g => Assert.True( g.gameObject.activeSelf ) );
		Assert.All( page.Grape2, g => Assert.True( g.gameObject.activeSelf ) );
		Assert.Equal( "tinkle", ( (AudioSource)Field( page, "SoundSource" ) ).clip.name );
		Find( page.Such, 6 );
	}

	// Each sky object flies off and the next comes in; after the last the item shows, once.
	[Fact]
	public void Page7SkyObjectsCycleToTheItemOnce()
	{
		GameObject p = Page( 6 );
		SkyManager page = p.AddComponent<SkyManager>();
		page.Such = Button( "Such", 0, -10, p, p, "Btn_Such", false ).gameObject;
		page.EffectObject = Obj( "Effect", 0, 0, p, false );
		page.SkyObj = new tk2dButton[ 4 ];
		// All four sky objects sit at (0,10) and only the first starts shown, so a tap there hits
		// the current one.
		for( int i = 0; i < 4; i++ ) page.SkyObj[ i ] = Button( "" + i, 0, 10, p, null, "", i == 0 );
		Start();
		for( int i = 0; i < 4; i++ )
		{
			// Each tap plus 0.6 s moves object i off y = 10 and shows object i + 1.
			Host.Tap( 0, 10 );
			Host.Seconds( 0.6f );
			Assert.NotEqual( 10f, page.SkyObj[ i ].transform.position.y );
			if( i < 3 ) Assert.True( page.SkyObj[ i + 1 ].gameObject.activeSelf );
		}
		Assert.True( page.Such.activeSelf );
		Find( page.Such, 7 );
		// After the fourth object the first is back at (0,10) and the last is hidden.
		Assert.Equal( new Vector3( 0, 10, 0 ), page.SkyObj[ 0 ].transform.position );
		Assert.False( page.SkyObj[ 3 ].gameObject.activeSelf );
		// A second round of four taps leaves the first object back at its start again.
		for( int i = 0; i < 4; i++ ) { Host.Tap( 0, 10 ); Host.Seconds( 0.6f ); }
		Assert.Equal( new Vector3( 0, 10, 0 ), page.SkyObj[ 0 ].transform.position );
	}

	/// <summary>
	/// Builds page 8. It has the cow, Pingle, grass at (-20,-14), Navi at (30,0) with a navi path
	/// up to (30,20), and three berry sets of B, L and S objects. Each set has a berry button at x
	/// = -30, -20 or -10 sending Btn_Berry1 to Btn_Berry3.
	/// </summary>
	static StrawberryManager Page8()
	{
		GameObject p = Page( 7 );
		StrawberryManager page = p.AddComponent<StrawberryManager>();
		page.Such = Button( "Such", 0, 10, p, p, "Btn_Such", false ).gameObject;
		page.EffectObject = Obj( "Effect", 0, 0, p, false );
		page.CowW = Button( "CowW", 20, 10, p, p, "Btn_CowW" ).gameObject;
		page.Pingle = Obj( "Pingle", 0, 0, p );
		page.Grass = Button( "Grass", -20, -14, p, p, "Btn_Grass" ).gameObject;
		page.Navi = Button( "Navi", 30, 0, p, p, "Btn_Navi" ).gameObject;
		Path( p, "navi", new Vector3( 30, 0, 0 ), new Vector3( 30, 20, 0 ) );
		GameObject[][] sets = new GameObject[ 3 ][];
		for( int s = 0; s < 3; s++ )
		{
			sets[ s ] = new[] { Obj( "B" + s, -30 + 10 * s, 10, p ), Obj( "L" + s, 0, 0, p ), Obj( "S" + s, 0, 0, p ) };
			Button( "Berry" + s, -30 + 10 * s, -5, p, p, "Btn_Berry" + ( s + 1 ) );
		}
		page.Strawberry1 = sets[ 0 ]; page.Strawberry2 = sets[ 1 ]; page.Strawberry3 = sets[ 2 ];
		page.StrawSound = Clips( "straw", 3 );
		page.CowWSound = Clip( "cow" );
		Start();
		return page;
	}

	// One berry set at a time, picked then eaten; the grass goes and resets them, and comes back; Navi follows its path home.
	[Fact]
	public void Page8BerriesGrassNaviAndCow()
	{
		StrawberryManager page = Page8();
		GameObject[][] sets = { page.Strawberry1, page.Strawberry2 };
		// Berry1 picks set 0's berry to (5,-2,8). While it is out, Berry2 does nothing, so set 1
		// stays at (-20,10,0).
		Host.Tap( -30, -5 );
		Assert.Equal( new Vector3( 5, -2, 8 ), sets[ 0 ][ 0 ].transform.position );
		Host.Tap( -20, -5 );
		Assert.Equal( new Vector3( -20, 10, 0 ), sets[ 1 ][ 0 ].transform.position );
		// A second Berry1 tap eats the berry, which is hidden after 1.1 s. Only then does Berry2
		// pick set 1.
		Host.Tap( -30, -5 );
		Host.Seconds( 1.1f );
		Assert.False( sets[ 0 ][ 0 ].activeSelf );
		Host.Tap( -20, -5 );
		Assert.Equal( new Vector3( 5, -2, 8 ), sets[ 1 ][ 0 ].transform.position );

		// The grass slides to x = 20 in 0.6 s, brings set 0 back and returns set 1 to its start. A
		// second tap slides it home to x = -20.
		Tap( page.Grass );
		Host.Seconds( 0.6f );
		Assert.Equal( new Vector3( 20, -14, 0 ), page.Grass.transform.position );
		Assert.True( sets[ 0 ][ 0 ].activeSelf );
		Assert.Equal( new Vector3( -20, 10, 0 ), sets[ 1 ][ 0 ].transform.position );
		Tap( page.Grass );
		Host.Seconds( 0.6f );
		Assert.Equal( new Vector3( -20, -14, 0 ), page.Grass.transform.position );

		// At 2.5 s Navi is partway along the path, with x at 30 and y above 5. By 5.1 s it is home
		// at (30,0,0) with no iTween left on it.
		Tap( page.Navi );
		Host.Seconds( 2.5f );
		Assert.Equal( 30f, page.Navi.transform.position.x, 3 );
		Assert.True( page.Navi.transform.position.y > 5 );
		Host.Seconds( 2.6f );
		Assert.Equal( new Vector3( 30, 0, 0 ), page.Navi.transform.position );
		Assert.Null( page.Navi.GetComponent<iTween>() );

		Tap( page.CowW );
		Assert.False( page.CowW.activeSelf );
		Find( page.Such, 8 );
	}

	// With the item found before, the cow only hides.
	[Fact]
	public void Page8CowAfterAnEarlierFind()
	{
		// The flag is set before the page is built, so the page's setup sees the earlier find.
		PlayerPrefs.SetInt( "Such_8", 1 );
		StrawberryManager page = Page8();
		Tap( page.CowW );
		Assert.False( page.CowW.activeSelf );
	}

	// The eyes follow the touch; the mole drops and the item rides "Diamond"; the mountain's music follows its twinkle.
	[Fact]
	public void Page9EyesMoleAndMountain()
	{
		GameObject p = Page( 8 );
		EyeController page = p.AddComponent<EyeController>();
		page.Such = Button( "Such", 0, 0, p, p, "Btn_Such" ).gameObject;
		page.SuchEffect = Obj( "Effect", 0, 0, p, false );
		page.Mole = Button( "Mole", 0, 0, p, p, "Btn_Mole" ).gameObject;
		// The mole shares (0,0) with the item but is set at z = -1. The later tap at (0,0) reaches
		// the mole.
		page.Mole.transform.position = new Vector3( 0, 0, -1 );
		page.Eyes = Obj( "Eyes", -20, 10, p ).transform;
		page.SanAnimator = Obj( "San", 0, 0, p ).AddComponent<tk2dSpriteAnimator>();
		page.SuchSound = Clip( "such" );
		Button( "Mountain", 20, 10, p, p, "Btn_Mountain" );
		// The item rides this path and ends on its last node, (10,-10,0).
		Path( p, "Diamond", Vector3.zero, new Vector3( 10, -10, 0 ) );
		_Game game = Obj( "Game", 0, 0, p ).AddComponent<_Game>();
		game.Twinkle = Obj( "Twinkle", 0, 0, game.gameObject, false );
		Audio( game.gameObject, Clip( "mountain", 10 ) );
		Start();
		Host.Press( -30, 10 );
		Assert.True( page.Eyes.position.x < -20 );
		Host.Release();
		Assert.Equal( new Vector3( -20, 10, 0 ), page.Eyes.position );
		// 1.1 s after the tap the mole has dropped to y = -14 and the item has reached the path's
		// end.
		Host.Tap( 0, 0 );
		Host.Seconds( 1.1f );
		Assert.Equal( -14f, page.Mole.transform.position.y, 3 );
		Assert.Equal( new Vector3( 10, -10, 0 ), page.Such.transform.position );
		// The mountain tap shows Twinkle and plays SanAnimator. The music is silent at 1.5 s and
		// playing again by 1.9 s.
		Host.Tap( 20, 10 );
		Assert.True( game.Twinkle.activeSelf && page.SanAnimator.Playing );
		Host.Seconds( 1.5f );
		Assert.False( game.audio.isPlaying );
		Host.Seconds( 0.4f );
		Assert.True( game.audio.isPlaying );
		Find( page.Such, 9 );
	}

	/// <summary>
	/// Sky shows only for some SkyObj rotations: it is hidden at -120° about z and shown at 30°,
	/// each checked one frame after the rotation is set.
	/// </summary>
	[Fact]
	public void Page10SkyFollowsTheRotation()
	{
		GameObject p = Page( 9 );
		Stage10Manager page = p.AddComponent<Stage10Manager>();
		page.Such = Button( "Such", 0, -10, p, p, "Btn_Such" ).gameObject;
		page.EE = Obj( "EE", 0, 0, p, false );
		page.Sky = Obj( "Sky", 0, 0, p, false );
		page.SkyObj = Obj( "SkyObj", 0, 0, p ).transform;
		Start();
		page.SkyObj.rotation = Quaternion.Euler( 0, 0, -120 );
		Host.Frames( 1 );
		Assert.False( page.Sky.activeSelf );
		page.SkyObj.rotation = Quaternion.Euler( 0, 0, 30 );
		Host.Frames( 1 );
		Assert.True( page.Sky.activeSelf );
		Find( page.Such, 10 );
	}
}
