// Stand-in for UnityEngine's services and physics (Unity is the host engine and is not rebuilt here): Time, Screen,
// Input, PlayerPrefs (in memory), Resources (blank placeholder prefabs), Application, plain Rigidbody motion with
// trigger colliders, and Engine: the frame loop that Unity's player runs, for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// the touches of this frame, as the host reads them from the screen
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return prefs.ContainsKey(key) ? (int)prefs[key] : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue) { return prefs.ContainsKey(key) ? (string)prefs[key] : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}

	// the game's art is not here: each prefab is a blank placeholder, named as asked, with an Animation
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab = new GameObject(path, false);
			prefab.AddComponent<Animation>();
			return prefab;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	// moves as ForceMode.Force with gravity; no collision response: bodies pass through each other
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 f) { force = force + f; }
		public void AddRelativeForce(Vector3 f) { force = force + transform.rotation * f; }

		internal void Step(float dt)
		{
			Vector3 f = force, from = position;
			force = Vector3.zero;
			if(isKinematic)
			{
				velocity = Vector3.zero;
				return;
			}
			velocity = velocity + (f * (1 / mass) + Physics.gravity) * dt;
			position = from + velocity * dt;
			foreach(GameObject g in GameObject.scene.ToArray())
			{
				Collider c = g.GetComponent<Collider>();
				if(c == null || g == gameObject || !g.activeInHierarchy || c.Contains(from))
					continue;
				for(int i = 1; i <= 4; i++)
					if(c.Contains(from + (position - from) * (i / 4f)))
					{
						g.SendMessage("OnTriggerEnter", GetComponent<Collider>());
						break;
					}
			}
		}
	}

	// every collider is a trigger
	public abstract class Collider : Component
	{
		public Vector3 center;
		internal abstract bool Contains(Vector3 point);
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override bool Contains(Vector3 point)
		{
			Vector3 d = point - transform.position - center;
			return Mathf.Abs(d.x) <= size.x / 2 && Mathf.Abs(d.y) <= size.y / 2 && Mathf.Abs(d.z) <= size.z / 2;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override bool Contains(Vector3 point) { return (point - transform.position - center).magnitude <= radius; }
	}

	public static class Engine
	{
		public const float frameTime = 0.02f;
		internal class Call { public MonoBehaviour target; public string method; public float time; }
		internal static List<Call> invokes = new List<Call>();
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// a new scene on a new device
		public static void Reset(int seed)
		{
			foreach(GameObject g in GameObject.scene.ToArray())
				Object.Destroy(g);
			invokes.Clear();
			HOTween.tweens.Clear();
			PlayerPrefs.prefs.Clear();
			Input.touches = new Touch[0];
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			Random.generator = new System.Random(seed);
			AdMobAndroid.requested = null;
			AdMobAndroid.shown = 0;
		}

		// one frame of 0.02 s: Start, FixedUpdate and physics, Update, due Invokes, LateUpdate, tweens, animations
		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			for(fixedTime += Time.deltaTime; fixedTime > frameTime / 2; fixedTime -= frameTime)
			{
				Tell("FixedUpdate");
				foreach(GameObject g in GameObject.scene.Where(g => g.activeInHierarchy && g.rigidbody != null).ToList())
					g.rigidbody.Step(frameTime);
			}
			Tell("Update");
			foreach(Call c in invokes.Where(c => c.time <= Time.time).OrderBy(c => c.time).ToList())
				if(invokes.Remove(c))
					Send(c.target, c.method);
			Tell("LateUpdate");
			HOTween.Step();
			foreach(GameObject g in GameObject.scene.Where(g => g.animation != null).ToList())
				g.animation.Step();
		}

		public static void ApplicationPause(bool paused) { Tell("OnApplicationPause", paused); }

		static List<MonoBehaviour> Behaviours()
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Tell(string message, object value = null)
		{
			foreach(MonoBehaviour b in Behaviours())
				Send(b, message, value);
		}

		// a message to a script, as Unity sends it: by name, public or not
		internal static void Send(Component c, string message, object value = null)
		{
			if(!(c is MonoBehaviour) || c.gameObject.destroyed)
				return;
			string key = c.GetType() + "." + message;
			if(!methods.ContainsKey(key))
				methods[key] = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			MethodInfo m = methods[key];
			if(m != null)
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
