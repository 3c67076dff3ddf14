// A stand-in for the Unity engine, not the engine itself: it holds only what the scripts call and
// what a host (example/Program.cs, the tests) needs to drive them frame by frame.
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
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		internal Vector3 Rotate(Vector3 v)
		{
			const float radians = MathF.PI / 180;
			var rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(eulerAngles.y * radians, eulerAngles.x * radians, eulerAngles.z * radians);
			var r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), rotation);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public class GameObject
	{
		public string name, tag;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A method that no component defines is skipped silently here, whereas Unity's default
		/// SendMessage logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components)
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length > 0 ? new[] { value } : null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public void Translate(Vector3 translation) => position += rotation.Rotate(translation);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
	}

	public class MonoBehaviour : Component
	{
		List<(string name, IEnumerator routine, float due)> coroutines = new List<(string, IEnumerator, float)>();

		public void StartCoroutine(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Resume(methodName, (IEnumerator)method.Invoke(this, null));
		}

		public void StopCoroutine(string methodName) => coroutines.RemoveAll(c => c.name == methodName);

		/// <summary>
		/// This stub accepts only WaitForSeconds as a yielded value. Anything else, such as null,
		/// throws on the cast, while Unity accepts it.
		/// </summary>
		void Resume(string name, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add((name, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
			}
		}

		public void RunCoroutines()
		{
			var due = coroutines.FindAll(c => c.due <= Time.time);
			coroutines.RemoveAll(c => c.due <= Time.time);
			due.ForEach(c => Resume(c.name, c.routine));
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class Collider2D : Component { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
	}

	public static class Time
	{
		/// <summary>
		/// Here deltaTime is a fixed, writable 0.02, whereas in Unity it is read-only and measured
		/// each frame.
		/// </summary>
		public static float time, deltaTime = 0.02f;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// This Quit only raises quitting at once and does not end the program, unlike Unity.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}
}
