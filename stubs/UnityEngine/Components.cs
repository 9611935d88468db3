// Stand-in for the Unity engine: cameras, colliders, rigidbodies, renderers, animation, audio and textures.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }
	public enum TextureFormat { ARGB32 = 5 }

	// Orthographic: the view is orthographicSize high either side of the centre.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, fieldOfView = 60, near = 0.3f, far = 1000;
		public Rect rect = new Rect( 0, 0, 1, 1 );
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;
		public float nearClipPlane { get { return near; } }
		/// <summary>
		/// This always maps as an orthographic camera, whereas Unity maps a perspective camera, its
		/// default, through fieldOfView.
		/// </summary>
		public Vector3 ScreenToWorldPoint( Vector3 p )
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3( ( p.x / Screen.width * 2 - 1 ) * w, ( p.y / Screen.height * 2 - 1 ) * h, p.z );
		}
		public Ray ScreenPointToRay( Vector3 p ) { return new Ray( ScreenToWorldPoint( new Vector3( p.x, p.y, near ) ), transform.rotation * Vector3.forward ); }
	}

	public class Collider : Behaviour
	{
		/// <summary>
		/// The base class never reports a hit, whereas in Unity Raycast works on every collider
		/// type.
		/// </summary>
		public virtual bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance ) { hitInfo = new RaycastHit(); return false; }
	}

	// An axis-aligned box around the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 center, size = new Vector3( 1, 1, 1 );
		public override bool Raycast( Ray ray, out RaycastHit hitInfo, float maxDistance )
		{
			hitInfo = new RaycastHit();
			Vector3 c = transform.position + center;
			float[] O = { ray.origin.x, ray.origin.y, ray.origin.z }, D = { ray.direction.x, ray.direction.y, ray.direction.z }, C = { c.x, c.y, c.z }, H = { size.x / 2, size.y / 2, size.z / 2 };
			float Near = 0, Far = maxDistance;
			for( int i = 0; i < 3; ++i )
			{
				if( Math.Abs( D[i] ) < 1e-6f )
				{
					if( Math.Abs( O[i] - C[i] ) > H[i] ) return false;
					continue;
				}
				float t1 = ( C[i] - H[i] - O[i] ) / D[i], t2 = ( C[i] + H[i] - O[i] ) / D[i];
				Near = Math.Max( Near, Math.Min( t1, t2 ) );
				Far = Math.Min( Far, Math.Max( t1, t2 ) );
				if( Near > Far ) return false;
			}
			hitInfo.distance = Near;
			hitInfo.point = ray.origin + ray.direction * Near;
			return enabled;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	// A clip plays until its length has passed.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		float m_End;
		public void AddClip( AnimationClip clip, string newName ) { m_Clips[newName] = clip; }
		public bool Play( string animation )
		{
			if( !m_Clips.TryGetValue( animation, out AnimationClip Clip ) ) return false;
			m_End = Time.time + Clip.length;
			return true;
		}
		/// <summary>
		/// This only times the clip length; unlike Unity, it moves no animated property.
		/// </summary>
		public bool isPlaying { get { return Time.time < m_End; } }
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		// The stand-in's own addition: the clip PlayOneShot was last given.
		public AudioClip lastOneShot;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// This only records the clip; unlike Unity, no sound is made.
		/// </summary>
		public void PlayOneShot( AudioClip clip ) { lastOneShot = clip; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		Color[] m_Pixels;
		public Texture2D( int width, int height ) { this.width = width; this.height = height; m_Pixels = new Color[width * height]; }
		public Texture2D( int width, int height, TextureFormat format, bool mipmap ) : this( width, height ) {}
		public void SetPixel( int x, int y, Color color ) { m_Pixels[y * width + x] = color; }
		/// <summary>
		/// This does nothing here, whereas in Unity it uploads the set pixels to the texture.
		/// </summary>
		public void Apply() {}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture( int width, int height, int depth ) { this.width = width; this.height = height; }
	}

	public class Font : Object {}
}
