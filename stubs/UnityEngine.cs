// Stand-in for the game engine (UnityEngine, 4.x-era API) and its analytics. The engine can't be had
// here: this is a plain frame loop over simulated time (1/60 s a frame) with only the members that
// src/ calls, plus the few hooks that host/ needs to build scenes and pass on input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		/// <summary>
		/// Only a GameObject can be passed here, and a component throws InvalidCastException,
		/// whereas Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			foreach (RequireComponent needed in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(needed.type.IsInstanceOfType))
					AddComponent(needed.type);
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			// Only Awake is called here, whereas Unity also calls OnEnable when a component is
			// added to an active object.
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Call((MonoBehaviour)component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no script has is skipped silently here, whereas Unity's SendMessage
			// logs an error when there is no receiver.
			if (string.IsNullOrEmpty(methodName))
				return;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine up to its first yield now, then resumes it after Update.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Engine.Coroutine { owner = this, routine = routine };
			if (coroutine.Step())
				Engine.coroutines.Add(coroutine);
		}
	}

	public sealed class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 eulerAngles;

		public Vector3 position
		{
			// Only the parents' positions are added, and their rotation and scale are ignored,
			// whereas Unity applies both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Angles are added with no wrapping, so rotating 0 by -10 gives -10, whereas Unity reports
		/// 350.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		public Transform GetChild(int index)
		{
			return Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index);
		}
	}

	public sealed class BoxCollider : Component { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.camera).FirstOrDefault(c => c != null); }
		}

		/// <summary>The stand-in screen is measured in world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public sealed class AudioSource : Behaviour
	{
		public bool loop;
		double until = -1;

		/// <summary>The clip is a 1 s placeholder.</summary>
		public void Play()
		{
			Console.WriteLine("sound: " + name);
			until = Engine.time + 1;
		}

		public void Stop() { until = -1; }

		public bool isPlaying { get { return until >= 0 && (loop || Engine.time < until - 1e-6); } }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Renderer : Component
	{
		public int sortingOrder;
		/// <summary>
		/// This is true whenever the object is active, whereas Unity's isVisible depends on whether
		/// a camera sees the renderer.
		/// </summary>
		public bool isVisible { get { return gameObject.activeInHierarchy; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		/// <summary>The host's press: the key is held until released, and down in the next frame only.</summary>
		internal static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public enum SystemLanguage { English, Chinese, German, Thai, Indonesian }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Console.WriteLine("error: no scene " + index);
			else
				Engine.nextLevel = index;
		}

		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}

		/// <summary>The OS language from LANG, as a phone gives it.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if (lang.StartsWith("zh")) return SystemLanguage.Chinese;
				if (lang.StartsWith("de")) return SystemLanguage.German;
				if (lang.StartsWith("th")) return SystemLanguage.Thai;
				if (lang.StartsWith("id")) return SystemLanguage.Indonesian;
				return SystemLanguage.English;
			}
		}
	}

	/// <summary>Kept in a file (PLAYERPREFS, else PlayerPrefs.txt in the user's data folder), read
	/// on every get and written on every set.</summary>
	public static class PlayerPrefs
	{
		static string Path
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? System.IO.Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
					"Game", "PlayerPrefs.txt");
			}
		}

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(Path))
				return new Dictionary<string, int>();
			return File.ReadAllLines(Path).Select(line => line.Split('='))
				.ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
			File.WriteAllLines(Path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The stand-in's own loop: the objects, the scene list that the host registers, and
	/// one frame at a time.</summary>
	internal static class Engine
	{
		internal const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static double time;
		internal static int nextLevel = -1;
		internal static bool quit;

		internal sealed class Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			double resumeAt;

			internal bool Step()
			{
				if (!routine.MoveNext())
					return false;
				var wait = routine.Current as WaitForSeconds;
				resumeAt = wait == null ? time + FrameTime : time + wait.seconds;
				return true;
			}

			internal bool Due { get { return time >= resumeAt - 1e-6; } }
		}

		/// <summary>A fresh start: no objects, time 0, and scene 0 loaded at once.</summary>
		internal static void Boot()
		{
			objects.Clear();
			doomed.Clear();
			coroutines.Clear();
			Input.held.Clear();
			time = 0;
			quit = false;
			nextLevel = 0;
			EndFrame();
		}

		internal static void Call(MonoBehaviour script, string method)
		{
			for (var type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
					BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (found != null)
				{
					found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		static bool Alive(MonoBehaviour script)
		{
			return script.gameObject.components.Contains(script) && objects.Contains(script.gameObject);
		}

		static bool Running(MonoBehaviour script)
		{
			return script.enabled && script.gameObject.activeInHierarchy && Alive(script);
		}

		/// <summary>Sends a pointer event to the enabled scripts of an active object with a BoxCollider.</summary>
		internal static void Pointer(GameObject target, string message)
		{
			if (!target.activeInHierarchy || target.GetComponent<BoxCollider>() == null || !objects.Contains(target))
				return;
			foreach (var script in target.components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList())
				Call(script, message);
		}

		internal static void Frame()
		{
			time += FrameTime;
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
				if (!script.started && Running(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in scripts)
				if (script.started && Running(script))
					Call(script, "Update");
			Input.down.Clear();
			foreach (var coroutine in coroutines.ToList())
			{
				if (!Alive(coroutine.owner) || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if (coroutine.Due && !coroutine.Step())
					coroutines.Remove(coroutine);
			}
			EndFrame();
		}

		static void EndFrame()
		{
			Sweep();
			if (nextLevel < 0)
				return;
			int level = nextLevel;
			nextLevel = -1;
			// Removed objects get no OnDestroy call, unlike in Unity.
			foreach (var gone in objects.Where(o => !Kept(o)).ToList())
				objects.Remove(gone);
			Application.loadedLevel = level;
			Console.WriteLine("scene " + level + ": " + scenes[level].Key);
			scenes[level].Value();
			Sweep();
		}

		static bool Kept(GameObject obj)
		{
			return obj.kept || (obj.transform.parent != null && Kept(obj.transform.parent.gameObject));
		}

		static bool Within(Transform transform, GameObject root)
		{
			return transform != null && (transform.gameObject == root || Within(transform.parent, root));
		}

		static void Sweep()
		{
			foreach (var obj in doomed.ToList())
			{
				var root = obj as GameObject;
				if (root != null)
					objects.RemoveAll(o => Within(o.transform, root));
				else
					((Component)obj).gameObject.components.Remove((Component)obj);
			}
			doomed.Clear();
		}
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string appId) { Console.WriteLine("analytics: started"); }

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("analytics: " + customEventName);
		}
	}
}
