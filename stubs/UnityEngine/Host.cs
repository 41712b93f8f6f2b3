// Stand-in for the Unity engine: the host that plays the scenes in Unity's place. The example and the
// tests drive the game through it; nothing in src/ calls it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every Step advances exactly this much, so Time.deltaTime is always 1/60. In Unity, frame
		/// times vary.
		/// </summary>
		public const float FrameTime = 1f / 60f;

		/// <summary>Builders that Application.LoadLevel runs for each level name.</summary>
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();

		internal class Pending { internal MonoBehaviour owner; internal string method; internal double at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static HashSet<long> touching = new HashSet<long>();
		internal static double time;
		internal static int frame;
		internal static Vector3 mouse;
		internal static bool held, down, up;

		/// <summary>Empties the world: objects, PlayerPrefs, time, input, levels and the Random seed.</summary>
		public static void Reset( int seed = 1 )
		{
			foreach( GameObject go in objects.ToArray() ) go.Remove( false );
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loads.Clear(); touching.Clear();
			Levels.Clear();
			time = 0; frame = 0;
			mouse = Vector3.zero; held = down = up = false;
			PlayerPrefs.ints.Clear(); PlayerPrefs.strings.Clear();
			Random.rng = new System.Random( seed );
			Application.systemLanguage = SystemLanguage.English;
			Application.internetReachability = NetworkReachability.NotReachable;
			Application.loadedLevelName = null;
			Application.openedURL = null;
		}

		public static void Frames( int count )
		{
			for( int i = 0; i < count; i++ ) Step();
		}

		public static void Seconds( float seconds )
		{
			Frames( (int)Math.Ceiling( seconds / FrameTime - 0.001 ) );
		}

		/// <summary>Presses the mouse button at a screen point, for one frame.</summary>
		public static void Press( float x, float y )
		{
			mouse = new Vector3( x, y, 0 );
			held = down = true;
			Step();
		}

		/// <summary>Moves the pointer (held or not), for one frame.</summary>
		public static void Move( float x, float y )
		{
			mouse = new Vector3( x, y, 0 );
			Step();
		}

		/// <summary>Releases the mouse button where the pointer is, for one frame.</summary>
		public static void Release()
		{
			held = false;
			up = true;
			Step();
		}

		public static void Tap( float x, float y )
		{
			Press( x, y );
			Release();
		}

		static bool Runs( MonoBehaviour b )
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Step()
		{
			frame++;
			time += FrameTime;
			MonoBehaviour[] live = objects.Where( o => o.activeInHierarchy )
				.SelectMany( o => o.components.OfType<MonoBehaviour>() ).Where( Runs ).ToArray();
			foreach( MonoBehaviour b in live )
				if( Runs( b ) && !b.started ) { b.started = true; b.Call( "Start" ); }
			// FixedUpdate runs once per Step. Unity runs it on its own fixed timestep, zero or
			// more times per frame.
			foreach( MonoBehaviour b in live ) if( Runs( b ) ) b.Call( "FixedUpdate" );
			Triggers();
			foreach( MonoBehaviour b in live ) if( Runs( b ) ) b.Call( "Update" );

			foreach( Coroutine c in coroutines.ToArray() )
			{
				if( c.done ) continue;
				if( c.owner.destroyed || !c.owner.gameObject.activeInHierarchy ) { c.done = true; continue; }
				if( c.frame != frame && time >= c.resumeAt - 1e-6 ) c.Step();
			}
			coroutines.RemoveAll( c => c.done );

			foreach( Pending p in invokes.Where( p => time >= p.at - 1e-6 ).ToArray() )
			{
				invokes.Remove( p );
				if( !p.owner.destroyed && p.owner.gameObject.activeInHierarchy ) p.owner.Call( p.method );
			}

			foreach( AsyncOperation load in loads.ToArray() )
			{
				// Progress rises 0.05 a Step and reaches 1 on the 20th, which loads the level. In
				// Unity, progress follows the real loading work.
				load.progress = Math.Min( 1f, load.progress + 0.05f );
				if( load.progress < 1f ) continue;
				loads.Remove( load );
				Application.LoadLevel( load.level );
				load.isDone = true;
			}

			foreach( KeyValuePair<Object, double> d in destroyQueue.Where( d => time >= d.Value - 1e-6 ).ToArray() )
			{
				destroyQueue.Remove( d );
				Kill( d.Key );
			}
			down = up = false;
		}

		internal static void Kill( Object obj )
		{
			if( obj.destroyed ) return;
			GameObject go = obj as GameObject;
			if( go != null ) { go.Remove(); return; }
			Component c = (Component)obj;
			if( c.gameObject.activeInHierarchy ) c.Sleep();
			c.RemoveNow();
		}

		// OnTriggerEnter for both objects when a collider of an object with a Rigidbody starts to overlap another.
		static void Triggers()
		{
			Collider[] all = objects.Where( o => o.activeInHierarchy ).SelectMany( o => o.components.OfType<Collider>() )
				.Where( c => c.enabled ).ToArray();
			HashSet<long> now = new HashSet<long>();
			foreach( Collider a in all )
			{
				// There is no isTrigger check, and overlap is tested in x and y only. Unity sends
				// OnTriggerEnter only when at least one of the two colliders is a trigger;
				// otherwise it reports a collision.
				if( a.rigidbody == null ) continue;
				foreach( Collider b in all )
				{
					if( a.gameObject == b.gameObject || !a.Overlaps( b ) ) continue;
					long key = (long)Math.Min( a.id, b.id ) << 32 | (long)Math.Max( a.id, b.id );
					if( !now.Add( key ) || touching.Contains( key ) ) continue;
					if( a.destroyed || b.destroyed ) continue;
					foreach( MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray() ) m.Call( "OnTriggerEnter", b );
					foreach( MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray() ) m.Call( "OnTriggerEnter", a );
				}
			}
			touching = now;
		}
	}
}
