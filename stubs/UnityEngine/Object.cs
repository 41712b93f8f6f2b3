// Stand-in for the Unity engine (UnityEngine), written for this game's scripts: objects, components,
// their lifecycle, coroutines and Invoke. Plain: state is held, nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A destroyed Object compares equal to null, as in Unity.
		public static bool operator ==( Object a, Object b )
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if( aNull || bNull ) return aNull && bNull;
			return ReferenceEquals( a, b );
		}
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public override bool Equals( object other ) { return ReferenceEquals( this, other ); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode( this ); }

		public static void Destroy( Object obj ) { Destroy( obj, 0f ); }
		public static void Destroy( Object obj, float t )
		{
			if( obj != null ) Host.destroyQueue.Add( new KeyValuePair<Object, double>( obj, Host.time + t ) );
		}

		public static Object Instantiate( Object original )
		{
			return Clone( original, null, null );
		}
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			return Clone( original, position, rotation );
		}

		static Object Clone( Object original, Vector3? position, Quaternion? rotation )
		{
			GameObject source = original as GameObject ?? ( (Component)original ).gameObject;
			GameObject copy = GameObject.CopyTree( source, null );
			copy.name = source.name + "(Clone)";
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			// The clone is always switched on here. Unity gives a clone the same active state as
			// its original, so an inactive original gives an inactive clone there.
			copy.SetActive( true );
			if( original is GameObject ) return copy;
			return copy.components[ source.components.IndexOf( (Component)original ) ];
		}

		public static Object FindObjectOfType( Type type )
		{
			foreach( GameObject go in Host.objects.ToArray() )
				if( go.activeInHierarchy )
					foreach( Component c in go.components )
						if( type.IsInstanceOfType( c ) ) return c;
			return null;
		}

		public static void DontDestroyOnLoad( Object obj )
		{
			( obj as GameObject ?? ( (Component)obj ).gameObject ).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		/// <summary>
		/// A plain field that accepts any string here. Unity's tag setter throws for a tag not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this( "New Game Object" ) { }
		public GameObject( string name )
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add( transform );
			Host.objects.Add( this );
		}

		internal bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && ( (object)transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy ); }
		}

		public void SetActive( bool value )
		{
			if( destroyed ) throw new MissingReferenceException( "The GameObject '" + name + "' has been destroyed but is still used." );
			if( activeSelf == value ) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if( was != activeInHierarchy ) Propagate( value );
		}

		// Runs Awake/OnEnable or OnDisable through this object and its active children.
		internal void Propagate( bool on )
		{
			foreach( Component c in components.ToArray() )
			{
				if( on && !activeInHierarchy ) return;
				if( !c.destroyed ) { if( on ) c.Wake(); else c.Sleep(); }
			}
			foreach( Transform child in transform.children.ToArray() )
				if( child.gameObject.activeSelf ) child.gameObject.Propagate( on );
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }
		public Component AddComponent( string className )
		{
			return AddComponent( typeof( Component ).Assembly.GetType( "UnityEngine." + className )
				?? AppDomain.CurrentDomain.GetAssemblies().SelectMany( a => a.GetTypes() )
					.First( t => t.Name == className && typeof( Component ).IsAssignableFrom( t ) ) );
		}
		Component AddComponent( Type type )
		{
			foreach( RequireComponent need in type.GetCustomAttributes( typeof( RequireComponent ), true ) )
				if( GetComponent( need.type ) == null ) AddComponent( need.type );
			Component c = (Component)Activator.CreateInstance( type, true );
			c.gameObject = this;
			components.Add( c );
			if( activeInHierarchy ) c.Wake();
			return c;
		}

		internal Component GetComponent( Type type )
		{
			foreach( Component c in components )
				if( type.IsInstanceOfType( c ) && !c.destroyed ) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent( typeof( T ) ); }
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			if( found != null ) return found;
			foreach( Transform child in transform.children )
			{
				if( !child.gameObject.activeSelf ) continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if( found != null ) return found;
			}
			return null;
		}

		public void SendMessage( string methodName )
		{
			// A method name that no behaviour on the object has is ignored here. Unity's default
			// SendMessage logs an error when nothing receives the message.
			foreach( MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray() )
				if( !b.destroyed ) b.Call( methodName );
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// A copy of the tree, built inactive so that nothing wakes until it is whole.
		internal static GameObject CopyTree( GameObject source, Transform parent )
		{
			GameObject copy = new GameObject( source.name );
			copy.tag = source.tag;
			if( (object)parent == null ) copy.activeSelf = false;
			else { copy.transform.parent = parent; copy.activeSelf = source.activeSelf; }
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach( Component c in source.components )
				if( !( c is Transform ) ) copy.components.Add( c.CopyTo( copy ) );
			foreach( Transform child in source.transform.children )
				CopyTree( child.gameObject, copy.transform );
			return copy;
		}

		internal void Remove( bool callbacks = true )
		{
			if( destroyed ) return;
			if( callbacks && activeInHierarchy ) Propagate( false );
			MarkDestroyed();
			if( (object)transform.parentTransform != null ) transform.parentTransform.children.Remove( transform );
		}
		void MarkDestroyed()
		{
			destroyed = true;
			Host.objects.Remove( this );
			foreach( Component c in components ) c.destroyed = true;
			foreach( Transform child in transform.children ) child.gameObject.MarkDestroyed();
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		internal virtual bool isOn { get { return true; } }
		internal void Wake()
		{
			if( !awoken ) { awoken = true; OnAwake(); }
			if( isOn && !destroyed ) OnOn();
		}
		internal void Sleep()
		{
			if( awoken && isOn ) OnOff();
		}
		internal virtual void OnAwake() { }
		internal virtual void OnOn() { }
		internal virtual void OnOff() { }

		internal virtual Component CopyTo( GameObject owner )
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = false;
			return c;
		}

		// Removes the component at once, with no callbacks (iTween's own ending and Stop).
		internal void RemoveNow()
		{
			destroyed = true;
			gameObject.components.Remove( this );
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal override bool isOn { get { return on; } }
		public bool enabled
		{
			get { return on; }
			set
			{
				if( on == value ) return;
				if( !value && gameObject.activeInHierarchy ) Sleep();
				on = value;
				if( value && gameObject.activeInHierarchy ) Wake();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool started;

		internal override void OnAwake() { Call( "Awake" ); }
		internal override void OnOn() { Call( "OnEnable" ); }
		internal override void OnOff()
		{
			Call( "OnDisable" );
			// Coroutines stop here whenever OnDisable runs, even when only enabled is set to
			// false. Unity stops them when the object is deactivated or destroyed, not when the
			// behaviour is just disabled.
			foreach( Coroutine c in Host.coroutines ) if( c.owner == this ) c.done = true;
		}

		// The method of that name in the class or its bases, private ones included; the most derived wins.
		internal static MethodInfo Find( Type type, string name, int args )
		{
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo m;
			if( methods.TryGetValue( key, out m ) ) return m;
			for( Type t = type; m == null && t != null; t = t.BaseType )
				m = t.GetMethods( BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )
					.FirstOrDefault( x => x.Name == name && x.GetParameters().Length == args );
			methods[ key ] = m;
			return m;
		}

		// Calls a method by name; one that returns IEnumerator runs as a coroutine.
		internal void Call( string name, params object[] args )
		{
			MethodInfo m = Find( GetType(), name, args.Length );
			if( m == null ) return;
			object result = m.Invoke( this, BindingFlags.DoNotWrapExceptions, null, args, null );
			if( result is IEnumerator ) StartCoroutine( (IEnumerator)result, name );
		}

		public Coroutine StartCoroutine( IEnumerator routine ) { return StartCoroutine( routine, null ); }
		public Coroutine StartCoroutine( string methodName ) { return StartCoroutine( methodName, null ); }
		public Coroutine StartCoroutine( string methodName, object value )
		{
			object[] args = value == null ? new object[ 0 ] : new[] { value };
			MethodInfo m = Find( GetType(), methodName, args.Length );
			return StartCoroutine( (IEnumerator)m.Invoke( this, BindingFlags.DoNotWrapExceptions, null, args, null ), methodName );
		}
		Coroutine StartCoroutine( IEnumerator routine, string name )
		{
			Coroutine c = new Coroutine { owner = this, routine = routine, name = name, frame = Host.frame };
			Host.coroutines.Add( c );
			c.Step();
			return c;
		}
		public void StopCoroutine( string methodName )
		{
			foreach( Coroutine c in Host.coroutines ) if( c.owner == this && c.name == methodName ) c.done = true;
		}

		public void Invoke( string methodName, float time )
		{
			Host.invokes.Add( new Host.Pending { owner = this, method = methodName, at = Host.time + time } );
		}

		internal override Component CopyTo( GameObject owner )
		{
			// A new instance with the public fields copied, as a scene saves them: no events, no private state.
			MonoBehaviour c = (MonoBehaviour)Activator.CreateInstance( GetType(), true );
			foreach( FieldInfo f in GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) )
				f.SetValue( c, f.GetValue( this ) );
			c.gameObject = owner;
			c.enabled = enabled;
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal int frame;
		internal double resumeAt;
		internal bool done;

		internal void Step()
		{
			if( !routine.MoveNext() ) { done = true; return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Only WaitForSeconds sets a resume time here, and a yielded Coroutine gets none.
			// Unity waits for a yielded Coroutine to finish before going on.
			resumeAt = wait == null ? 0 : Host.time + wait.seconds;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds( float seconds ) { this.seconds = seconds; }
	}

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent( Type type ) { this.type = type; }
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// This is the same as the world rotation here, whatever the parent. In Unity,
		/// localRotation is relative to the parent's rotation.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		// Plain: a child's world position is its parent's plus its local one.
		public Vector3 position
		{
			// Unity also applies the parent's rotation and scale, so a rotated or scaled parent
			// gives a different world position there than here.
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				if( (object)parentTransform != null ) parentTransform.children.Remove( this );
				parentTransform = value == null ? null : value;
				if( (object)parentTransform != null ) parentTransform.children.Add( this );
				position = world;
				if( was != gameObject.activeInHierarchy ) gameObject.Propagate( !was );
			}
		}

		public void Translate( Vector3 translation ) { position += translation; }
		public void RotateAround( Vector3 axis, float angle )
		{
			rotation = Quaternion.AngleAxis( angle * 180f / Mathf.PI, axis ) * rotation;
		}
	}

	// Thrown, as in Unity, when a destroyed object is still used.
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException( string message ) : base( message ) { }
	}
}
