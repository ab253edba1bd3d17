// Stand-in for the Unity engine, which can't be had here: what the scripts and the start call, played a frame
// at a time by Engine.Frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new();
		public static string scene;
		internal static readonly List<Object> pending = new();
		internal static readonly List<Coroutine> coroutines = new();
		internal static int frames;
		internal static float clock;

		public static void Frame(float deltaTime)
		{
			foreach (var gone in pending)
			{
				gone.destroyed = true;
				objects.Remove(gone as GameObject);
			}
			pending.Clear();
			frames++;
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			foreach (var script in objects.ToArray().SelectMany(o => o.components.ToArray()))
			{
				if (!script.started)
				{
					script.started = true;
					script.Call("Awake");
					script.Call("Start");
				}
				script.Call("Update");
			}
			foreach (var coroutine in coroutines.ToArray())
			{
				if (!coroutine.owner.gameObject || coroutine.wake <= clock && !coroutine.Step()) coroutines.Remove(coroutine);
			}
		}
	}

	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static void Destroy(Object obj) => Engine.pending.Add(obj);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Only the name, tag, position and rotation are copied here, whereas Unity's
			// Instantiate also clones the original's components and children.
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform = new();
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no component handles is silently ignored here, whereas Unity's
			// SendMessage by default logs an error when it finds no receiver.
			foreach (var component in components.ToArray()) component.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool started;

		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// A tag that is not defined simply compares unequal in this stub, unlike Unity, which
		/// reports an error.
		/// </summary>
		public bool CompareTag(string tag) => gameObject.tag == tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => System.Console.WriteLine(message);

		public void StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step()) Engine.coroutines.Add(coroutine);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wake;

		internal bool Step()
		{
			if (!routine.MoveNext()) return false;
			wake = Engine.clock + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Collider : Component { }

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public record struct Vector3(float x, float y, float z)
	{
		public override string ToString() => System.FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public record struct Quaternion(float x, float y, float z, float w);

	public class GUIStyle { }

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new();
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;
		public static float GetFloat(string key) => prefs.GetValueOrDefault(key) is float value ? value : 0;
		public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.scene = sceneName;
			Engine.pending.AddRange(Engine.objects);
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, int> pressed = new();
		public static void SetButtonDown(string name) => pressed[name] = UnityEngine.Engine.frames;

		public static bool GetButtonDown(string name) => pressed.TryGetValue(name, out var frame) && frame == UnityEngine.Engine.frames - 1;
	}
}
