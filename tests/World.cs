// Test helpers: each test starts from an empty world and builds its scene with the example's builders.
using System.Reflection;
using DirectTapPluginAndroid;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public abstract class World
{
	protected World()
	{
		Host.Reset();
		AppJumpManager.Installed.Clear();
		AppJumpManager.Opened = null;
		Icon.Shown = false;
		FullScreen.Shown = 0;
		AdFrescaManager.Sessions = 0;
		SoundPlayManager.Reset();
	}

	protected static void Tap( Component c ) { Host.Tap( c.transform.position.x, c.transform.position.y ); }
	protected static void Tap( GameObject go ) { Tap( go.transform ); }
	protected static int Id( string sprite ) { return new tk2dSprite().GetSpriteIdByName( sprite ); }
	protected static object Field( object o, string name )
	{
		return o.GetType().GetField( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( o );
	}

	/// <summary>The Story level, entered through the loading popup, opened at page index `page`.</summary>
	protected static SceneManager Story( int page = 0 )
	{
		PlayerPrefs.SetInt( "pageNum", page );
		Loading loading = Scenes.Loading();
		SceneManager scene = Scenes.Story();
		loading.Popup.SetActive( true );
		return scene;
	}

	protected static ResultManager Result { get { return EbookInterface.inst.manager_Result; } }

	/// <summary>On any page: the item found lights its slot, raises the score once however often it is tapped, and is saved.</summary>
	protected static void Find( GameObject such, int n )
	{
		Tap( such );
		Host.Seconds( 0.2f );
		Tap( such );
		Assert.True( Result.SuchObjects[ n - 1 ].activeSelf );
		Assert.Equal( 1, Result.PointCount );
		Assert.Equal( 1, PlayerPrefs.GetInt( "Such_" + n ) );
		Host.Seconds( 2.1f );
		Assert.True( such == null );
	}
}
