// Stand-in for the Unity engine: the application (language, network, level loading, URLs), PlayerPrefs
// kept in memory for the run, and mouse input set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SystemLanguage { English, ChineseSimplified, Korean, Unknown }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage;
		public static NetworkReachability internetReachability;
		public static string loadedLevelName;
		/// <summary>The last URL opened.</summary>
		public static string openedURL;

		public static void OpenURL( string url ) { openedURL = url; }

		// Disables and destroys every object that DontDestroyOnLoad does not keep, then builds the level.
		public static void LoadLevel( string name )
		{
			foreach( GameObject go in Host.objects.ToArray() )
				if( (object)go.transform.parent == null && !go.kept ) Host.Kill( go );
			loadedLevelName = name;
			System.Action build;
			// The level is built before LoadLevel returns, whereas Unity finishes the load at the
			// end of the frame.
			if( Host.Levels.TryGetValue( name, out build ) ) build();
		}

		public static AsyncOperation LoadLevelAsync( string name )
		{
			AsyncOperation load = new AsyncOperation { level = name };
			Host.loads.Add( load );
			return load;
		}
	}

	public sealed class AsyncOperation
	{
		internal string level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		internal static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt( string key ) { int v; return ints.TryGetValue( key, out v ) ? v : 0; }
		public static void SetInt( string key, int value ) { ints[ key ] = value; }
		public static string GetString( string key ) { string v; return strings.TryGetValue( key, out v ) ? v : ""; }
		public static void SetString( string key, string value ) { strings[ key ] = value; }
	}

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get { return Host.mouse; } }
		/// <summary>
		/// Only button 0 can ever read as pressed here, unlike Unity, which also reports the right
		/// and middle buttons.
		/// </summary>
		public static bool GetMouseButton( int button ) { return button == 0 && Host.held; }
		public static bool GetMouseButtonDown( int button ) { return button == 0 && Host.down; }
		public static bool GetMouseButtonUp( int button ) { return button == 0 && Host.up; }
	}
}
