// Stand-in for the Unity engine, the host, which is not rebuilt: only the members that the scripts
// call, and Engine, a frame loop that the example or a test drives. What Unity would do is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<(float at, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static List<(float at, GameObject target)> destroys = new List<(float, GameObject)>();
		internal static float now;
		// The key pressed for the next frame.
		public static KeyCode? key;
		public static List<string> log = new List<string>();

		public static void NewScene()
		{
			scene.Clear();
			invokes.Clear();
			destroys.Clear();
			log.Clear();
		}

		// A GameObject outside the scene, as a prefab is: it runs nothing until copied.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			return prefab;
		}

		// One frame: bodies move, Start once, Update, due Invokes, then Destroys.
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (GameObject go in scene.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					// Bodies here only move by their velocity each frame, with no gravity or
					// collisions, unlike Unity, where a Rigidbody falls under gravity by default.
					if (c is Rigidbody body && go.activeSelf)
						body.transform.position += body.velocity * Time.deltaTime;
					if (c is MonoBehaviour b && b.enabled && go.activeSelf)
					{
						if (!b.started)
						{
							b.started = true;
							b.Call("Start");
						}
						b.Call("Update");
					}
				}
			}
			foreach (var i in invokes.Where(i => i.at <= now).ToList())
			{
				invokes.Remove(i);
				if (scene.Contains(i.target.gameObject))
					i.target.Call(i.method);
			}
			foreach (var d in destroys.Where(d => d.at <= now).ToList())
			{
				destroys.Remove(d);
				// Removal here calls no OnDisable or OnDestroy, unlike Unity, which calls both on
				// the destroyed object's scripts.
				scene.Remove(d.target);
			}
			key = null;
		}

		public static void Print(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and only its own components, memberwise and
			// without child objects, unlike Unity, which also accepts a component and clones
			// children.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in source.components)
				copy.Attach(c.Copy());
			return copy;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			// The cast means only GameObjects can be destroyed here, while Unity's Destroy also
			// takes a component.
			Engine.destroys.Add((Engine.now + t, (GameObject)obj));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		internal bool live => activeSelf && Engine.scene.Contains(this);

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (live && c is Behaviour b)
				b.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!Engine.scene.Contains(this))
				return;
			foreach (Behaviour b in components.OfType<Behaviour>().ToList())
			{
				if (value)
					b.Wake();
				else if (b.enabled)
					b.Call("OnDisable");
			}
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList())
				c.Call(methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awake = c.started = false;
			return c;
		}

		// Calls a message such as Start, private too, when this class has it.
		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (gameObject.live)
					Call(value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
			}
			if (enabled)
				Call("OnEnable");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Engine.now + time, this, methodName));
		}

		// No script starts a coroutine, so there is none to stop.
		public void StopCoroutine(IEnumerator routine)
		{
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => rotation * Vector3.forward;

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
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

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized => sqrMagnitude > 0f ? this * (1f / (float)Math.Sqrt(sqrMagnitude)) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// Turns +z to forward, with y up.
		public static Quaternion LookRotation(Vector3 forward)
		{
			float yaw = (float)Math.Atan2(forward.x, forward.z);
			float pitch = (float)Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0f) };
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion { q = N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f)) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// One 0.02 s physics step at mass 1.
		public void AddForce(Vector3 force)
		{
			// The velocity changes at once here, while Unity applies a force during the next
			// physics step.
			velocity += force * 0.02f;
		}
	}

	public class CharacterController : Component
	{
		public void Move(Vector3 motion)
		{
			// Moves by the full motion with no collision or slope check, unlike Unity's
			// CharacterController.
			transform.position += motion;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Engine.Print("PlayOneShot " + clip.name);
		}
	}

	public class Animator : Behaviour { }
	public class Collider : Component { }
	public class Collision { }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Settable fixed sizes here; in Unity Screen.width and height are read-only and give the
		/// current screen.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message.ToString());
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory for the process only and never cleared by NewScene, unlike Unity, which
		/// saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public enum KeyCode { Return, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public enum RuntimePlatform { Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel(int index) => Engine.Print("LoadLevel " + index);
		public static void LoadLevel(string name) => Engine.Print("LoadLevel " + name);
		public static void Quit() => Engine.Print("Quit");
		public static void OpenURL(string url) => Engine.Print("OpenURL " + url);
		public static void CaptureScreenshot(string filename, int superSize) => Engine.Print("CaptureScreenshot " + filename + " x" + superSize);
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Button : MonoBehaviour { }
}
