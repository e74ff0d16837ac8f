// A plain stand-in for the Unity 4 engine, not the engine: its frame loop, which the host calls
// once a frame, and the engine's services that the scripts call. The GUI, the audio and the
// renderer record what they would show for the host to print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Not an engine type: what the host calls and reads.</summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The clips played, by name, until the host clears them.</summary>
		public static readonly List<string> sounds = new List<string>();
		internal const double Eps = 1e-3;
		internal static double time;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double at)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The scene's objects that get calls: neither prefabs nor destroyed.</summary>
		public static List<GameObject> Live()
		{
			return objects.FindAll(go => go.alive);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			CallAll("Update");
			foreach (var coroutine in coroutines.ToArray())
				if (coroutine.at <= time + Eps)
				{
					coroutines.Remove(coroutine);
					if (coroutine.owner.gameObject.alive)
						Resume(coroutine.owner, coroutine.routine);
				}
			foreach (GameObject go in Live())
				if (go.rigidbody != null)
					go.transform.position += go.rigidbody.velocity * deltaTime;
			Collide();
			// A frame with input has the engine's event pass before the pass that is drawn.
			if (Input.mouseDown || Input.inputString != "")
			{
				Event.current.type = Input.mouseDown ? EventType.MouseDown : EventType.KeyDown;
				CallAll("OnGUI");
				Input.mouseDown = false;
				Input.inputString = "";
			}
			Event.current.type = EventType.Repaint;
			GUI.drawn.Clear();
			CallAll("OnGUI");
			objects.RemoveAll(go => go.dead);
			if (Application.loading != null)
			{
				string level = Application.loading;
				Application.loading = null;
				objects.Clear();
				coroutines.Clear();
				touching.Clear();
				Application.levels[level]();
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (component is MonoBehaviour script && go.alive)
						yield return script;
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour script in Scripts())
				if (script.started)
					script.Call(method);
		}

		/// <summary>OnTriggerEnter goes to both objects when two boxes, one a trigger at least, begin to overlap.</summary>
		static void Collide()
		{
			List<Collider> colliders = Live().Select(go => go.GetComponent<Collider>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
					if ((a.isTrigger || b.isTrigger) && Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)).ToList())
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;
		}

		static void Enter(Collider to, Collider other)
		{
			foreach (Component component in to.gameObject.components.ToArray())
				if (component is MonoBehaviour script && to.gameObject.alive && other.gameObject.alive)
					script.Call("OnTriggerEnter", other);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>The host sets what the user does; a press and typed characters last one frame.</summary>
	public static class Input
	{
		/// <summary>Pixels, y up from the bottom.</summary>
		public static Vector3 mousePosition;
		/// <summary>The characters typed this frame, '\b' a backspace.</summary>
		public static string inputString = "";
		public static bool mouseDown;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static bool showCursor = true;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Material skybox;
	}

	public static class Application
	{
		/// <summary>The scenes' builders, registered by the host.</summary>
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string loading;

		/// <summary>At the end of the frame every scene object goes and the scene of that name is built.</summary>
		public static void LoadLevel(string name)
		{
			loading = name;
		}
	}

	public static class Resources
	{
		/// <summary>An asset named by the path when a file Resources/&lt;path&gt;.* lies beside the program; else null.</summary>
		public static Object Load(string path, Type type)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	/// <summary>Kept in a plain file beside the program.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get { return values ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>(); }
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return Values.TryGetValue(key, out string value) ? int.Parse(value) : 0; }
		public static string GetString(string key) { return Values.TryGetValue(key, out string value) ? value : ""; }
		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Values)); }
	}

	public enum EventType { MouseDown, KeyDown, Repaint }

	/// <summary>The GUI pass that OnGUI runs for.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type;
	}

	/// <summary>Immediate mode: what the frame draws is recorded for the host to print.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			if (image != null)
				drawn.Add("texture " + image.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("label \"" + text + "\"");
		}

		/// <summary>True on the frame of a left press inside it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button " + position);
			return Input.mouseDown && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			foreach (char typed in Input.inputString)
				text = typed == '\b' ? text.Substring(0, Math.Max(0, text.Length - 1)) : text + typed;
			drawn.Add("field \"" + text + "\"");
			return text;
		}
	}
}
