// Stand-in for the Unity engine, which these machines lack: objects, components and the transform
// hierarchy, written from what the scripts in src/ call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

		// A destroyed object reads as null and as false, as in the engine.
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (Dead(a) && Dead(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Casts to GameObject, so unlike Unity, which also clones a component with its object, a
		/// component passed here throws.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object joins the current scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Unlike Unity, which calls Awake on a new script at once in an active object, Awake and
		/// Start wait for the next engine frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Message(this, methodName, value);

		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		// The Unity 4 shortcut: a component's "active" is its object's.
		public bool active { get => gameObject.activeSelf; set => gameObject.SetActive(value); }
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public static void print(object message) => System.Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Adds the parent's position only: unlike Unity, parent rotation and scale are ignored.
		/// </summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>Keeps the world position, as the engine does.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 kept = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			position = kept;
		}
	}
}
