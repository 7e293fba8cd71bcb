// Stand-in for the Unity engine's host: the current scene, the frame loop, coroutines, messages,
// clicks and the physics events that it delivers to the scripts in src/. Tests and the example
// drive it as the engine would.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds a frame; every frame is also one physics step.</summary>
		public const float step = 0.02f;
		/// <summary>The last address that Application.OpenURL was given.</summary>
		public static string openedURL;
		public static bool quitRequested;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static float time;
		internal static bool clicking, loading;
		internal static GameObject clicked;
		static int frame;
		static bool clickPending;
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> destroying = new List<GameObject>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int after;
		}

		/// <summary>The live objects of the current scene.</summary>
		public static IEnumerable<GameObject> Objects => scene;

		/// <summary>An empty scene at time 0, with no prefs and nothing recorded.</summary>
		public static void Reset()
		{
			scene.Clear();
			started.Clear();
			routines.Clear();
			destroying.Clear();
			time = frame = 0;
			clicking = clickPending = loading = quitRequested = false;
			clicked = null;
			openedURL = null;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Takes an object and its children out of the scene, to be instantiated as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject o in Tree(go)) scene.Remove(o);
			return go;
		}

		/// <summary>The next frame has the mouse pressed on this object (null: on nothing).</summary>
		public static void Click(GameObject target)
		{
			clicked = target;
			clickPending = true;
		}

		/// <summary>OnTriggerEnter on both objects, each given the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b)
		{
			Message(a, "OnTriggerEnter", b.GetComponent<Collider>());
			Message(b, "OnTriggerEnter", a.GetComponent<Collider>());
		}

		/// <summary>OnCollisionEnter on both objects.</summary>
		public static void Collide(GameObject a, GameObject b)
		{
			Message(a, "OnCollisionEnter", new Collision { transform = b.transform });
			Message(b, "OnCollisionEnter", new Collision { transform = a.transform });
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)System.Math.Round(seconds / step); frames > 0; frames--) Frame();
		}

		static void Frame()
		{
			frame++;
			time = frame * step;
			clicking = clickPending;
			clickPending = false;
			foreach (MonoBehaviour b in Behaviours())
				if (started.Add(b))
				{
					Call(b, "Awake");
					Call(b, "Start");
				}
			Each("FixedUpdate");
			foreach (GameObject o in scene.ToArray())
				if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position += body.velocity * step;
			Each("Update");
			Each("LateUpdate");
			foreach (Routine r in routines.ToArray())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frame > r.after && time + 0.0001f >= r.until) Advance(r);
			clicking = false;
			if (loading) destroying.AddRange(scene);
			loading = false;
			foreach (GameObject go in destroying.ToArray())
			{
				go.transform.parent?.children.Remove(go.transform);
				foreach (GameObject o in Tree(go))
				{
					o.destroyed = true;
					o.components.ForEach(c => c.destroyed = true);
					scene.Remove(o);
				}
			}
			destroying.Clear();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (started.Contains(b)) Call(b, method);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject o in scene.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && o.activeInHierarchy && !o.destroyed) yield return b;
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (GameObject o in Tree(child.gameObject)) yield return o;
		}

		/// <summary>Calls the script's method of that name, if it has one; one that returns IEnumerator runs as a coroutine.</summary>
		static void Call(MonoBehaviour b, string name, params object[] args)
		{
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				int count = m.GetParameters().Length;
				if (m.Name != name || count > args.Length) continue;
				object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : args, null);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
				return;
			}
		}

		internal static void Message(GameObject o, string name, object value)
		{
			if (!o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour b) Call(b, name, value);
		}

		/// <summary>Runs the routine up to its first yield; the frame loop resumes it.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Advance(new Routine { owner = owner, body = body });

		static void Advance(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			r.until = time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			r.after = frame;
			routines.Add(r);
		}

		internal static void Destroy(GameObject go) => destroying.Add(go);

		/// <summary>Copies the object with its children and components; references inside it point at the copies.</summary>
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				for (System.Type t = o.GetType(); o is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object target && map.TryGetValue(target, out Object inCopy)) f.SetValue(o, inCopy);
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.rotation = original.transform.rotation;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component component = c.Copy();
					component.gameObject = copy;
					copy.components.Add(component);
					map[c] = component;
				}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = Clone(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform);
				childCopy.transform.localPosition = child.localPosition;
			}
			return copy;
		}
	}
}
