// Stand-in for the Unity engine, which can't run here: only the members that src/ and the example
// call, and the engine's part of running the scripts (scene load, OnEnable, Start, Update, Invoke,
// coroutines), one fixed frame at a time. What the player would see or hear is written to the console.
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
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { at = Engine.time + time, target = this, method = methodName });
		}

		public static void print(object message)
		{
			Console.WriteLine("[print] " + message);
		}

		// Calls a message such as Start or OnEnable, private or public, where the script has it.
		internal object Send(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A RectTransform takes the place of the Transform, as in Unity; add it before parenting.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is Transform t)
				transform = t;
			else
				components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			if (transform is T t)
				return t;
			foreach (Component c in components) {
				if (c is T found)
					return found;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Engine.loaded && !was && activeInHierarchy)
				Engine.Enable(this);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Send(methodName, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform p)
		{
			parent = p;
			p.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Transform
	{
		// Where this stand-in keeps the UI object's alpha, which LeanTween.alpha tweens.
		public float alpha = 1f;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Keeps the values as "Key=Value" lines in the file at path, written on every change, so a saved
	/// game lasts from one run to the next. An unset key reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path
		{
			get { return file; }
			set {
				file = value;
				values.Clear();
				if (File.Exists(value)) {
					foreach (string line in File.ReadAllLines(value)) {
						string[] pair = line.Split('=');
						if (pair.Length == 2)
							values[pair[0].Trim()] = int.Parse(pair[1]);
					}
				}
			}
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Console.WriteLine("[load level] " + name);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[open url] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's player loop, which the example and the tests drive: Load enables the scene's
	/// active behaviours, Run steps whole frames of a fixed 0.02 seconds.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		public static bool quit;
		internal static bool loaded;
		internal static float time;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();

		internal class Call { public float at; public MonoBehaviour target; public string method; }
		internal class Routine { public float at; public MonoBehaviour owner; public IEnumerator body; }

		public static void Reset()
		{
			loaded = quit = false;
			time = 0f;
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			LeanTween.reset();
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
		}

		public static void Load()
		{
			loaded = true;
			foreach (GameObject obj in objects.ToList()) {
				if (obj.transform.parent == null && obj.activeSelf)
					Enable(obj);
			}
		}

		internal static void Enable(GameObject obj)
		{
			foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToList()) {
				if (b.enabled)
					b.Send("OnEnable");
			}
			foreach (Transform child in obj.transform.children.ToList()) {
				if (child.gameObject.activeSelf)
					Enable(child.gameObject);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / step); i++)
				Frame();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Frame()
		{
			float dt = step * Time.timeScale;
			foreach (MonoBehaviour b in Live()) {
				if (!b.started) {
					b.started = true;
					if (b.Send("Start") is IEnumerator body)
						Resume(new Routine { owner = b, body = body });
				}
			}
			foreach (MonoBehaviour b in Live())
				b.Send("Update");
			time += dt;
			foreach (Routine r in routines.ToList()) {
				if (r.owner.gameObject.activeInHierarchy && time >= r.at) {
					routines.Remove(r);
					Resume(r);
				}
			}
			foreach (Call c in invokes.ToList()) {
				if (time >= c.at) {
					invokes.Remove(c);
					c.target.Send(c.method);
				}
			}
			LeanTween.update(dt);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds holds it that long, anything else a frame.
		// The wait is cut by a hair so that summed float frame times don't hold it one frame too many.
		static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = time + (wait == null ? 0f : wait.seconds - 0.0001f);
			routines.Add(r);
		}
	}
}
