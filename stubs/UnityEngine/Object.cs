// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): only the members that the scripts, the example and the tests call. Positions
// are world positions; a child keeps its own when its parent moves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		internal bool pendingDestroy;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate((GameObject)original, position, rotation); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static void Destroy(Object obj) { Host.Destroy(obj); }

		public static void DestroyImmediate(Object obj) { Host.Remove(obj); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name, components.Contains(typeof(RectTransform)), true)
		{
			foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				Attach((Component)Activator.CreateInstance(type));
			foreach (MonoBehaviour script in this.components.OfType<MonoBehaviour>().ToList())
				Host.Awake(script);
		}

		internal GameObject(string name, bool rect, bool active)
		{
			this.name = name;
			this.active = active;
			transform = rect ? new RectTransform() : new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy)
				foreach (MonoBehaviour script in GetComponentsInChildren<MonoBehaviour>())
					Host.Awake(script);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		internal IEnumerable<T> GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>()));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = (T)Attach(new T());
			if (component is MonoBehaviour script)
				Host.Awake(script);
			return component;
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(script, methodName, value, true);
			// When no script has the method, this throws InvalidOperationException; Unity's
			// SendMessage with its default options only logs an error and goes on.
			if (!received)
				throw new InvalidOperationException("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool wasEnabled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) { return Host.StartCoroutine(this, (IEnumerator)Host.Method(this, methodName, 0).Invoke(this, null), methodName); }

		public void StopCoroutine(string methodName) { Host.StopCoroutine(this, methodName); }

		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
	}

	public sealed class Coroutine
	{
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		/// <summary>
		/// worldPositionStays is ignored and the position never changes; Unity, when it is false,
		/// keeps the local position instead, so the world position moves with the new parent.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = parent;
			if (parent != null)
				parent.children.Add(this);
			// Scripts that join an active parent wake up.
			if (gameObject.activeInHierarchy)
				gameObject.SetActive(true);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}
}
