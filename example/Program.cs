// The start: plays the game from the title to the result page and back, as Unity would, and prints
// what the scripts did after each step. Usage: dotnet run --project example [en|ko|zh]
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static readonly string[] Languages = { "Chinese", "English", "Korean" };

	public static int Main( string[] args )
	{
		string code = args.Length > 0 ? args[ 0 ] : "en";
		// Reset also clears Levels, so both level builders have to be registered after it, or
		// LoadLevel below would find no "_title".
		Host.Reset();
		Host.Levels[ "_title" ] = () => Scenes.Title();
		Host.Levels[ "Story" ] = () => Scenes.Story();
		// Any code other than zh, ko or en gives SystemLanguage.Unknown. This has to come after
		// Reset, which sets English.
		Application.systemLanguage = code == "zh" ? SystemLanguage.ChineseSimplified
			: code == "ko" ? SystemLanguage.Korean : code == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
		// Reset leaves the network NotReachable, so it is set again here.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		Application.LoadLevel( "_title" );
		Host.Frames( 2 );
		Say( "title started (system language " + Application.systemLanguage + ")" );

		// Screen points equal world x and y because the camera sits at x 0, y 0. So (-15, 10)
		// lands on the ENG button that Scenes.Title builds.
		Host.Tap( -15, 10 );
		Say( "tapped English" );

		Host.Tap( 0, -10 );
		Host.Seconds( 1 );
		Say( "tapped Story" );

		// Taps x = -20, -16, -12, -8, -4, 0 at y 0, where Scenes.Page1 puts the six cookie
		// buttons. (10, 10) is where its Such button sits.
		for( int i = 0; i < 6; i++ ) Host.Tap( -20 + 4 * i, 0 );
		Host.Tap( 10, 10 );
		Host.Seconds( 2.5f );
		Say( "ate the six cookies and found page 1's item" );

		// (30, -25) is the Next button of the UI bar built in Scenes.Story.
		for( int i = 0; i < 10; i++ ) Host.Tap( 30, -25 );
		Host.Seconds( 1 );
		ResultManager result = UnityEngine.Object.FindObjectOfType( typeof( ResultManager ) ) as ResultManager;
		// Slots are printed 1-based, so SuchObjects[0] prints as 1.
		Say( "tapped Next to the result page: score " + result.PointCount + ", lit slots "
			+ string.Join( ",", Enumerable.Range( 0, 10 ).Where( i => result.SuchObjects[ i ].activeSelf ).Select( i => i + 1 ) ) );

		Host.Tap( 0, -25 );
		Host.Frames( 2 );
		Say( "tapped Title" );
		return 0;
	}

	static void Say( string step )
	{
		string line = step + ": level " + Application.loadedLevelName + ", language "
			+ Languages[ PlayerPrefs.GetInt( "language" ) ];
		TitleManager title = UnityEngine.Object.FindObjectOfType( typeof( TitleManager ) ) as TitleManager;
		// The voice shows only while CHI's AudioSource still counts as playing, that is within its
		// clip's length after Play.
		if( title != null && title.CHI.audio.isPlaying ) line += ", voice " + title.CHI.audio.clip.name;
		Loading loading = UnityEngine.Object.FindObjectOfType( typeof( Loading ) ) as Loading;
		if( loading != null ) line += ", loading popup " + ( loading.Popup.activeSelf ? "open" : "closed" );
		SceneManager scene = UnityEngine.Object.FindObjectOfType( typeof( SceneManager ) ) as SceneManager;
		if( scene != null )
		{
			// Index 10 is the eleventh page, which Scenes.Story makes the result page. With no
			// page active, FindIndex gives -1 and this prints "page 0".
			int page = Array.FindIndex( scene.go_Scene, p => p.activeSelf );
			line += ( page == 10 ? ", result page" : ", page " + ( page + 1 ) ) + " shown, music " + scene.audio.clip.name;
		}
		Console.WriteLine( line );
	}
}
