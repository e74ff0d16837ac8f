// A plain stand-in for the Unity 4 engine, not the engine: the objects, components and assets that
// the scripts and the start use, with only the members that they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the whole hierarchy with each component's field values; a field that points into
		/// the cloned hierarchy points at the clone's counterpart.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<Object, Object>();
			GameObject clone = Copy((GameObject)original, null, copies);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (GameObject copy in copies.Values.OfType<GameObject>())
				foreach (Component component in copy.components.Where(c => !(c is Transform)))
					for (Type type = component.GetType(); type != null; type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object counterpart))
								field.SetValue(component, counterpart);
			return clone;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (GameObject child in Engine.objects.FindAll(go => go.transform.parent == source.transform))
				Copy(child, copy.transform, copies);
			return copy;
		}

		/// <summary>
		/// The object, with its children, gets no more calls once t seconds have passed and goes at
		/// the end of that frame; called again, the earliest time stands.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			GameObject gameObject = (GameObject)obj;
			gameObject.destroyAt = Math.Min(gameObject.destroyAt, Engine.time + t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		/// <summary>A prefab kept by the host: no calls and no collisions, only its clones get them.</summary>
		public bool asset;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal double destroyAt = double.MaxValue;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		internal bool dead
		{
			get { return destroyAt <= Engine.time + Engine.Eps || transform.parent != null && transform.parent.gameObject.dead; }
		}

		internal bool alive
		{
			get
			{
				Transform root = transform;
				while (root.parent != null)
					root = root.parent;
				return !dead && !root.gameObject.asset;
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	/// <summary>Positions add up along the parents; rotation is kept as Euler angles and moves nothing.</summary>
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		Vector3 euler;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { eulerAngles = euler }; }
			set { euler = value.eulerAngles; }
		}

		public Quaternion localRotation { get { return rotation; } }

		public void Translate(Vector3 translation)
		{
			localPosition += translation;
		}

		public void Rotate(Vector3 eulerAngles)
		{
			euler += eulerAngles;
			euler = new Vector3((euler.x % 360 + 360) % 360, (euler.y % 360 + 360) % 360, (euler.z % 360 + 360) % 360);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Runs to the first yield at once; the engine's frame loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}

		internal void Call(string method, params object[] arguments)
		{
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(this, arguments);
		}
	}

	/// <summary>Looks along +z with a 60° vertical field of view.</summary>
	public class Camera : Component
	{
		static float PixelSize { get { return (float)Math.Tan(Math.PI / 6) / (Screen.height / 2f); } }

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			return new Ray(transform.position, new Vector3((pixel.x - Screen.width / 2f) * PixelSize, (pixel.y - Screen.height / 2f) * PixelSize, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 d = point - transform.position;
			return new Vector3(Screen.width / 2f + d.x / d.z / PixelSize, Screen.height / 2f + d.y / d.z / PixelSize, d.z);
		}
	}

	/// <summary>Mass 1, no gravity; the frame loop moves it by its velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity += force * 0.02f;
		}
	}

	/// <summary>An axis-aligned box centred on its object.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	/// <summary>The audio's plain stand-in: a sound is recorded by its clip's name for the host to print.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Engine.sounds.Add(clip.name);
		}
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class Material : Object { }
}
