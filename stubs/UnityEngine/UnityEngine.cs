// A plain stand-in for the Unity engine, not the engine: only the members that the scripts in src/ and the start
// in example/ call, each doing its small real work. No physics step, rendering or scene files; example/ runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		// Positions are equal within a small distance, as in the engine.
		public static bool operator == (Vector3 a, Vector3 b){ Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }

		// Turns about z, then x, then y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) => Turn(y, Vector3.up) * Turn(x, new Vector3(1, 0, 0)) * Turn(z, Vector3.forward);

		internal static Quaternion Turn (float degrees, Vector3 axis){
			float half = degrees * MathF.PI / 360f, s = MathF.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 up => rotation * Vector3.up;

		// Moves along the transform's own axes.
		public void Translate (Vector3 translation){ position = position + rotation * translation; }

		public void RotateAround (Vector3 point, Vector3 axis, float angle){
			Quaternion turn = Quaternion.Turn(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Object {
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation){
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		public static void Destroy (GameObject obj, float t){ obj.destroyTime = Time.time + t; }
	}

	public class GameObject : Object {
		// The live objects of the scene: a new or instantiated object joins it.
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		public float destroyTime = float.PositiveInfinity;

		public GameObject (string name){ this.name = name; scene.Add(this); }
		public GameObject gameObject => this;

		public T AddComponent<T> () where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component => (T)components.Find(c => c is T);
		public static GameObject Find (string name) => scene.Find(o => o.name == name);

		// Calls the named method on each component that has one, as the engine calls Start, Update and its events.
		public void SendMessage (string methodName, object value = null){
			foreach (Component component in components.ToArray())
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(component, value == null ? null : new[] { value });
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Collider2D : Component { }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		// With no physics step, a force goes straight into the velocity.
		public void AddForce (Vector2 force){ velocity = velocity + force; }
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs(f);
	}

	public class Random {
		static System.Random source = new System.Random();
		public static float Range (float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class Input {
		// What the start holds: an axis's value, or 1 for a button.
		public static Dictionary<string, float> held = new Dictionary<string, float>();
		public static float GetAxis (string axisName) => held.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetButton (string buttonName) => held.ContainsKey(buttonName);
		// What the start pressed in this frame.
		public static HashSet<string> down = new HashSet<string>();
		public static bool GetButtonDown (string buttonName) => down.Contains(buttonName);
	}

	public static class Application {
		// The level asked for; the start loads it once the frame is over.
		public static string loading;
		public static void LoadLevel (string name){ loading = name; }
	}
}
