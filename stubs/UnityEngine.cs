// Stand-in for the Unity engine, which can't be had here: no renderer, audio or device. It keeps one
// scene of objects, runs their scripts frame by frame on a fixed step, moves 2D bodies, reports box
// overlaps, and prints one line for what a player would see or hear. Only the members that src/ and
// the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part: the scene's objects, the frame loop and its timers.
	/// </summary>
	public static class Engine
	{
		public const float Step = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static bool quit;
		// The start's scene builder, called by Open.
		public static Action<string> build;
		internal static string next;
		static bool loading;
		static int frame;
		static List<(int frame, Action act)> timers = new List<(int, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Print(string line) => Console.WriteLine(line);

		internal static void Later(float seconds, Action act) => timers.Add((frame + (int)Math.Round(seconds / Step), act));

		/// <summary>
		/// Drops the scene's objects, timers and coroutines and builds the named scene; statics stay.
		/// </summary>
		public static void Open(string name)
		{
			objects.Clear();
			timers.Clear();
			touching.Clear();
			scene = name;
			next = null;
			Print("scene " + name);
			loading = true;
			build(name);
			loading = false;
			Sync();
		}

		/// <summary>
		/// Awake and OnEnable for scripts that became live, OnDisable for those that stopped.
		/// </summary>
		internal static void Sync()
		{
			if (loading) return;
			foreach (var s in Scripts().ToList())
			{
				bool on = s.enabled && s.gameObject.activeInHierarchy;
				if (on == s.on) continue;
				s.on = on;
				if (on && !s.awoken)
				{
					s.awoken = true;
					s.Send("Awake");
				}
				s.Send(on ? "OnEnable" : "OnDisable");
			}
		}

		static IEnumerable<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>());

		/// <summary>
		/// One frame: Start, Update, due timers, motion and overlaps, then a pending scene load.
		/// </summary>
		public static void Frame()
		{
			var live = Scripts().Where(s => s.on).ToList();
			foreach (var s in live.Where(s => !s.started))
			{
				s.started = true;
				s.Send("Start");
			}
			foreach (var s in live.Where(s => s.on)) s.Send("Update");
			frame++;
			var due = timers.FindAll(t => t.frame <= frame);
			timers.RemoveAll(t => t.frame <= frame);
			due.ForEach(t => t.act());
			Move();
			Input.down = false;
			if (next != null) Open(next);
		}

		static void Move()
		{
			var active = objects.Where(o => o.activeInHierarchy).ToList();
			foreach (var b in active.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
				b.transform.position = new Vector3(b.transform.position.x + b.velocity.x * Step, b.transform.position.y + b.velocity.y * Step, b.transform.position.z);
			var boxes = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			foreach (var a in boxes.Where(c => c.GetComponent<Rigidbody2D>() != null))
				foreach (var b in boxes)
					if (a != b && a.Overlaps(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						if (a.isTrigger || b.isTrigger) a.gameObject.Send("OnTriggerEnter2D", b);
						else a.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					}
			touching = now;
		}
	}

	public record struct Vector2(float x, float y)
	{
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public record struct Vector3(float x, float y, float z = 0);

	public enum KeyCode { None, S, W, UpArrow, DownArrow }

	public record WaitForSeconds(float seconds);

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Sync();
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			Engine.Sync();
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal void Send(string message, object arg)
		{
			foreach (var s in components.OfType<MonoBehaviour>().Where(s => s.on).ToList()) s.Send(message, arg);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool on, awoken, started;

		internal void Send(string message, object arg = null) =>
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, arg == null ? null : new[] { arg });

		public void Invoke(string methodName, float time) => Engine.Later(time, () => Send(methodName));

		// Runs the routine to its next yield now, and on after the time it waits for.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// Mass 1: a force changes velocity by force times the step.
		public void AddForce(Vector2 force) => velocity += new Vector2(force.x * Engine.Step, force.y * Engine.Step);
	}

	// Every collider here is a box around its object's position.
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		public bool OverlapPoint(Vector2 point) =>
			Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;

		internal bool Overlaps(Collider2D other) =>
			Math.Abs(other.transform.position.x - transform.position.x) < (size.x + other.size.x) / 2
			&& Math.Abs(other.transform.position.y - transform.position.y) < (size.y + other.size.y) / 2;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public void Play()
		{
			if (enabled) Engine.Print("sound " + gameObject.name);
		}

		// Nothing plays on after its line, so there is nothing to stop.
		public void Stop() { }
	}

	public class Animator : Behaviour { }

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// Screen and world points are the same here.
	public class Camera : Component
	{
		public static Camera main => Engine.objects.FirstOrDefault(o => o.CompareTag("MainCamera") && o.activeInHierarchy)?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static bool down;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message.ToString());
	}

	// Kept for the life of the process.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void SetInt(string key, int value) => values[key] = value;

		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void DeleteAll() => values.Clear();

		public static void Save() { }
	}

	public static class Application
	{
		public static void OpenURL(string url) => Engine.Print("open " + url);

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("quit");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame.
		public static void LoadScene(string sceneName) => Engine.next = sceneName;
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;

		public void AddListener(Action call) => calls += call;

		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
