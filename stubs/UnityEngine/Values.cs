// Stand-in for the Unity engine: vectors, rotations, colours, rects, matrices and Mathf.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
	}

	/// <summary>
	/// No == is defined for Vector3 in this stub, so comparisons go through the default
	/// field-by-field Equals, which is exact; Unity's == accepts a small tolerance.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static Vector3 forward { get { return new Vector3( 0, 0, 1 ); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return (float)Math.Sqrt( sqrMagnitude ); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * ( 1 / magnitude ) : zero; } }
		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
	}

	// Euler angles in degrees, applied Z, then X, then Y, as Unity does.
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }
		public static Quaternion Euler( float x, float y, float z )
		{
			double h = Math.PI / 360, cx = Math.Cos( x * h ), sx = Math.Sin( x * h ), cy = Math.Cos( y * h ), sy = Math.Sin( y * h ), cz = Math.Cos( z * h ), sz = Math.Sin( z * h );
			return new Quaternion( (float)( cy * sx * cz + sy * cx * sz ), (float)( sy * cx * cz - cy * sx * sz ), (float)( cy * cx * sz - sy * sx * cz ), (float)( cy * cx * cz + sy * sx * sz ) );
		}
		internal static Quaternion LookRotation( Vector3 d )
		{
			return Euler( (float)( -Math.Atan2( d.y, Math.Sqrt( d.x * d.x + d.z * d.z ) ) * 180 / Math.PI ), (float)( Math.Atan2( d.x, d.z ) * 180 / Math.PI ), 0 );
		}
		public Vector3 eulerAngles
		{
			get
			{
				double d = 180 / Math.PI;
				return new Vector3( Mathf.Repeat( (float)( Math.Asin( Math.Clamp( 2 * ( w * x - y * z ), -1, 1 ) ) * d ), 360 ),
					Mathf.Repeat( (float)( Math.Atan2( 2 * ( x * z + w * y ), 1 - 2 * ( x * x + y * y ) ) * d ), 360 ),
					Mathf.Repeat( (float)( Math.Atan2( 2 * ( x * y + w * z ), 1 - 2 * ( x * x + z * z ) ) * d ), 360 ) );
			}
		}
		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			Vector3 u = new Vector3( q.x, q.y, q.z ), t = Cross( u, v ) * 2;
			return v + t * q.w + Cross( u, t );
		}
		static Vector3 Cross( Vector3 a, Vector3 b ) { return new Vector3( a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x ); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color( 0, 0, 0, 1 ); } }
		public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
		public static Color red { get { return new Color( 1, 0, 0, 1 ); } }
		public static bool operator ==( Color p, Color q ) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=( Color p, Color q ) { return !( p == q ); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains( Vector2 p ) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public static bool operator ==( Rect p, Rect q ) { return p.x == q.x && p.y == q.y && p.width == q.width && p.height == q.height; }
		public static bool operator !=( Rect p, Rect q ) { return !( p == q ); }
	}

	// Row-major, m[row * 4 + column].
	public struct Matrix4x4
	{
		/// <summary>
		/// The matrix lives in an array here, so default(Matrix4x4) has a null array and copies
		/// share one array; Unity's Matrix4x4 holds its sixteen floats by value, and its default is
		/// the zero matrix.
		/// </summary>
		public float[] m;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m = new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 } }; } }
		public static Matrix4x4 operator *( Matrix4x4 a, Matrix4x4 b )
		{
			Matrix4x4 r = new Matrix4x4 { m = new float[16] };
			for( int i = 0; i < 16; ++i )
				for( int k = 0; k < 4; ++k )
					r.m[i] += a.m[i / 4 * 4 + k] * b.m[k * 4 + i % 4];
			return r;
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe( float time, float value, float inTangent, float outTangent ) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray( Vector3 origin, Vector3 direction ) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Clamp01( float v ) { return Math.Clamp( v, 0, 1 ); }
		public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Clamp01( t ); }
		public static float Repeat( float t, float length ) { return t - (float)Math.Floor( t / length ) * length; }
		public static float LerpAngle( float a, float b, float t )
		{
			float Delta = Repeat( b - a, 360 );
			return Lerp( a, a + ( Delta > 180 ? Delta - 360 : Delta ), t );
		}
	}
}
