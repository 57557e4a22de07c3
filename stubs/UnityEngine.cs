// Stand-in for the Unity engine (UnityEngine): the members the game's scripts call, run by one
// fixed-step frame loop (Runtime) in place of Unity's player. Not Unity's code; see shared/DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public enum KeyCode { Escape }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		internal bool destroyed;
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		/// <summary>Removes a component from its object, or an object from the scene, at once.</summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			// Unity delays actual destruction until after the current Update loop; this stub
			// removes the component or object at once.
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (obj is GameObject go) Runtime.objects.Remove(go);
		}

		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true; }
	}

	public class Sprite : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform;

		internal GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Runtime.objects.Add(this);
		}

		/// <summary>The object of that name; the first time a name is asked for, a blank one.</summary>
		public static GameObject Find(string name)
		{
			GameObject found = Runtime.objects.FirstOrDefault(o => o.name == name);
			if (found != null) return found;
			// Unity's Find returns null when no active object has the name; this stub makes one
			// with a SpriteRenderer, BoxCollider, ParticleSystem, AudioSource, Animator,
			// tk2dButton and Button.
			found = new GameObject(name);
			found.AddComponent<SpriteRenderer>();
			found.AddComponent<BoxCollider>();
			found.AddComponent<ParticleSystem>();
			found.AddComponent<AudioSource>();
			found.AddComponent<Animator>();
			found.AddComponent<tk2dButton>();
			found.AddComponent<UI.Button>();
			return found;
		}

		/// <summary>
		/// Only sets the flag: Frame still runs Start, Update and coroutines of an inactive
		/// object's scripts, which Unity would not.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds what the type's RequireComponent names first, as Unity does. setup runs before
		/// Awake, as a scene file's values are in place before it.</summary>
		internal Component AddComponent(Type type, Action<Component> setup = null)
		{
			foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent>())
				if (!components.Any(c => need.type.IsInstanceOfType(c)))
					AddComponent(need.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			setup?.Invoke(c);
			if (c is MonoBehaviour mb) Runtime.Awake(mb);
			return c;
		}

		/// <summary>Calls every method of that name on this object's scripts, starting IEnumerator ones as coroutines.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// By default Unity logs an error when no script has the method; here such a call does
			// nothing.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				Runtime.Invoke(mb, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// Fixed, where Unity's follows the screen size.
		/// </summary>
		public float aspect = 16f / 9f;

		/// <summary>The Camera of the object "Main Camera".</summary>
		public static Camera main
		{
			get
			{
				// Unity returns the first enabled camera tagged MainCamera, or null; this stub
				// goes by the object's name and adds a Camera when it has none.
				GameObject go = GameObject.Find("Main Camera");
				return go.GetComponent<Camera>() ?? go.AddComponent<Camera>();
			}
		}

		/// <summary>A camera whose pixels are world units: the point as it is.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.Start(this, routine); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Print(message); }
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel(string name) { Runtime.pendingLevel = name; }
		public static void LoadLevel(int index) { Runtime.pendingLevel = index.ToString(); }
		/// <summary>
		/// OpenURL and Quit only print a line, where Unity opens the address or closes the player.
		/// </summary>
		public static void OpenURL(string url) { Runtime.Print("OpenURL " + url); }
		public static void Quit() { Runtime.Print("Quit"); }
	}

	/// <summary>The player's frame loop: one static world of objects, Starts, coroutines and time.</summary>
	internal static class Runtime
	{
		internal const float frameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frames;
		internal static double time { get { return frames * (double)frameTime; } }
		internal static string pendingLevel, loadedLevel;
		internal static readonly List<string> printed = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Print(object line)
		{
			printed.Add(line + "");
			Console.WriteLine(line);
		}

		internal static void Awake(MonoBehaviour mb)
		{
			Invoke(mb, "Awake", null);
			pendingStarts.Add(mb);
		}

		internal static void Invoke(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo method;
			if (!methods.TryGetValue((mb.GetType(), methodName), out method))
				methods[(mb.GetType(), methodName)] = method = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			object result;
			try
			{
				result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return;
			}
			if (result is IEnumerator routine) Start(mb, routine);
		}

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) coroutines.Add(co);
			return co;
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.wakeAt = time + (wait == null ? 0 : wait.seconds) - 1e-6;
			return true;
		}

		static void Report(Exception e) { Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		static bool Alive(Component c) { return !c.destroyed && !c.gameObject.destroyed; }

		internal static void Frame()
		{
			frames++;
			List<MonoBehaviour> starts = pendingStarts.ToList();
			pendingStarts.Clear();
			foreach (MonoBehaviour mb in starts)
				if (Alive(mb)) Invoke(mb, "Start", null);
			foreach (MonoBehaviour mb in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
				if (mb.enabled && Alive(mb)) Invoke(mb, "Update", null);
			foreach (Coroutine co in coroutines.ToList())
			{
				if (!Alive(co.owner)) coroutines.Remove(co);
				else if (co.wakeAt <= time && !Step(co)) coroutines.Remove(co);
			}
			foreach (iTween tween in objects.ToList().SelectMany(o => o.components.OfType<iTween>().ToList()))
				if (Alive(tween)) tween.Advance(frameTime);
			if (pendingLevel != null) Load();
		}

		static void Load()
		{
			loadedLevel = pendingLevel;
			pendingLevel = null;
			// Unity would then create the new level's objects; this stub only removes those not
			// marked by DontDestroyOnLoad.
			foreach (GameObject go in objects.Where(o => !o.kept).ToList())
			{
				go.destroyed = true;
				objects.Remove(go);
			}
			Print("LoadLevel " + loadedLevel);
		}
	}
}
