// Stand-in for the UnityEngine host engine, which is not rebuilt here: only the members that the
// scripts in src/ and the host example call, doing the engine's part for them plainly. Engine runs
// the frames; sounds, URLs, loads and logs are printed lines. No rendering, no physics beyond a box
// hit test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	/// <summary>
	/// Only a null reference is false here, unlike Unity, where a destroyed object also tests
	/// false.
	/// </summary>
	public static implicit operator bool( Object o ) { return (object)o != null; }
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public Component GetComponent( string type ) { return gameObject.components.Find( c => c.GetType().Name == type ); }
}

public class Behaviour : Component {}

public class MonoBehaviour : Behaviour {
	internal bool started;
	public void StartCoroutine( IEnumerator routine ) { Engine.Run( routine ); }
	public static void print( object message ) { Debug.Log( message ); }
	internal void Call( string method ) {
		GetType().GetMethod( method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes )?.Invoke( this, null );
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();
	public bool activeSelf { get; private set; } = true;
	public GameObject( string name ) { this.name = name; transform = AddComponent<Transform>(); }
	/// <summary>
	/// Only the object's own flag changes and OnEnable or OnDisable is never called, unlike Unity.
	/// </summary>
	public void SetActive( bool value ) { activeSelf = value; }
	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add( component );
		return component;
	}
	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	/// <summary>
	/// Reaches every MonoBehaviour even on an inactive object and stays silent without a receiver,
	/// unlike Unity, which skips inactive objects and by default logs an error.
	/// </summary>
	public void SendMessage( string method ) { foreach( var b in components.OfType<MonoBehaviour>() ) b.Call( method ); }
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
	public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
}

public struct Vector2 {
	public float x, y;
	public Vector2( float x, float y ) { this.x = x; this.y = y; }
}

public struct Quaternion {}

public enum KeyCode { Escape }

/// <summary>The host sets the pointer and keys; pressed, released and key hold for one frame.</summary>
public static class Input {
	public static Vector3 mousePosition;
	public static bool held, pressed, released;
	public static KeyCode? key;
	/// <summary>
	/// The button number is ignored in all three, so any button reads as the left one.
	/// </summary>
	public static bool GetMouseButtonDown( int button ) { return pressed; }
	public static bool GetMouseButton( int button ) { return held; }
	public static bool GetMouseButtonUp( int button ) { return released; }
	public static bool GetKeyDown( KeyCode code ) { return key == code; }
}

public static class Screen {
	public const int width = 1280, height = 720;
}

public class Camera : Behaviour {
	/// <summary>
	/// Takes the first camera on an active object, unlike Unity, which takes the first enabled
	/// camera tagged MainCamera.
	/// </summary>
	public static Camera main { get { return Engine.All<Camera>().FirstOrDefault(); } }
	/// <summary>100 screen pixels to a world unit, the screen's centre on the camera.</summary>
	public Vector3 ScreenToWorldPoint( Vector3 p ) {
		var c = transform.position;
		return new Vector3( c.x + ( p.x - Screen.width / 2f ) / 100, c.y + ( p.y - Screen.height / 2f ) / 100, c.z + p.z );
	}
}

public static class Mathf {
	public static float Clamp( float value, float min, float max ) { return Math.Min( Math.Max( value, min ), max ); }
}

public static class PlayerPrefs {
	static Dictionary<string, int> ints = new Dictionary<string, int>();
	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which keeps them between sessions.
	/// </summary>
	public static int GetInt( string key ) { int value; ints.TryGetValue( key, out value ); return value; }
	public static void SetInt( string key, int value ) { ints[key] = value; }
}

public static class Application {
	public static int loadedLevel;
	public static void LoadLevel( string name ) { LoadLevel( Array.IndexOf( Engine.levels, name ) ); }
	public static void LoadLevel( int index ) { Debug.Log( "LoadLevel " + Engine.levels[index] ); Engine.next = index; }
	public static void OpenURL( string url ) { Debug.Log( "OpenURL " + url ); }
	public static void Quit() { Debug.Log( "Quit" ); Engine.quit = true; }
}

public static class Time {
	public static float timeScale = 1, deltaTime;
}

public static class Debug {
	public static void Log( object message ) { Console.WriteLine( message ); }
}

public class Collider2D : Behaviour {
	public Vector2 size = new Vector2( 1, 1 );
}

public static class Physics2D {
	public static Collider2D OverlapPoint( Vector2 p ) {
		return Engine.All<Collider2D>().FirstOrDefault( c => Math.Abs( p.x - c.transform.position.x ) <= c.size.x / 2 && Math.Abs( p.y - c.transform.position.y ) <= c.size.y / 2 );
	}
}

public class Animator : Behaviour {
	Dictionary<string, int> ints = new Dictionary<string, int>();
	public void SetInteger( string name, int value ) { ints[name] = value; }
	public int GetInteger( string name ) { int value; ints.TryGetValue( name, out value ); return value; }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds( float seconds ) { this.seconds = seconds; }
}

public class AudioClip : Object {}

public class AudioSource : Behaviour {
	public void PlayOneShot( AudioClip clip ) { if( !AudioListener.pause ) Debug.Log( "sound " + clip.name ); }
}

public static class AudioListener {
	public static bool pause;
}

public class GUITexture : Behaviour {
	public Texture texture;
}

public class GUIText : Behaviour {
	public string text;
}

public class Texture : Object {}
public class Texture2D : Texture {}
public class Sprite : Object {}

/// <summary>The player loop: the host gives the scenes in build order and runs the frames.</summary>
public static class Engine {
	public static string[] levels;
	public static Func<int, List<GameObject>> build;
	public static List<GameObject> scene = new List<GameObject>();
	public static bool quit;
	internal static int next = -1;
	static float time;
	static List<(float at, IEnumerator routine)> routines = new List<(float, IEnumerator)>();

	/// <summary>Runs a coroutine up to its next yield and keeps it until its wait has passed in game time.</summary>
	internal static void Run( IEnumerator routine ) {
		if( routine.MoveNext() ) routines.Add( ( time + ( ( routine.Current as WaitForSeconds )?.seconds ?? 0 ), routine ) );
	}

	public static List<T> All<T>() where T : Component {
		return scene.Where( o => o.activeSelf ).SelectMany( o => o.components.OfType<T>() ).ToList();
	}

	public static void Frame( float seconds ) {
		Time.deltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		foreach( var b in All<MonoBehaviour>() )
			if( b.gameObject.activeSelf ) b.Call( "Update" );
		foreach( var r in routines.Where( r => r.at <= time ).ToList() ) { routines.Remove( r ); Run( r.routine ); }
		Input.pressed = Input.released = false;
		Input.key = null;
		if( next >= 0 ) {
			Application.loadedLevel = next;
			scene = build( next );
			routines.Clear();
			next = -1;
		}
		// Behaviours loaded or switched on this frame start before their first Update.
		foreach( var b in All<MonoBehaviour>() )
			if( !b.started ) { b.started = true; b.Call( "Awake" ); b.Call( "Start" ); }
	}
}

}
