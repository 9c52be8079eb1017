// Stand-in for the Unity engine's built-in components (UnityEngine): rendering, 2D physics, camera,
// animation and audio are not simulated; each keeps the state that scripts set, for the host to show.
// AndroidJavaObject stands in for the engine's bridge to Java and keeps the calls made on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material
	{
		public Dictionary<string, float> Floats = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { Floats[name] = value; }
	}

	public class Renderer : Component
	{
		Material instance;

		public Material material { get { return instance ?? (instance = new Material()); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Rigidbody2D : Component
	{
		public void MovePosition(Vector2 position) { transform.position = position; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	/// <summary>Made by the host when it delivers a collision: the other object's collider.</summary>
	public class Collision2D
	{
		public Collision2D(Collider2D collider) { this.collider = collider; }

		public Collider2D collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	[System.Flags]
	public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	public class Camera : Behaviour
	{
		public DepthTextureMode depthTextureMode;

		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class Animator : Behaviour
	{
		public List<string> Triggers = new List<string>();

		public void SetTrigger(string name) { Triggers.Add(name); }
	}

	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip;
		public float volume = 1f;

		public bool Paused { get; private set; }
		public bool isPlaying { get { return playing && !Paused; } }

		public void Play()
		{
			playing = true;
			Paused = false;
		}

		public void Pause() { Paused = playing; }
		public void UnPause() { Paused = false; }
	}

	public class AndroidJavaObject
	{
		public string ClassName;
		public List<(string method, object[] args)> Calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args) { ClassName = className; }

		public void Call(string methodName, params object[] args) { Calls.Add((methodName, args)); }
	}
}
