// Stand-in for the Unity 4 engine, not Unity itself: the scene, its objects and components, the
// messages Unity sends them (Awake, Start, Update, SendMessage, Invoke) and a tiny player loop,
// Engine.Frame, that does the host's part. Only what the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, the copy is always made active, even from an inactive original, keeps the
		/// original's name without a (Clone) suffix, ignores the rotation, and only a GameObject
		/// can be copied.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			copy.SetActive(true);
			return copy;
		}

		/// <summary>
		/// Removes the object at once, where Unity defers destruction to the end of the frame, so
		/// here it drops out of tag searches within the same frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parent = null;
				go.Remove();
				return;
			}
			Component c = (Component)obj;
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				Awaken();
		}

		void Awaken()
		{
			foreach (Component c in components.ToArray())
				Awaken(c);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Awaken();
		}

		static void Awaken(Component c)
		{
			if (c.awoken)
				return;
			c.awoken = true;
			c.Call("Awake", null);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		public Component AddComponent(string className)
		{
			return Attach((Component)Activator.CreateInstance(typeof(GameObject).Assembly.GetType("UnityEngine." + className)));
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				Awaken(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				received |= t.gameObject.Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// As in Unity, messages reach the MonoBehaviours of active objects only.
		bool Deliver(string methodName, object value)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour)
						received |= c.Call(methodName, value);
			return received;
		}

		// A copy with its components copied field by field and its children, left inactive.
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.SetActive(false);
			copy.tag = tag;
			copy.transform.position = transform.position;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(clone, f.GetValue(c));
				copy.Attach(clone);
			}
			foreach (Transform child in transform.children)
			{
				GameObject childCopy = child.gameObject.Copy();
				childCopy.transform.parent = copy.transform;
				childCopy.SetActive(child.gameObject.activeSelf);
			}
			return copy;
		}

		internal void Remove()
		{
			Engine.objects.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started, destroyed;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		// Itself and its active descendants.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			foreach (Component c in t.gameObject.components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in t.children)
				if (child.gameObject.activeSelf)
					Collect(child, found);
		}

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessageUpwards(methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			gameObject.SendMessageUpwards(methodName, null, options);
		}

		// Calls the method of that name, public or private, with the value where it takes one.
		internal bool Call(string methodName, object value)
		{
			foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name != methodName || m.GetParameters().Length > 1)
					continue;
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new object[] { value } : null, null);
				return true;
			}
			return false;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}

	// The stand-in's own player loop; not Unity API.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(float time, MonoBehaviour behaviour, string methodName)> invokes = new List<(float, MonoBehaviour, string)>();

		// Advances the time, runs the Invokes that fall due in order, then Start and Update.
		public static void Frame(float deltaTime)
		{
			Time.time += deltaTime;
			while (true)
			{
				int next = -1;
				for (int i = 0; i < invokes.Count; i++)
					if (invokes[i].time <= Time.time && (next < 0 || invokes[i].time < invokes[next].time))
						next = i;
				if (next < 0)
					break;
				var due = invokes[next];
				invokes.RemoveAt(next);
				if (!due.behaviour.destroyed)
					due.behaviour.Call(due.methodName, null);
			}
			foreach (MonoBehaviour b in Running())
				if (!b.started)
				{
					b.started = true;
					b.Call("Start", null);
				}
			foreach (MonoBehaviour b in Running())
				if (b.started)
					b.Call("Update", null);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && !b.destroyed && go.activeInHierarchy)
						yield return b;
				}
		}

		// Empties the scene, the pending Invokes, the Messenger's listeners and PlayerPrefs; time 0.
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			Messenger.eventTable.Clear();
			PlayerPrefs.values.Clear();
			Time.time = 0;
		}
	}
}
