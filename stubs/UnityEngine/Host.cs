// The stand-in's own host loop, in place of the Unity engine's player loop: Frame runs one frame as Unity
// orders it (OnEnable, Start, FixedUpdate, Update, coroutines, end of frame, Invoke, Destroy), and Reset
// clears all state for the next test. Messages reach the scripts' own methods by name, as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Object> toDestroy = new List<Object>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int frame;
			public float resumeAt;
			public bool done;
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float due;
		}

		/// <summary>Runs one frame of the given real seconds.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			foreach (AsyncOperation load in loads.ToList())
				load.Advance();
			// OnEnable runs here, at the start of the next Frame after a script becomes active,
			// and no OnDisable is ever sent; Unity calls OnEnable at once on creation or
			// activation, right after Awake, and calls OnDisable when the script turns off.
			foreach (MonoBehaviour script in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				bool runs = Runs(script);
				if (runs && !script.wasEnabled)
					Call(script, "OnEnable");
				script.wasEnabled = runs;
			}
			List<MonoBehaviour> scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => Runs(s) && !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			// FixedUpdate runs exactly once a frame, whatever the frame length; Unity runs it as
			// many times as fixed steps fit in the elapsed time, which can be none or several in
			// one frame.
			if (Time.timeScale > 0)
				foreach (MonoBehaviour script in scripts.Where(s => Runs(s) && s.started))
					Call(script, "FixedUpdate");
			foreach (MonoBehaviour script in scripts.Where(s => Runs(s) && s.started))
				Call(script, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < frame && !(routine.body.Current is WaitForEndOfFrame) && Time.time >= routine.resumeAt)
					Step(routine);
			foreach (Routine routine in routines.Where(r => r.body.Current is WaitForEndOfFrame).ToList())
				Step(routine);
			foreach (Invocation invocation in invocations.Where(i => Time.time >= i.due).ToList())
			{
				invocations.Remove(invocation);
				if (Alive(invocation.owner))
					Call(invocation.owner, invocation.methodName);
			}
			foreach (Object obj in toDestroy.ToList())
				Remove(obj);
			toDestroy.Clear();
			routines.RemoveAll(r => r.done);
		}

		/// <summary>Clears the scene, saved values, time, input and the other host state.</summary>
		public static void Reset()
		{
			objects.Clear();
			loads.Clear();
			routines.Clear();
			invocations.Clear();
			toDestroy.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			Input.Reset();
			Application.Reset();
			Resources.placeholders.Clear();
			SceneManager.LoadScene("");
			Social.Active = null;
			AudioListener.volume = 1;
			Random.InitState(0);
		}

		static bool Alive(MonoBehaviour script)
		{
			return script && !script.pendingDestroy && !script.gameObject.pendingDestroy && script.gameObject.activeInHierarchy;
		}

		static bool Runs(MonoBehaviour script) { return Alive(script) && script.enabled; }

		internal static void Awake(MonoBehaviour script)
		{
			if (!script.awoken && script.gameObject.activeInHierarchy)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
		}

		internal static MethodInfo Method(object target, string methodName, int parameters)
		{
			return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameters);
		}

		internal static bool Call(MonoBehaviour script, string methodName, object value = null, bool withValue = false)
		{
			MethodInfo method = (withValue ? Method(script, methodName, 1) : null) ?? Method(script, methodName, 0);
			if (method == null)
				return false;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				// The script's exception leaves Frame, SendMessage or the constructor and skips
				// the rest of the frame; Unity logs such an exception and goes on with the other
				// scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			Routine routine = new Routine { owner = owner, body = body, name = name };
			routines.Add(routine);
			Step(routine);
			return new Coroutine();
		}

		static void Step(Routine routine)
		{
			if (routine.done || !Alive(routine.owner) || !routine.body.MoveNext())
			{
				routine.done = true;
				return;
			}
			routine.frame = frame;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Routine routine in routines.Where(r => r.owner == owner && r.name == name))
				routine.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invocations.Add(new Invocation { owner = owner, methodName = methodName, due = Time.time + time });
		}

		internal static void Destroy(Object obj)
		{
			if (obj)
			{
				obj.pendingDestroy = true;
				toDestroy.Add(obj);
			}
		}

		/// <summary>
		/// Removal only sets flags and unlinks the object, so no OnDestroy is sent, unlike Unity,
		/// which calls OnDestroy on the scripts it destroys.
		/// </summary>
		internal static void Remove(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToList())
					Remove(child.gameObject);
				gameObject.transform.parent = null;
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
			obj.destroyed = true;
		}

		/// <summary>Copies a GameObject with its components and children, as Instantiate does with a prefab.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component))
				CopyFields(pair.Key, pair.Value, copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name, original.transform is RectTransform, parent != null && original.activeSelf);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				copies[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			copy.transform.parent = parent;
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static void CopyFields(Object original, Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = original.GetType(); type != typeof(Component); type = type.BaseType)
			{
				if (type == typeof(MonoBehaviour))
					continue;
				bool own = type.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((field.IsPublic || own) && field.Name != "children" && field.Name != "parentTransform")
						field.SetValue(copy, CopyValue(field.GetValue(original), copies));
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue(obj, out Object copy))
				return copy;
			if (value is Material material)
				return new Material(material);
			if (value is IList list)
			{
				IList copied = value is Array array ? Array.CreateInstance(array.GetType().GetElementType(), array.Length) : (IList)Activator.CreateInstance(value.GetType());
				for (int i = 0; i < list.Count; i++)
				{
					if (value is Array)
						copied[i] = CopyValue(list[i], copies);
					else
						copied.Add(CopyValue(list[i], copies));
				}
				return copied;
			}
			return value;
		}
	}
}
