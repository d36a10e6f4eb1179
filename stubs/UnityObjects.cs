// Stand-in for UnityEngine's objects (Unity is the host engine and is not rebuilt here): Object, GameObject,
// Component, MonoBehaviour, Transform and the components that the game's scripts use, with only the members they call.
// A transform's parent carries its position and rotation to its children, not its scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// Copies only the component types, with default field values and no children, unlike
			// Unity, which clones the whole hierarchy with its values.
			GameObject o = (GameObject)original, clone = new GameObject(o.name + "(Clone)");
			clone.transform.localPosition = o.transform.localPosition;
			clone.transform.localRotation = o.transform.localRotation;
			clone.transform.localScale = o.transform.localScale;
			foreach(Component c in o.components)
				if(!(c is Transform))
					clone.AddComponent(c.GetType());
			return clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Destroys at once and only whole GameObjects, unlike Unity, which waits until the frame
		/// ends and can also destroy single components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject g = obj as GameObject;
			if(g != null && !g.destroyed)
				g.Kill();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) { }

		// a prefab that Resources holds is not in the scene
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if(inScene)
				scene.Add(this);
		}

		internal bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		/// <summary>
		/// Sends neither OnEnable nor OnDisable, unlike Unity, which does on activation changes.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if(activeInHierarchy)
				Engine.Send(c, "OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components)
				if(c is T)
					return (T)c;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach(Component c in components.ToArray())
				Engine.Send(c, methodName, value);
		}

		public static GameObject Find(string name)
		{
			foreach(GameObject g in scene)
				if(g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		internal void Kill()
		{
			foreach(Transform child in transform.children.ToArray())
				child.gameObject.Kill();
			if(activeInHierarchy)
				SendMessage("OnDisable");
			destroyed = true;
			scene.Remove(this);
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, time = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.inverse * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform Find(string name)
		{
			foreach(Transform child in children)
				if(child.gameObject.name == name)
					return child;
			return null;
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public class Camera : Component
	{
		public static Camera mainCamera
		{
			get
			{
				foreach(GameObject g in GameObject.scene)
					if(g.activeInHierarchy && g.GetComponent<Camera>() != null)
						return g.GetComponent<Camera>();
				return null;
			}
		}
	}

	// nothing renders here
	public class Material : Object
	{
		public void SetColor(string propertyName, Color value) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time;
	}

	public class AudioClip : Object { }

	// the host plays no sound
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class AnimationState
	{
		public float speed = 1f, length = 1f;
		internal float time;
		// the animation event at the clip's end: a message to the object's scripts
		public string endMessage;
	}

	// keeps the clip that plays; clips last one second unless the scene says otherwise
	public class Animation : Component
	{
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if(!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play() { Play("default"); }
		public void Play(string animation) { playing = animation; this[animation].time = 0; }
		public void Stop() { playing = null; }

		/// <summary>
		/// A clip neither stops nor loops at its end, so playing keeps its name, unlike Unity,
		/// where a default clip stops; the end message is sent only on the frame its time passes
		/// the length.
		/// </summary>
		internal void Step()
		{
			if(playing == null)
				return;
			AnimationState s = this[playing];
			bool running = s.time < s.length;
			s.time += Time.deltaTime * s.speed;
			if(running && s.time >= s.length && s.endMessage != null)
				gameObject.SendMessage(s.endMessage);
		}
	}
}
