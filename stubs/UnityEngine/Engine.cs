// Stand-in for the Unity engine: the frame loop, scenes, time, input, platform and saved settings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum KeyCode { Escape }
	public enum TouchPhase { Began }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	// The stand-in's own addition: a host calls Step once a frame; Reset starts an empty world.
	public static class Engine
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Object> s_Pending = new List<Object>();
		internal static readonly List<(MonoBehaviour b, string name, float time)> s_Invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		static bool s_Loading, s_InStep;
		static string s_Level;
		static float s_FixedTime;

		public static void Reset()
		{
			foreach( GameObject go in s_Objects ) MarkDestroyed( go );
			s_Objects.Clear(); s_Pending.Clear(); s_Invokes.Clear();
			s_Level = null; s_FixedTime = 0;
			Time.time = 0;
			Input.Reset();
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.isEditor = Application.runInBackground = Application.quitRequested = Debug.isDebugBuild = false;
			Screen.width = 960; Screen.height = 640;
			AudioListener.volume = 1;
			PlayerPrefs.s_Prefs = null;
			Random.s_Random = new System.Random( 1 );
		}

		public static void Step( float deltaTime )
		{
			s_InStep = true;
			Time.time += deltaTime;
			Time.deltaTime = Time.smoothDeltaTime = deltaTime;
			foreach( MonoBehaviour b in Behaviours() )
			{
				if( !b.m_Started && b.m_Awoken && Active( b ) )
				{
					b.m_Started = true;
					Call( b, "Start" );
				}
			}
			for( s_FixedTime += deltaTime; s_FixedTime >= Time.fixedDeltaTime; s_FixedTime -= Time.fixedDeltaTime )
			{
				Send( "FixedUpdate" );
				foreach( Rigidbody r in Object.FindObjectsOfType( typeof( Rigidbody ) ) )
				{
					if( r.isKinematic ) continue;
					// Only gravity moves bodies here, with none of the collisions, drag or mass of
					// Unity's physics.
					r.velocity += new Vector3( 0, -9.81f, 0 ) * Time.fixedDeltaTime;
					r.transform.position += r.velocity * Time.fixedDeltaTime;
				}
			}
			Send( "Update" );
			foreach( var Due in s_Invokes.Where( i => i.time <= Time.time ).ToArray() )
			{
				s_Invokes.Remove( Due );
				if( Due.b ) Call( Due.b, Due.name );
			}
			Send( "LateUpdate" );
			GUI.Begin();
			// OnGUI is sent once a frame here, whereas Unity calls it once per GUI event, which
			// means at least layout and repaint each frame.
			Send( "OnGUI" );
			Gizmos.lines.Clear();
			if( Application.isEditor ) Send( "OnDrawGizmos" );
			foreach( Object o in s_Pending.ToArray() ) Remove( o );
			s_Pending.Clear();
			Input.EndFrame();
			s_InStep = false;
			if( s_Level != null ) LoadLevel( s_Level );
		}

		internal static void LoadLevel( string name )
		{
			if( s_InStep ) { s_Level = name; return; }
			s_Level = null;
			foreach( GameObject go in Live().Where( go => go.transform.m_Parent is null && !go.m_Keep ).ToArray() )
				Object.DestroyImmediate( go );
			Application.loadedLevelName = name;
			s_Loading = true;
			Application.s_Levels[name]();
			s_Loading = false;
			foreach( GameObject go in Live().Where( go => go.transform.m_Parent is null ).ToArray() )
				AwakeTree( go );
		}

		internal static IEnumerable<GameObject> Live() { return s_Objects.Where( go => go ).ToArray(); }
		static MonoBehaviour[] Behaviours() { return Live().SelectMany( go => go.m_Comps.OfType<MonoBehaviour>() ).ToArray(); }
		static bool Active( MonoBehaviour b ) { return b && b.enabled && b.gameObject.activeInHierarchy; }
		static void Send( string message )
		{
			foreach( MonoBehaviour b in Behaviours() )
				if( b.m_Started && Active( b ) ) Call( b, message );
		}

		// Awake runs once a component is in an active object, after a scene's builder has finished.
		internal static void AwakeTree( GameObject go )
		{
			if( s_Loading ) return;
			foreach( MonoBehaviour b in go.m_Comps.OfType<MonoBehaviour>().ToArray() )
			{
				if( b.m_Awoken || !b || !go.activeInHierarchy ) continue;
				b.m_Awoken = true;
				Call( b, "Awake" );
			}
			foreach( Transform t in go.transform.m_Children.ToArray() )
				AwakeTree( t.gameObject );
		}

		// Messages are found by name, private ones and those of base classes too.
		internal static void Call( MonoBehaviour b, string name, params object[] args )
		{
			Type Type = b.GetType();
			if( !s_Methods.TryGetValue( ( Type, name ), out MethodInfo m ) )
			{
				for( Type t = Type; m == null && t != typeof( MonoBehaviour ); t = t.BaseType )
					m = t.GetMethod( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly );
				s_Methods[( Type, name )] = m;
			}
			m?.Invoke( b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null );
		}

		internal static void MarkDestroyed( Object o )
		{
			o.m_Destroyed = true;
			if( !( o is GameObject go ) ) return;
			foreach( Component c in go.m_Comps ) c.m_Destroyed = true;
			foreach( Transform t in go.transform.m_Children ) MarkDestroyed( t.gameObject );
		}
		internal static void Remove( Object o )
		{
			if( !( o is GameObject || o is Component ) ) return;
			GameObject go = o as GameObject;
			IEnumerable<Component> Gone = go is null ? new[] { (Component)o } : go.m_Comps;
			foreach( MonoBehaviour b in Gone.OfType<MonoBehaviour>().Where( b => b.m_Awoken ).ToArray() )
				Call( b, "OnDestroy" );
			if( go is null ) { ( (Component)o ).gameObject.m_Comps.Remove( (Component)o ); return; }
			foreach( Transform t in go.transform.m_Children.ToArray() ) Remove( t.gameObject );
			go.transform.m_Parent?.m_Children.Remove( go.transform );
			s_Objects.Remove( go );
		}

		// Like Unity's serializer, null public fields get a value: "", empty arrays and lists, new serializable objects.
		internal static void Defaults( object o )
		{
			foreach( FieldInfo f in o.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) )
			{
				Type t = f.FieldType;
				if( f.GetValue( o ) != null || typeof( Object ).IsAssignableFrom( t ) ) continue;
				object v = t == typeof( string ) ? "" : t.IsArray ? Array.CreateInstance( t.GetElementType(), 0 )
					: t.IsDefined( typeof( SerializableAttribute ), false ) ? Activator.CreateInstance( t ) : null;
				if( v == null ) continue;
				f.SetValue( o, v );
				if( !t.IsArray && t != typeof( string ) ) Defaults( v );
			}
		}
	}

	public static class Application
	{
		internal static readonly Dictionary<string, Action> s_Levels = new Dictionary<string, Action>();
		public static RuntimePlatform platform;
		public static bool isEditor, runInBackground;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName = "";
		// The stand-in's own additions: a host registers each level's builder, and reads whether Quit was called.
		public static bool quitRequested;
		public static void RegisterLevel( string name, Action build ) { s_Levels[name] = build; }
		public static void LoadLevel( string name ) { Engine.LoadLevel( name ); }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		public static float time, deltaTime, smoothDeltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 960, height = 640, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static bool isDebugBuild;
		public static void Log( object message ) { Console.WriteLine( message ); }
	}

	public static class Random
	{
		internal static System.Random s_Random = new System.Random( 1 );
		/// <summary>
		/// The generator is seeded with 1, so every run repeats the same numbers, whereas Unity
		/// seeds differently on each run.
		/// </summary>
		public static float Range( float min, float max ) { return min + (float)s_Random.NextDouble() * ( max - min ); }
	}

	// A host or a test sets the mouse, keys and touches; a button's Down and Up last one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static bool s_Held, s_WasHeld;
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		public static void SetMouseButton( bool held ) { s_Held = held; }
		public static void PressKey( KeyCode key ) { s_Keys.Add( key ); }
		/// <summary>
		/// Only button 0 exists here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton( int button ) { return button == 0 && s_Held; }
		public static bool GetMouseButtonDown( int button ) { return button == 0 && s_Held && !s_WasHeld; }
		public static bool GetMouseButtonUp( int button ) { return button == 0 && !s_Held && s_WasHeld; }
		public static bool GetKeyDown( KeyCode key ) { return s_Keys.Contains( key ); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch( int index ) { return touches[index]; }
		internal static void EndFrame() { s_WasHeld = s_Held; s_Keys.Clear(); }
		internal static void Reset() { s_Held = s_WasHeld = false; s_Keys.Clear(); touches = new Touch[0]; mousePosition = new Vector3(); }
	}

	// Saved in a small file in the working folder, read back on first use.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		internal static Dictionary<string, int> s_Prefs;
		static Dictionary<string, int> Prefs
		{
			get
			{
				return s_Prefs ??= System.IO.File.Exists( File )
					? System.IO.File.ReadAllLines( File ).Select( l => l.Split( '=' ) ).ToDictionary( p => p[0], p => int.Parse( p[1] ) )
					: new Dictionary<string, int>();
			}
		}
		public static int GetInt( string key, int defaultValue ) { return Prefs.TryGetValue( key, out int v ) ? v : defaultValue; }
		/// <summary>
		/// Values stay in memory until Save is called. Unity also writes prefs to disk on quit,
		/// which does not happen here.
		/// </summary>
		public static void SetInt( string key, int value ) { Prefs[key] = value; }
		public static void Save() { System.IO.File.WriteAllLines( File, Prefs.Select( p => p.Key + "=" + p.Value ) ); }
	}
}
