// Stands in for the Unity engine: the members that src/ calls, and Engine, the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static Object Instantiate(GameObject original) {
			var clone = (GameObject) original.MemberwiseClone();
			clone.components = original.components.Select(c => (Component) c.MemberwiseClone()).ToList();
			clone.components.ForEach(c => c.gameObject = clone);
			Engine.scene.Add(clone);
			return clone;
		}
		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it after the current frame's
		/// Update.
		/// </summary>
		public static void Destroy(GameObject obj) => Engine.scene.Remove(obj);
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => gameObject.GetComponent<Camera>();
		public Collider2D collider2D => gameObject.GetComponent<Collider2D>();
	}
	public class MonoBehaviour : Component {
		public bool started;
	}
	public class GameObject : Object {
		public string name, tag;
		public List<Component> components;
		public GameObject(string name, params Component[] components) {
			this.name = name;
			this.components = components.Prepend(new Transform()).ToList();
			this.components.ForEach(c => c.gameObject = this);
		}
		public Transform transform => GetComponent<Transform>();
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);
	}
	public class Transform : Component {
		public Vector3 position;
		public void Translate(float x, float y, float z) => position = new(position.x + x, position.y + y, position.z + z);
	}
	public class Camera : Component {
		public float orthographicSize;
		/// <summary>
		/// With no object tagged MainCamera this throws, unlike Unity, where Camera.main is null.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		public Vector3 ScreenToWorldPoint(Vector3 point) {
			float unit = 2 * orthographicSize / Screen.height;
			var centre = transform.position;
			return new(centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, 0);
		}
	}
	// A box of this size around its object.
	public class Collider2D : Component {
		public Vector2 size;
		public bool OverlapPoint(Vector2 point) {
			var centre = transform.position;
			return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}
	public class SpriteRenderer : Component {
		public Sprite sprite;
	}
	public class Sprite {
		public Bounds bounds;
	}
	public struct Bounds {
		public Vector3 size;
	}
	public static class Screen {
		public static int width = 1080, height = 1920;
	}
	public static class Input {
		public static Touch[] touches = { };
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}
	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}
	public enum TouchPhase { Moved, Ended }
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
	}
	public static class Mathf {
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Min(float a, float b) => Math.Min(a, b);
		// Math.Clamp would throw when min > max.
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}
	// Saved to PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists(file) ? File.ReadLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new();
		public static bool HasKey(string key) => values.ContainsKey(key);
		/// <summary>
		/// A missing key throws here, unlike Unity, which returns 0.
		/// </summary>
		public static int GetInt(string key) => values[key];
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() => File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
	}
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}
	public static class Engine {
		public static List<GameObject> scene = new();
		// An object instantiated during a frame first runs in the next.
		public static void PlayFrame() {
			var scripts = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			scripts.ForEach(script => Call(script, "Update"));
		}
		/// <summary>
		/// Only non-public Start and Update methods are found, so a public one is never called,
		/// unlike Unity, which calls them whatever their access.
		/// </summary>
		static void Call(MonoBehaviour script, string method) => script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
	}
}
