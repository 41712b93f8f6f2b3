// Stand-in for the Unity engine: vectors, rotations, colours and the small static helpers the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
		public static Vector3 up { get { return new Vector3( 0, 1, 0 ); } }
		public static Vector3 left { get { return new Vector3( -1, 0, 0 ); } }
		public static Vector3 right { get { return new Vector3( 1, 0, 0 ); } }
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }
		public static Vector3 back { get { return new Vector3( 0, 0, -1 ); } }

		/// <summary>
		/// Internal here, whereas Unity's Vector3.magnitude is public.
		/// </summary>
		internal float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }
		public Vector3 normalized
		{
			get { float m = magnitude; return m > 1e-5f ? this / m : zero; }
		}

		public static Vector3 Lerp( Vector3 a, Vector3 b, float t )
		{
			t = Math.Clamp( t, 0f, 1f );
			return a + ( b - a ) * t;
		}

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator -( Vector3 a ) { return new Vector3( -a.x, -a.y, -a.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator *( float d, Vector3 a ) { return a * d; }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }
		// Near-equality, as in Unity.
		public static bool operator ==( Vector3 a, Vector3 b ) { return ( a - b ).magnitude < 1e-5f; }
		public static bool operator !=( Vector3 a, Vector3 b ) { return !( a == b ); }
		public override bool Equals( object other ) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format( "({0:F1}, {1:F1}, {2:F1})", x, y, z ); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }

		public static Quaternion AngleAxis( float angle, Vector3 axis )
		{
			Vector3 n = axis.normalized;
			double half = angle * Math.PI / 360.0;
			float s = (float)Math.Sin( half );
			return new Quaternion( n.x * s, n.y * s, n.z * s, (float)Math.Cos( half ) );
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler( float x, float y, float z )
		{
			return AngleAxis( y, Vector3.up ) * AngleAxis( x, Vector3.right ) * AngleAxis( z, Vector3.forward );
		}
		public static Quaternion Euler( Vector3 euler ) { return Euler( euler.x, euler.y, euler.z ); }

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public Vector3 eulerAngles
		{
			get
			{
				double ex = Math.Asin( Math.Clamp( 2.0 * ( w * x - y * z ), -1.0, 1.0 ) );
				double ey = Math.Atan2( 2.0 * ( w * y + x * z ), 1.0 - 2.0 * ( x * x + y * y ) );
				double ez = Math.Atan2( 2.0 * ( w * z + x * y ), 1.0 - 2.0 * ( x * x + z * z ) );
				return new Vector3( Degrees( ex ), Degrees( ey ), Degrees( ez ) );
			}
		}
		static float Degrees( double radians )
		{
			double d = radians * 180.0 / Math.PI;
			return (float)( d < 0 ? d + 360.0 : d );
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static int RoundToInt( float f ) { return (int)Math.Round( f ); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, and reseeded by Host.Reset, so every run draws the same numbers. Unity
		/// seeds its generator differently each run. The float Range here picks among 1,000,001
		/// evenly spaced values.
		/// </summary>
		internal static System.Random rng = new System.Random( 1 );
		/// <summary>Leaves out the max.</summary>
		public static int Range( int min, int max ) { return max <= min ? min : rng.Next( min, max ); }
		/// <summary>Keeps the max.</summary>
		public static float Range( float min, float max ) { return min + (float)( rng.Next( 0, 1000001 ) / 1000000.0 ) * ( max - min ); }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60, the Host's FrameTime, rather than Unity's measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.FrameTime; } }
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to standard output. Unity writes to its own log and Console window.
		/// </summary>
		public static void Log( object message ) { Console.WriteLine( message ); }
	}
}
