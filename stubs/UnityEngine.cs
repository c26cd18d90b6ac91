// Stand-in for the Unity engine (UnityEngine): only the members that src/, stubs/ and example/ call.
// It holds one scene and runs the scripts as the engine does: messages, activation, frames,
// coroutines and level loads. Engine is the stand-in's own class that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { HideAndDontSave = 61 }

	public class HideInInspector : Attribute { }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Object
	{
		internal bool destroyed;
		public HideFlags hideFlags;
		public virtual string name { get; set; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object target)
		{
			if (target is GameObject gameObject)
				gameObject.Kill();
			else if (target is Component component)
			{
				// Unlike Unity, which destroys at the end of the frame and sends OnDisable and
				// OnDestroy, this stub removes a component at once and sends neither.
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
		}

		/// <summary>
		/// This stub accepts only a GameObject (a component throws InvalidCastException), while
		/// Unity also takes a component and keeps its object; here kept counts only on a root,
		/// checked when a load is applied.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal GameObject[] Children { get { return Engine.Objects.Where(o => o.transform.parent == transform).ToArray(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy && component is MonoBehaviour script)
				Activate(script, true);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Switch(value);
		}

		// OnEnable or OnDisable for this object and its active children, Awake before a first OnEnable.
		void Switch(bool on)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
				Activate(script, on);
			foreach (GameObject child in Children)
				if (child.activeSelf)
					child.Switch(on);
		}

		static void Activate(MonoBehaviour script, bool on)
		{
			if (on && !script.awoken)
			{
				script.awoken = true;
				Engine.Call(script, "Awake");
			}
			if (!script.destroyed)
				Engine.Call(script, on ? "OnEnable" : "OnDisable");
		}

		public void SendMessage(string methodName, params object[] args)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Engine.Call(component, methodName, args);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal void Kill()
		{
			if (destroyed)
				return;
			foreach (GameObject child in Children)
				child.Kill();
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				if (activeInHierarchy)
					Engine.Call(script, "OnDisable");
				if (script.awoken)
					Engine.Call(script, "OnDestroy");
			}
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			Engine.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: unlike Unity, changing it sends no OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.Coroutines.Add(coroutine);
			Engine.Step(coroutine);
			return coroutine;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		// Lays out a level once it has loaded, as its scene file would.
		public static Action<string> LevelLoaded;

		// Calls the method of that name, public or private, declared in the class or a base class.
		// A method that throws is logged, as the engine's console shows it.
		internal static bool Call(Component target, string methodName, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
				if (method == null)
					continue;
				try
				{
					method.Invoke(target, args);
				}
				catch (TargetInvocationException e)
				{
					Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				}
				return true;
			}
			return false;
		}

		internal static void Step(Coroutine coroutine)
		{
			if (coroutine.routine.MoveNext())
				coroutine.wait = (coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0;
			else
				Coroutines.Remove(coroutine);
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Coroutine[] waiting = Coroutines.ToArray();
			foreach (MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour)))
			{
				if (script.enabled && !script.started && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Call(script, "Start");
				}
				if (script.enabled && script.gameObject.activeInHierarchy && !script.destroyed)
					Call(script, "Update");
			}
			foreach (Coroutine coroutine in waiting)
			{
				if (coroutine.owner == null || !coroutine.owner.gameObject.activeInHierarchy)
					Coroutines.Remove(coroutine);
				else if ((coroutine.wait -= Time.deltaTime) <= 0)
					Step(coroutine);
			}
			string level = Application.loading;
			if (level == null)
				return;
			foreach (GameObject o in Objects.ToArray())
			{
				Transform root = o.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.kept)
					o.Kill();
			}
			Application.loading = null;
			Application.loadedLevelName = level;
			LevelLoaded?.Invoke(level);
		}

		// Empties the scene without messages and sets the engine's state back, between tests.
		public static void Clear()
		{
			foreach (GameObject o in Objects.ToArray())
			{
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
			}
			Objects.Clear();
			Coroutines.Clear();
			Application.loading = null;
			Application.loadedLevelName = null;
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
		}
	}

	public static class Application
	{
		internal static string loading;
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get { return loading != null; } }
		public static void LoadLevel(string name) { loading = name; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
		public static int CeilToInt(float value) { return (int)Math.Ceiling(value); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x * (1 - t) + b.x * t, a.y * (1 - t) + b.y * t, a.z * (1 - t) + b.z * t);
		}
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public class Collider2D : Behaviour { }

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class AudioClip : Object { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// This stub takes the first Camera on an active object, while Unity returns the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	// The speaker: logs what it starts and stops.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log(name + " plays " + clip?.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Debug.Log(name + " stops " + clip?.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot) { Debug.Log(name + " plays once " + oneShot?.name); }
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out int value) ? value : 0; }
		/// <summary>
		/// This stub writes every key as text to PlayerPrefs.txt in the working directory, whereas
		/// Unity keeps them in storage of its own for each platform.
		/// </summary>
		public static void Save() { File.WriteAllLines("PlayerPrefs.txt", values.Select(p => p.Key + "=" + p.Value)); }
	}
}
