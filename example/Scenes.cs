// The host's part of the game: builds the "_title" and "Story" levels in code, as their scenes would,
// through the engine stand-in. Art is blank (sprite names only); clips are named, with a length.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every object made through Obj, paired with whether Activate should turn it on. Activate
	/// drains the list, so anything built after one Activate waits for the next.
	/// </summary>
	static readonly List<KeyValuePair<GameObject, bool>> built = new List<KeyValuePair<GameObject, bool>>();

	/// <summary>An object built inactive; Activate turns on the ones built with on = true.</summary>
	public static GameObject Obj( string name, float x = 0, float y = 0, GameObject parent = null, bool on = true )
	{
		GameObject go = new GameObject( name );
		// The object starts inactive so that the components and fields added after this are all in
		// place before activation wakes them, for example AudioSource's OnOn check of playOnAwake.
		go.SetActive( false );
		if( parent != null ) go.transform.parent = parent.transform;
		go.transform.position = new Vector3( x, y, 0 );
		built.Add( new KeyValuePair<GameObject, bool>( go, on ) );
		return go;
	}

	public static T Add<T>( GameObject go ) where T : Component { return go.AddComponent<T>(); }

	/// <summary>Activates what was built: the children first, then the roots in the order they were built, so
	/// each tree wakes whole, as a scene load does.</summary>
	public static void Activate()
	{
		// Children take their own flag first, while their roots are still off, so none of them is
		// live yet. Turning the roots on then wakes each tree at once. A child built with on =
		// false stays off even under an active root.
		foreach( KeyValuePair<GameObject, bool> b in built ) if( b.Key.transform.parent != null ) b.Key.SetActive( b.Value );
		foreach( KeyValuePair<GameObject, bool> b in built ) if( b.Key.transform.parent == null ) b.Key.SetActive( b.Value );
		// Emptied so the next level's builder starts with a fresh list. Title and Story each call
		// Activate once, at their end.
		built.Clear();
	}

	public static AudioClip Clip( string name, float length = 1f ) { return new AudioClip( name, length ); }
	public static AudioClip[] Clips( string name, int count, float length = 1f )
	{
		// Clips("bgm", 5, 60) gives bgm0 to bgm4, each 60 seconds long.
		return Enumerable.Range( 0, count ).Select( i => Clip( name + i, length ) ).ToArray();
	}

	public static AudioSource Audio( GameObject go, AudioClip clip = null, bool playOnAwake = false )
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		// This replaces AudioSource's default of true. Sources made here therefore stay silent on
		// activation unless playOnAwake is asked for.
		source.playOnAwake = playOnAwake;
		return source;
	}

	/// <summary>A tk2dButton with a box collider; message goes to target when both are given.</summary>
	public static tk2dButton Button( string name, float x, float y, GameObject parent = null, GameObject target = null, string message = "", bool on = true )
	{
		GameObject go = Obj( name, x, y, parent, on );
		// A size of 2 by 2 at scale one gives a half-size of 1. A tap counts within one unit of
		// the button's x and y: ENG at (-15, 10) takes x from -16 to -14 and y from 9 to 11.
		go.AddComponent<BoxCollider>().size = new Vector3( 2, 2, 1 );
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	public static tk2dSprite Sprite( string name, float x = 0, float y = 0, GameObject parent = null, bool on = true )
	{
		return Obj( name, x, y, parent, on ).AddComponent<tk2dSprite>();
	}

	public static void Camera()
	{
		// At z -200 the camera is behind everything built at z 0, so its forward rays reach them.
		// Its x and y of 0 make screen and world x, y the same.
		Obj( "Main Camera" ).AddComponent<Camera>().transform.position = new Vector3( 0, 0, -200 );
	}

	/// <summary>The touch effect template: particles that remove themselves.</summary>
	public static GameObject Touch()
	{
		GameObject touch = Obj( "touch", 0, 0, null, false );
		// The ParticleSystem reports isPlaying for 0.5 seconds after it is activated.
		touch.AddComponent<ParticleSystem>().duration = 0.5f;
		touch.AddComponent<_destroy>();
		return touch;
	}

	public static Loading Loading()
	{
		Loading loading = Obj( "Loading" ).AddComponent<Loading>();
		// The popup starts closed. As a child of Loading, it goes with Loading's object.
		loading.Popup = Obj( "Popup", 0, 0, loading.gameObject, false );
		return loading;
	}

	public static TitleManager Title()
	{
		Camera();
		Loading();
		TitleManager title = Obj( "TitleManager" ).AddComponent<TitleManager>();
		GameObject t = title.gameObject;
		// Each title button sends its message to the TitleManager's object, and the sprite rides
		// on the button's own object. CHI's AudioSource, added next, is the one Program.Say checks
		// for the voice.
		title.CHI = Button( "CHI", -20, 10, null, t, "Btn_Chi" ).gameObject.AddComponent<tk2dSprite>();
		Audio( title.CHI.gameObject );
		title.ENG = Button( "ENG", -15, 10, null, t, "Btn_Eng" ).gameObject.AddComponent<tk2dSprite>();
		title.KOR = Button( "KOR", -10, 10, null, t, "Btn_Kor" ).gameObject.AddComponent<tk2dSprite>();
		title.Story = Button( "Story", 0, -10, null, t, "Btn_Story" ).gameObject.AddComponent<tk2dSprite>();
		title.Sticker = Button( "Sticker", 10, -10, null, t, "Btn_Sticker" ).gameObject.AddComponent<tk2dSprite>();
		title.Title1 = Sprite( "Title1", 0, 20 );
		title.Title2 = Sprite( "Title2", 0, 15 );
		title.Sky = Obj( "Sky", 0, 0, null, false );
		title.MoreApps = Obj( "MoreApps", 0, 0, null, false );
		title.Notouch = Obj( "Notouch", 0, 0, null, false );
		title.touch = Touch();
		title.BtnSound = Clip( "button" );
		// The order is Chinese, English, Korean, each clip 3 seconds long.
		title.Ment = new[] { Clip( "ment_c", 3 ), Clip( "ment_e", 3 ), Clip( "ment_k", 3 ) };
		Activate();
		return title;
	}

	/// <summary>The Story level: the page sequence, its buttons, the result page and page 1.</summary>
	public static SceneManager Story()
	{
		Camera();
		EbookInterface ebook = Obj( "EbookInterface" ).AddComponent<EbookInterface>();
		SceneManager scene = ebook.manager_Scene = Obj( "SceneManager" ).AddComponent<SceneManager>();
		scene.BGM = Clips( "bgm", 5, 60 );
		// With playOnAwake on, bgm0 starts as soon as Activate turns SceneManager on.
		Audio( scene.gameObject, scene.BGM[ 0 ], true );
		scene.BirdSournd = Clip( "bird" );
		scene.touch = Touch();
		scene.Text_CHI = new[] { Obj( "Text_CHI", 0, 0, null, false ) };
		scene.Text_ENG = new[] { Obj( "Text_ENG", 0, 0, null, false ) };
		scene.Text_KOR = new[] { Obj( "Text_KOR", 0, 0, null, false ) };
		// Page1 to Page11 sit at indices 0 to 10, all built off.
		scene.go_Scene = Enumerable.Range( 1, 11 ).Select( i => Obj( "Page" + i, 0, 0, null, false ) ).ToArray();

		UIButtonManager bar = Obj( "UI" ).AddComponent<UIButtonManager>();
		scene.ui = bar.gameObject;
		// The bar buttons are given no target or message.
		bar.btn_Replay = Button( "Replay", -30, -25, scene.ui );
		bar.btn_Next = Button( "Next", 30, -25, scene.ui );
		bar.btn_Title = Button( "Title", 0, -25, scene.ui );

		// Index 10, the last page, is the result page.
		GameObject page = scene.go_Scene[ 10 ];
		Result result = page.AddComponent<Result>();
		result.btn_Title = Button( "ResultTitle", 0, -25, page );
		result.Bar = Obj( "Bar", 0, 0, page );
		Audio( result.Bar, Clip( "bar" ) );
		// For i = 2, 3, 4 this makes AD2 at x -10, AD3 at 0 and AD4 at 10, all at y 20, each
		// sending Btn_AD<i> to the result page.
		for( int i = 2; i <= 4; i++ ) Button( "AD" + i, -30 + 10 * i, 20, page, page, "Btn_AD" + i );

		ResultManager manager = ebook.manager_Result = Obj( "ResultManager" ).AddComponent<ResultManager>();
		manager.Score = Sprite( "Score", 0, 10, page );
		manager.PointSprites = Enumerable.Range( 0, 4 ).Select( i => Sprite( "Point" + i, i * 3, 5, page ) ).ToArray();
		// Slot i sits at x = 3i - 15, so Slot1 is at -12 and Slot10 at 15. They are built off and
		// lit later.
		manager.SuchObjects = Enumerable.Range( 1, 10 ).Select( i => Obj( "Slot" + i, i * 3 - 15, 0, page, false ) ).ToArray();
		manager.ResultSoundObject = Obj( "ResultSound", 0, 0, page );
		// No clip, so OnOn plays nothing on activation despite playOnAwake.
		Audio( manager.ResultSoundObject, null, true );
		manager.ResultClipsC = Clips( "result_c", 4 );
		manager.ResultClipsE = Clips( "result_e", 4 );
		manager.ResultClipsK = Clips( "result_k", 4 );

		// Page 1 is built before Activate so its objects wake together with the rest of the level.
		Page1( scene.go_Scene[ 0 ] );
		Activate();
		return scene;
	}

	public static Stage1Manager Page1( GameObject page )
	{
		Stage1Manager stage = page.AddComponent<Stage1Manager>();
		stage.Such = Button( "Such", 10, 10, page, page, "Btn_Such", false ).gameObject;
		stage.EE = Obj( "EE", 10, 10, page, false );
		tk2dButton bug = Button( "Bug", 20, -10, page, page, "Btn_bug" );
		// Bug's button and renderer are turned off, but its collider still takes rays. BugEye
		// shares its x and y at z -1, so a ray from z -200 measures 199 to the eye and 200 to the
		// bug, and the eye is hit.
		bug.enabled = false;
		bug.gameObject.AddComponent<Renderer>().enabled = false;
		stage.Bug = bug.gameObject;
		stage.BugEye = Button( "BugEye", 20, -10, page, page, "Btn_eye" ).gameObject;
		stage.BugEye.transform.position = new Vector3( 20, -10, -1 );
		// The cookies are named "0" to "5", at x -20 to 0 in steps of 4, with no target.
		stage.Cookie = Enumerable.Range( 0, 6 ).Select( i => Button( "" + i, -20 + 4 * i, 0, page ) ).ToArray();
		Button( "Bowl", -10, -10, page, page, "Btn_Bowl" );
		stage.PuzzleFrame = Sprite( "PuzzleFrame", -25, 15, page );
		stage.BowlSound = Clip( "bowl" );
		stage.CookieSound = Clip( "cookie" );
		stage.BugHoleSound = Clip( "bughole" );
		return stage;
	}
}
