// Small working replacement for iTween, written from this game's calls: each tween is a component on its
// object that moves, turns or scales it frame by frame over its time, with delay, ease and loop, and
// removes itself when done.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only six ease types exist here, unlike iTween's full set. Kind parses any other name with
	/// Enum.Parse, which throws.
	/// </summary>
	public enum EaseType { linear, easeOutSine, easeInOutSine, easeOutQuart, easeOutBounce, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	enum Property { Position, Rotation, Scale }

	Hashtable args;
	Property property;
	Func<Vector3, Vector3> from, to;
	Vector3[] path;
	bool additive, punch, begun, forward = true;
	Vector3 start, end, last;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;

	public static Hashtable Hash( params object[] args )
	{
		Hashtable table = new Hashtable( StringComparer.OrdinalIgnoreCase );
		for( int i = 0; i + 1 < args.Length; i += 2 ) table[ args[ i ] ] = args[ i + 1 ];
		return table;
	}

	public static void MoveTo( GameObject target, Vector3 position, float time )
	{
		MoveTo( target, Hash( "position", position, "time", time ) );
	}
	public static void MoveTo( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Position, v => v, v => Axes( args, v, "position" ) );
	}
	public static void MoveAdd( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Position, v => Vector3.zero, v => Axes( args, Vector3.zero, null ), additive: true );
	}
	public static void MoveFrom( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Position, v => Axes( args, v, "position" ), v => v, now: true );
	}
	public static void RotateAdd( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Rotation, v => v, v => v + Axes( args, Vector3.zero, null ) );
	}
	public static void RotateTo( GameObject target, Hashtable args )
	{
		// The shorter way round to the named angles.
		Add( target, args, Property.Rotation, v => v, v =>
		{
			Vector3 a = Axes( args, v, null );
			return new Vector3( v.x + Turn( a.x - v.x ), v.y + Turn( a.y - v.y ), v.z + Turn( a.z - v.z ) );
		} );
	}
	public static void ScaleTo( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Scale, v => v, v => Axes( args, v, "scale" ) );
	}
	public static void ScaleBy( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Scale, v => v, v =>
		{
			Vector3 by = Axes( args, Vector3.one, null );
			return new Vector3( v.x * by.x, v.y * by.y, v.z * by.z );
		} );
	}
	public static void ScaleFrom( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Scale, v => Axes( args, v, "scale" ), v => v, now: true );
	}
	/// <summary>A bump that settles back to the scale it had.</summary>
	public static void PunchScale( GameObject target, Hashtable args )
	{
		Add( target, args, Property.Scale, v => v, v => Axes( args, Vector3.zero, null ), punch: true );
	}

	/// <summary>Ends every tween on the object, leaving it where it is.</summary>
	public static void Stop( GameObject target )
	{
		foreach( iTween t in target.components.OfType<iTween>().ToArray() ) t.RemoveNow();
	}

	static float Turn( float degrees )
	{
		degrees %= 360f;
		return degrees > 180f ? degrees - 360f : degrees < -180f ? degrees + 360f : degrees;
	}

	static float Number( Hashtable args, string key, float otherwise )
	{
		return args.ContainsKey( key ) ? Convert.ToSingle( args[ key ] ) : otherwise;
	}

	static T Kind<T>( Hashtable args, string key, T otherwise ) where T : struct
	{
		object v = args[ key ];
		if( v == null ) return otherwise;
		return v is T ? (T)v : (T)Enum.Parse( typeof( T ), v.ToString(), true );
	}

	// The named vector, then the named axes over it; an axis not named keeps its value.
	static Vector3 Axes( Hashtable args, Vector3 value, string vectorKey )
	{
		if( vectorKey != null && args[ vectorKey ] is Vector3 ) value = (Vector3)args[ vectorKey ];
		return new Vector3( Number( args, "x", value.x ), Number( args, "y", value.y ), Number( args, "z", value.z ) );
	}

	static void Add( GameObject target, Hashtable args, Property property, Func<Vector3, Vector3> from,
		Func<Vector3, Vector3> to, bool additive = false, bool punch = false, bool now = false )
	{
		iTween t = target.AddComponent<iTween>();
		t.args = args;
		t.property = property;
		t.from = from;
		t.to = to;
		t.additive = additive;
		t.punch = punch;
		t.path = args[ "path" ] as Vector3[];
		t.time = Number( args, "time", 1f );
		t.delay = Number( args, "delay", 0f );
		t.ease = Kind( args, "easetype", EaseType.easeOutExpo );
		t.loop = Kind( args, "looptype", LoopType.none );
		if( now ) { t.Begin(); t.Set( t.start ); }
		if( t.time <= 0 && t.delay <= 0 ) t.Advance( 0 );
	}

	void Begin()
	{
		begun = true;
		Vector3 current = Get();
		start = from( current );
		end = to( current );
		last = Vector3.zero;
	}

	Vector3 Get()
	{
		if( property == Property.Position ) return transform.position;
		if( property == Property.Rotation ) return transform.rotation.eulerAngles;
		return transform.localScale;
	}

	void Set( Vector3 v )
	{
		if( property == Property.Position ) transform.position = v;
		else if( property == Property.Rotation ) transform.rotation = Quaternion.Euler( v );
		else transform.localScale = v;
	}

	void Update()
	{
		if( args == null ) { RemoveNow(); return; }
		if( delay > 0 ) { delay -= Time.deltaTime; if( delay > 1e-5f ) return; }
		Advance( Time.deltaTime );
	}

	void Advance( float step )
	{
		if( !begun ) Begin();
		elapsed += step;
		bool done = elapsed >= time - 1e-5f;
		float p = done ? 1f : elapsed / time;
		Apply( forward ? p : 1f - p );
		if( !done ) return;
		if( loop == LoopType.none ) { RemoveNow(); return; }
		elapsed = 0;
		if( loop == LoopType.pingPong ) forward = !forward;
	}

	void Apply( float p )
	{
		float e = Ease( ease, p );
		Vector3 v;
		if( path != null ) v = PathPoint( e );
		else if( punch ) v = start + end * ( (float)Math.Sin( Math.PI * p ) * ( 1f - p ) );
		else v = start + ( end - start ) * e;
		if( !additive ) { Set( v ); return; }
		Set( Get() + v - last );
		last = v;
	}

	/// <summary>
	/// Walks straight segments between the nodes, spaced by their lengths. iTween itself moves
	/// along a curved Catmull-Rom spline through the nodes.
	/// </summary>
	Vector3 PathPoint( float e )
	{
		float total = 0;
		for( int i = 1; i < path.Length; i++ ) total += ( path[ i ] - path[ i - 1 ] ).magnitude;
		float along = e * total;
		for( int i = 1; i < path.Length; i++ )
		{
			float d = ( path[ i ] - path[ i - 1 ] ).magnitude;
			if( along <= d && d > 0 ) return Vector3.Lerp( path[ i - 1 ], path[ i ], along / d );
			along -= d;
		}
		return path[ path.Length - 1 ];
	}

	static float Ease( EaseType type, float p )
	{
		switch( type )
		{
			case EaseType.linear: return p;
			case EaseType.easeOutSine: return (float)Math.Sin( p * Math.PI / 2 );
			case EaseType.easeInOutSine: return (float)( -0.5 * ( Math.Cos( Math.PI * p ) - 1 ) );
			case EaseType.easeOutQuart: return 1f - (float)Math.Pow( 1 - p, 4 );
			case EaseType.easeOutBounce:
				if( p < 1 / 2.75f ) return 7.5625f * p * p;
				if( p < 2 / 2.75f ) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
				if( p < 2.5 / 2.75 ) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
				p -= 2.625f / 2.75f; return 7.5625f * p * p + 0.984375f;
			default: return p >= 1f ? 1f : 1f - (float)Math.Pow( 2, -10 * p );
		}
	}
}
