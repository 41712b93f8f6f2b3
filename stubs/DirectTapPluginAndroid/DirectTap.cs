// Plain stand-in for the DirectTap ad network's Android plug-in, written from this game's calls: it shows
// nothing and calls no network; it keeps what it was asked so a run can read it.
namespace DirectTapPluginAndroid
{
	public class Starter
	{
		/// <summary>The app key of the last session started, or null.</summary>
		public static string StartedKey;
		public static int IconNumber, IconSize;
		public static bool TestMode;
		readonly string appKey;
		int number, size;
		bool test;

		public Starter( string appKey ) { this.appKey = appKey; }
		public Starter SetIconNumber( int value ) { number = value; return this; }
		public Starter SetIconSize( int value ) { size = value; return this; }
		public Starter SetTestMode( bool value ) { test = value; return this; }
		public void Start()
		{
			StartedKey = appKey;
			IconNumber = number;
			IconSize = size;
			TestMode = test;
		}
	}

	public class Icon
	{
		/// <summary>Whether the icon shows, and where it was last put.</summary>
		public static bool Shown;
		public static string Position;
		string position;

		public Icon SetIconPosition( string value ) { position = value; return this; }
		public void Show() { Shown = true; Position = position; }
		public static void Dismiss() { Shown = false; }
	}

	public class FullScreen
	{
		/// <summary>How many full-screen ads were shown.</summary>
		public static int Shown;
		public void Show() { Shown++; }
	}
}
