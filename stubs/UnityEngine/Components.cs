// Stand-in for the Unity engine: the built-in components (audio, camera, colliders, rigidbody, renderer,
// particles) and raycasts. Plain: state and timing are held; nothing is heard or drawn.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's AudioClip has no public constructor; clips come from assets or AudioClip.Create.
	/// Here the host makes them directly, with a name and length.
	/// </summary>
	public sealed class AudioClip : Object
	{
		public readonly float length;
		/// <summary>Made by the host: a named clip of that many seconds.</summary>
		public AudioClip( string name, float length ) { this.name = name; this.length = length; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;
		bool playing;
		double startedAt;

		public void Play() { playing = true; startedAt = Host.time; }
		public void Stop() { playing = false; }
		public bool isPlaying
		{
			get { return playing && clip != null && ( loop || Host.time - startedAt < clip.length - 1e-6 ); }
		}
		internal override void OnOn() { if( playOnAwake && clip != null ) Play(); }
		internal override void OnOff() { playing = false; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			// Takes the first active, enabled camera in build order. Unity's Camera.main instead
			// takes the first enabled camera tagged MainCamera; no tag is checked here.
			get { return (Camera)Array.Find( Host.objects.ToArray(), o => o.activeInHierarchy && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled )?.GetComponent<Camera>(); }
		}
		public static Camera mainCamera { get { return main; } }

		// One screen unit is one world unit, the screen's origin at the camera's x and y.
		public Vector3 ScreenToWorldPoint( Vector3 position ) { return position + transform.position; }
		public Ray ScreenPointToRay( Vector3 position )
		{
			Vector3 p = transform.position;
			// The ray always points along +z from the camera's z, whatever the camera's rotation.
			// In Unity the ray follows the camera's view.
			return new Ray( new Vector3( position.x + p.x, position.y + p.y, p.z ), Vector3.forward );
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		internal abstract Vector3 halfSize { get; }
		internal abstract Vector3 middle { get; }
		internal bool Holds( float px, float py )
		{
			return Math.Abs( px - middle.x ) <= halfSize.x && Math.Abs( py - middle.y ) <= halfSize.y;
		}
		internal bool Overlaps( Collider other )
		{
			return Math.Abs( middle.x - other.middle.x ) <= halfSize.x + other.halfSize.x
				&& Math.Abs( middle.y - other.middle.y ) <= halfSize.y + other.halfSize.y;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		Vector3 scale { get { return transform.localScale; } }
		internal override Vector3 halfSize
		{
			get { return new Vector3( Math.Abs( size.x * scale.x ) / 2, Math.Abs( size.y * scale.y ) / 2, 0 ); }
		}
		internal override Vector3 middle
		{
			get { return transform.position + new Vector3( center.x * scale.x, center.y * scale.y, 0 ); }
		}
	}

	public sealed class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 halfSize { get { return new Vector3( radius, radius, 0 ); } }
		internal override Vector3 middle { get { return transform.position; } }
	}

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public sealed class Material
	{
		public Vector2 mainTextureOffset;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override Component CopyTo( GameObject owner )
		{
			Renderer copy = (Renderer)base.CopyTo( owner );
			copy.material = new Material { mainTextureOffset = material.mainTextureOffset };
			return copy;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float duration = 1f;
		double startedAt = double.MinValue;
		public bool isPlaying { get { return Host.time - startedAt < duration; } }
		internal override void OnOn() { startedAt = Host.time; }
	}

	public static class Physics
	{
		public static bool Raycast( Ray ray, out RaycastHit hit ) { return Raycast( ray, out hit, float.MaxValue ); }

		// The nearest active, enabled collider ahead of the ray whose outline holds its x and y.
		public static bool Raycast( Ray ray, out RaycastHit hit, float maxDistance )
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach( GameObject go in Host.objects )
			{
				if( !go.activeInHierarchy ) continue;
				foreach( Component c in go.components )
				{
					Collider col = c as Collider;
					if( col == null || !col.enabled || !col.Holds( ray.origin.x, ray.origin.y ) ) continue;
					// The ray's direction is ignored, and the distance is the object's z minus the
					// origin's z. Unity measures along the ray to the collider's surface.
					float distance = go.transform.position.z - ray.origin.z;
					if( distance < 0 || distance > maxDistance || distance >= best ) continue;
					best = distance;
					hit.collider = col;
				}
			}
			return hit.collider != null;
		}
	}
}
