// Stand-in for the Unity engine: immediate-mode GUI and gizmos. Nothing is rendered; what is drawn in a frame is kept in a list.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
		public Font font;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static Color color;
		public static Matrix4x4 matrix;
		// The stand-in's own addition: this frame's drawing, rects in screen space.
		public static readonly List<(Rect rect, string text, Texture image)> drawn = new List<(Rect, string, Texture)>();
		static readonly Stack<Rect> s_Groups = new Stack<Rect>();
		static Rect s_Group;

		internal static void Begin()
		{
			drawn.Clear(); s_Groups.Clear();
			s_Group = new Rect();
			matrix = Matrix4x4.identity;
			color = Color.white;
			depth = 0;
		}
		static Rect Draw( Rect r, string text, Texture image )
		{
			r.x += s_Group.x; r.y += s_Group.y;
			drawn.Add( ( r, text, image ) );
			return r;
		}
		public static void Label( Rect position, string text ) { Draw( position, text, null ); }
		/// <summary>
		/// The style is ignored in this stub, unlike Unity, which draws the label with it.
		/// </summary>
		public static void Label( Rect position, string text, GUIStyle style ) { Draw( position, text, null ); }
		public static void Label( Rect position, Texture image ) { Draw( position, null, image ); }
		public static void DrawTexture( Rect position, Texture image ) { Draw( position, null, image ); }
		public static void Box( Rect position, string text ) { Draw( position, text, null ); }
		// True on the frame the left button is released inside the rect.
		public static bool Button( Rect position, string text )
		{
			// Only the release is checked here, so a press begun elsewhere still counts; Unity's
			// button also needs the press to start on it.
			return Draw( position, text, null ).Contains( new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y ) ) && Input.GetMouseButtonUp( 0 );
		}
		/// <summary>
		/// The style is ignored here too.
		/// </summary>
		public static bool Button( Rect position, string text, GUIStyle style ) { return Button( position, text ); }
		public static void BeginGroup( Rect position )
		{
			s_Groups.Push( s_Group );
			s_Group = new Rect( s_Group.x + position.x, s_Group.y + position.y, position.width, position.height );
		}
		public static void EndGroup() { s_Group = s_Groups.Pop(); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot( float angle, Vector2 pivotPoint )
		{
			double r = angle * Math.PI / 180;
			AroundPivot( (float)Math.Cos( r ), (float)-Math.Sin( r ), (float)Math.Sin( r ), (float)Math.Cos( r ), pivotPoint );
		}
		public static void ScaleAroundPivot( Vector2 scale, Vector2 pivotPoint ) { AroundPivot( scale.x, 0, 0, scale.y, pivotPoint ); }
		static void AroundPivot( float a, float b, float c, float d, Vector2 p )
		{
			Matrix4x4 m = Matrix4x4.identity;
			m.m[0] = a; m.m[1] = b; m.m[3] = p.x - a * p.x - b * p.y;
			m.m[4] = c; m.m[5] = d; m.m[7] = p.y - c * p.x - d * p.y;
			GUI.matrix = m * GUI.matrix;
		}
	}

	public static class Gizmos
	{
		public static Color color;
		// The stand-in's own addition: this frame's lines.
		public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
		public static void DrawLine( Vector3 from, Vector3 to ) { lines.Add( ( from, to ) ); }
	}
}
