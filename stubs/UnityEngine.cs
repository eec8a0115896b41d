// Stand-in for the Unity engine and UnityScript's Array, which no machine here has: only the members that
// the scripts in src/ call, each doing its plain work, and a frame loop that the host drives. No physics,
// no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies the tree with MemberwiseClone, so a component field pointing at another
			// object in it still points at the original's object, where Unity points such
			// references at the copies.
			var clone = Copy(((Component)original).gameObject);
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone.GetComponent(original.GetType());
		}

		static GameObject Copy(GameObject original)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copy.prefab = false;
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			foreach (var c in copy.components)
				c.gameObject = copy;
			copy.transform = (Transform)copy.GetComponent(typeof(Transform));
			copy.transform.children = new List<Transform>();
			if (copy.GetComponent(typeof(Renderer)) is Renderer r)
				r.material = r.material;
			Engine.objects.Add(copy);
			foreach (var child in original.transform.children)
				Copy(child.gameObject).transform.parent = copy.transform;
			foreach (var c in copy.components)
				Engine.Send(c, "Awake");
			return copy;
		}

		/// <summary>
		/// Only a GameObject is accepted: a component fails the cast here, where Unity removes just
		/// that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add(((GameObject)obj, Time.frame + Engine.Frames(t)));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.Scene().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			(obj as GameObject ?? ((Component)obj).gameObject).kept = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void InvokeRepeating(string method, float delay, float rate)
		{
			Engine.invokes.Add(new Engine.Invocation { script = this, method = method, next = Time.frame + Engine.Frames(delay), every = Engine.Frames(rate) });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();
		// A prefab is kept out of the running scene; a kept object outlives LoadLevel.
		public bool prefab, kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component AddComponent(string className)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!prefab)
				Engine.Send(component, "Awake");
			return component;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Scene().FirstOrDefault(g => g.tag == tag);
		}

		/// <summary>
		/// A message that no component has is ignored here, where Unity's default logs an error.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (var c in components.ToList())
				Engine.Send(c, method, value);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			// Keeps localPosition, leaves this child in the old parent's list and throws on null;
			// Unity keeps the world position, unlinks the old parent and accepts null.
			set
			{
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Only adds offsets, ignoring the parent's rotation and scale, unlike Unity.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 force;

		/// <summary>
		/// Only sums into force; unlike Unity's physics, nothing ever moves the body.
		/// </summary>
		public void AddRelativeForce(Vector3 relativeForce)
		{
			force = force + relativeForce;
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		// Like the engine, each renderer holds its own copy of the material that it is given.
		public Material material
		{
			get => ownMaterial;
			set => ownMaterial = value.Copy();
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;

		internal Material Copy()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Texture : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle : Object
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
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

		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		/// <summary>
		/// Prints numbers in full, such as (306, 6, 0), where Unity rounds them to fixed decimals.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public struct Quaternion
	{
		/// <summary>
		/// All four parts are zero here, where Unity's identity has w = 1.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string key) => held.Contains(key);
		public static bool GetKeyDown(string key) => down.Contains(key);
		public static bool GetKeyUp(string key) => up.Contains(key);
		public static float GetAxis(string axis) => axes.GetValueOrDefault(axis);
	}

	public static class Time
	{
		public static int frame, levelFrame;
		/// <summary>
		/// Fixed, so one second is 50 frames; Unity measures each frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad => (frame - levelFrame) * deltaTime;
	}

	public static class PlayerPrefs
	{
		// The file that the host names, one key and value a line; null keeps the values in memory only.
		public static string file;
		public static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
				values = file != null && File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			return values;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetFloat(string key, float value)
		{
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			return float.TryParse(Values().GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int? levelToLoad;
		public static bool quit;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			// Only sets a flag that Runner.Main's loop reads; Unity ends the player.
			quit = true;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		// What OnGUI drew this frame, for the host to show; the button that the host clicks and the text
		// that it types into a field, counted from 0 in drawing order.
		public static List<string> drawn = new List<string>();
		public static string clicked;
		public static Dictionary<int, string> typed = new Dictionary<int, string>();
		static int fields;

		public static void Label(Rect position, string text)
		{
			drawn.Add(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			return text == clicked;
		}

		public static string TextField(Rect position, string text)
		{
			text = typed.GetValueOrDefault(fields, text);
			drawn.Add("field " + fields++ + ": " + text);
			return text;
		}

		internal static void Begin()
		{
			drawn.Clear();
			fields = 0;
		}
	}

	// The frame loop that the host drives, and what it keeps between frames.
	public static class Engine
	{
		public class Invocation
		{
			public MonoBehaviour script;
			public string method;
			public int next, every;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static List<(GameObject gameObject, int frame)> destroys = new List<(GameObject, int)>();
		public static List<Invocation> invokes = new List<Invocation>();
		static Action<int> buildScene;

		public static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

		public static IEnumerable<GameObject> Scene() => objects.Where(g => !g.prefab);

		public static void Send(Component component, string method, object value = null)
		{
			var m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(component, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		// Clears the engine and builds scene 0 with the host's builder of scenes.
		public static void Start(Action<int> builder)
		{
			objects.Clear();
			invokes.Clear();
			Input.held.Clear();
			Input.axes.Clear();
			Time.frame = 0;
			Application.quit = false;
			buildScene = builder;
			Load(0);
		}

		// Runs one frame; true when it ended in a level load.
		public static bool Frame()
		{
			var scripts = Scene().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.started))
			{
				s.started = true;
				Send(s, "Start");
			}
			// Update runs before FixedUpdate, each once a frame; Unity runs FixedUpdate first,
			// zero or more times a frame.
			foreach (var s in scripts)
				Send(s, "Update");
			foreach (var s in scripts)
				Send(s, "FixedUpdate");
			foreach (var i in invokes.Where(i => i.next <= Time.frame).ToList())
			{
				i.next += i.every;
				Send(i.script, i.method);
			}
			GUI.Begin();
			foreach (var s in scripts)
				Send(s, "OnGUI");
			foreach (var d in destroys.Where(d => d.frame <= Time.frame).ToList())
				Remove(d.gameObject);
			destroys.RemoveAll(d => d.frame <= Time.frame);
			Input.down.Clear();
			Input.up.Clear();
			GUI.clicked = null;
			GUI.typed.Clear();
			Time.frame++;
			if (Application.levelToLoad == null)
				return false;
			Load(Application.levelToLoad.Value);
			return true;
		}

		static void Remove(GameObject gameObject)
		{
			objects.Remove(gameObject);
			invokes.RemoveAll(i => i.script.gameObject == gameObject);
			foreach (var child in gameObject.transform.children)
				Remove(child.gameObject);
		}

		static void Load(int level)
		{
			foreach (var g in Scene().Where(g => !g.kept).ToList())
				Remove(g);
			destroys.RemoveAll(d => !objects.Contains(d.gameObject));
			Application.levelToLoad = null;
			Application.loadedLevel = level;
			Time.levelFrame = Time.frame;
			buildScene(level);
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void Push(object value)
		{
			items.Add(value);
		}

		public Array Sort()
		{
			items.Sort();
			return this;
		}

		public Array Reverse()
		{
			items.Reverse();
			return this;
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
