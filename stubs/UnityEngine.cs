// Stand-in for the Unity engine: only the members the scripts call, and Engine.Frame, the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => new();
		public Vector3 normalized => this * (1 / MathF.Max(Distance(this, zero), 1e-5f));
		public static float Distance(Vector3 a, Vector3 b) => new System.Numerics.Vector3(a.x - b.x, a.y - b.y, a.z - b.z).Length();
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => a - b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion { public static Quaternion identity; }
	public record struct Color(float r, float g, float b);
	public record struct Ray(Vector3 origin);
	public struct Material { public Color color; }

	public static class Mathf {
		public const float PI = MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	}

	public static class Random {
		static System.Random random = new();
		public static float value => (float) random.NextDouble();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + value * (max - min);
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static string key;
		public static bool GetKeyDown(string name) => key == name;
	}

	public static class Time { public static float timeScale = 1; }
	public static class GL { public static bool wireframe; }

	public static class Application {
		public static Dictionary<string, Action> levels = new();
		public static void LoadLevel(string name) {
			GameObject.all.Clear();
			levels[name]();
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object and its children at once, while Unity waits until the end of the
		/// frame.
		/// </summary>
		public static void Destroy(GameObject obj) {
			GameObject.all.Remove(obj);
			foreach(Transform child in obj.transform.children) Destroy(child.gameObject);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject) original.MemberwiseClone();
			copy.components = original.components.Select(part => (Component) part.MemberwiseClone()).ToList();
			foreach(Component part in copy.components) part.gameObject = copy;
			copy.transform.position = position;
			GameObject.all.Add(copy);
			foreach(Transform child in original.transform.children) Instantiate(child.gameObject, position, rotation).transform.parent = copy.transform;
			copy.Send("Awake");
			return copy;
		}
	}

	public class GameObject : Object {
		// The live objects, children included.
		public static List<GameObject> all = new();
		internal List<Component> components = new();
		public Transform transform => GetComponent<Transform>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name) => all.Find(obj => obj.name == name);
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T part = new T { gameObject = this };
			components.Add(part);
			typeof(T).GetMethod("Awake")?.Invoke(part, null);
			return part;
		}

		public void Send(string message, params object[] args) {
			// Only public methods are found here, while Unity also calls private message methods.
			foreach(Component part in components) if(all.Contains(this)) part.GetType().GetMethod(message)?.Invoke(part, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Renderer renderer => gameObject.GetComponent<Renderer>();
	}

	public class MonoBehaviour : Component {}
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Renderer : Component { public Material material; }
	public class Collider : Component { public bool isTrigger; }
	public class Collision { public GameObject gameObject; }

	public class Transform : Component {
		public Transform parent;
		Vector3 local;
		/// <summary>
		/// A parented transform reports its parent's position and ignores its own offset, unlike
		/// Unity, which combines them.
		/// </summary>
		public Vector3 position { get => parent?.position ?? local; set => local = value; }
		public Vector3 eulerAngles;
		public Vector3 right => new Vector3(MathF.Cos(eulerAngles.z * Mathf.PI / 180), MathF.Sin(eulerAngles.z * Mathf.PI / 180), 0);
		public Transform root => parent?.root ?? this;
		public List<Transform> children => GameObject.all.Select(obj => obj.transform).Where(child => child.parent == this).ToList();
		public Transform Find(string name) => children.Find(child => child.gameObject.name == name);
	}

	public class Camera : Component {
		public bool wireframe;
		public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();
		/// <summary>
		/// Adds the point to the camera position instead of projecting through the camera as Unity
		/// does.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position + point);
	}

	public static class Engine {
		public static void Frame() {
			List<GameObject> live = GameObject.all.ToList();
			foreach(GameObject obj in live) obj.Send("Update");
			if(Time.timeScale != 0) {
				foreach(GameObject obj in live) obj.Send("FixedUpdate");
				foreach(GameObject obj in live) if(obj.GetComponent<Rigidbody>() is Rigidbody body) obj.transform.position += body.velocity * 0.02f * Time.timeScale;
				// Colliders are spheres one unit across.
				Collider[] colliders = live.SelectMany(obj => obj.components.OfType<Collider>()).ToArray();
				foreach(Collider a in colliders) foreach(Collider b in colliders) {
					GameObject self = a.transform.root.gameObject, other = b.transform.root.gameObject;
					if(self == other || Vector3.Distance(a.transform.position, b.transform.position) >= 1) continue;
					// Fires on every frame of overlap, while Unity sends OnTriggerEnter only when
					// the overlap begins.
					if(a.isTrigger || b.isTrigger) self.Send("OnTriggerEnter", b);
					else self.Send("OnCollisionEnter", new Collision { gameObject = other });
				}
			}
			foreach(GameObject obj in GameObject.all.ToList()) if(obj.GetComponent<Camera>() is Camera camera) {
				obj.Send("OnPreRender");
				camera.wireframe = GL.wireframe;
				obj.Send("OnPostRender");
			}
			Input.key = null;
		}
	}
}
