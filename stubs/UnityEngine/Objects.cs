// Stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None, HideInHierarchy }
	public class HideInInspector : Attribute {}

	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = "";
		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public HideFlags hideFlags;

		// Like Unity, a destroyed object reads as null.
		public static implicit operator bool( Object o ) { return !( o is null ) && !o.m_Destroyed; }
		public static bool operator ==( Object a, Object b ) { bool x = a, y = b; return x && y ? ReferenceEquals( a, b ) : x == y; }
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }

		public static Object Instantiate( Object original )
		{
			// A component passed here throws on the cast in this stub; Unity clones the
			// component's game object and returns the copied component.
			return Instantiate( original, ( (GameObject)original ).transform.position, ( (GameObject)original ).transform.rotation );
		}
		public static Object Instantiate( Object original, Vector3 position, Quaternion rotation )
		{
			GameObject Clone = ( (GameObject)original ).Clone( null );
			Clone.transform.position = position;
			Clone.transform.rotation = rotation;
			Engine.AwakeTree( Clone );
			return Clone;
		}
		public static void Destroy( Object o ) { Engine.MarkDestroyed( o ); Engine.s_Pending.Add( o ); }
		public static void DestroyImmediate( Object o ) { Engine.MarkDestroyed( o ); Engine.Remove( o ); }
		public static void DontDestroyOnLoad( Object o ) { ( o as GameObject ?? ( (Component)o ).gameObject ).m_Keep = true; }
		public static Object[] FindObjectsOfType( Type type )
		{
			// Only components are searched here, so asking for GameObject or another type that is
			// not a component gives an empty array, where Unity would list those objects too.
			List<Component> Found = Engine.Live().Where( go => go.activeInHierarchy ).SelectMany( go => go.m_Comps ).Where( c => c && type.IsInstanceOfType( c ) ).ToList();
			Array Objs = Array.CreateInstance( type, Found.Count );
			for( int i = 0; i < Found.Count; ++i ) Objs.SetValue( Found[i], i );
			return (Object[])Objs;
		}
		public static Object FindObjectOfType( Type type ) { return FindObjectsOfType( type ).FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Comps = new List<Component>();
		internal bool m_Keep;
		bool m_Active = true;
		// The stand-in's own addition: a prefab asset lies outside the scene and gets no messages.
		public bool isPrefab;
		public Transform transform;

		public GameObject( string name )
		{
			this.name = name;
			transform = Attach( new Transform() );
			Engine.s_Objects.Add( this );
		}
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && !isPrefab && ( transform.m_Parent is null || transform.m_Parent.gameObject.activeInHierarchy ); } }
		public void SetActive( bool value ) { m_Active = value; Engine.AwakeTree( this ); }

		T Attach<T>( T c ) where T : Component { c.m_GameObject = this; m_Comps.Add( c ); return c; }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach( new T() );
			Engine.Defaults( c );
			Engine.AwakeTree( this );
			return c;
		}
		public T GetComponent<T>() where T : Component { return GetComponents<T>( false ).FirstOrDefault(); }
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return activeInHierarchy ? GetComponents<T>( true ).ToArray() : new T[0]; }
		IEnumerable<T> GetComponents<T>( bool children ) where T : Component
		{
			IEnumerable<T> Own = m_Comps.OfType<T>().Where( c => c );
			return children ? Own.Concat( transform.m_Children.Where( t => t.gameObject.activeSelf ).SelectMany( t => t.gameObject.GetComponents<T>( true ) ) ) : Own;
		}
		public static GameObject Find( string name )
		{
			string[] Path = name.TrimStart( '/' ).Split( new[] { '/' }, 2 );
			foreach( GameObject go in Engine.Live() )
			{
				if( go.name != Path[0] || ( name.StartsWith( "/" ) && !( go.transform.m_Parent is null ) ) )
					continue;
				Transform t = Path.Length > 1 ? go.transform.FindChild( Path[1] ) : go.transform;
				if( t && t.gameObject.activeInHierarchy )
					return t.gameObject;
			}
			return null;
		}
		public void SendMessage( string methodName, object value )
		{
			foreach( MonoBehaviour b in m_Comps.OfType<MonoBehaviour>().ToArray() )
				Engine.Call( b, methodName, value );
		}

		internal GameObject Clone( Transform parent )
		{
			GameObject Copy = new GameObject( parent ? name : name + "(Clone)" ) { m_Active = m_Active, hideFlags = hideFlags };
			Copy.transform.parent = parent;
			Copy.transform.localPosition = transform.localPosition;
			Copy.transform.rotation = transform.rotation;
			foreach( Component c in m_Comps.Skip( 1 ) )
			{
				Component n = Copy.Attach( (Component)Activator.CreateInstance( c.GetType() ) );
				// Only public instance fields are copied in this stub, while Unity also copies
				// private fields marked SerializeField; and references to objects inside the
				// cloned hierarchy keep pointing at the originals here, while Unity points them at
				// the copies.
				foreach( FieldInfo f in c.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) )
					f.SetValue( n, f.GetValue( c ) );
			}
			foreach( Transform t in transform.m_Children )
				t.gameObject.Clone( Copy.transform );
			return Copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_GameObject.GetComponentInChildren<T>(); }
		// Unity 4's shortcuts.
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;
		public void Invoke( string methodName, float time ) { Engine.s_Invokes.Add( ( this, methodName, Time.time + time ) ); }
		public static void print( object message ) { Debug.Log( message ); }
	}

	// Local position is kept under the parent, so children move with it; rotation is not inherited.
	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return m_Parent is null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent is null ? value : value - m_Parent.position; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler( value.x, value.y, value.z ); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 Pos = position;
				m_Parent?.m_Children.Remove( this );
				m_Parent = value;
				value?.m_Children.Add( this );
				position = Pos;
			}
		}
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild( int index ) { return m_Children[index]; }
		public Transform FindChild( string name )
		{
			string[] Path = name.Split( new[] { '/' }, 2 );
			Transform Child = m_Children.FirstOrDefault( t => t && t.name == Path[0] );
			return Child && Path.Length > 1 ? Child.FindChild( Path[1] ) : Child;
		}
		public void Translate( float x, float y, float z ) { position += rotation * new Vector3( x, y, z ); }
		public void LookAt( Vector3 worldPosition ) { rotation = Quaternion.LookRotation( worldPosition - position ); }
	}
}
