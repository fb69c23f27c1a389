// Stand-in for the Unity engine: objects, components, scripts and transforms, with only the
// members the game's scripts and the example call. No rendering, physics or layout.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>
		/// Destruction here is immediate, and a component is also dropped from its object's list;
		/// Unity delays actual destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g) {
				g.Remove();
			} else if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Keeps the root of the object (or of the component's object) across scene loads.</summary>
		public static void DontDestroyOnLoad(Object o)
		{
			// Any child is walked up to its root here; Unity honours this call only for root
			// objects or their components and warns otherwise.
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			while (g.transform.parent)
				g = g.transform.parent.gameObject;
			g.kept = true;
		}

		/// <summary>
		/// Returns the bare name here; Unity appends the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Activated(this);
		}

		/// <summary>Adding a RectTransform replaces the object's Transform.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			if (c is RectTransform rt) {
				rt.localPosition = transform.localPosition;
				rt.SetParent(transform.parent);
				transform.SetParent(null);
				foreach (Transform child in transform.children.ToArray())
					child.SetParent(rt);
				transform = rt;
				return c;
			}
			components.Add(c);
			if (c is MonoBehaviour m)
				Host.Added(m);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponentInChildren<T>()
		{
			foreach (Component c in GetComponentsInChildren(typeof(T)))
				return (T)(object)c;
			return default(T);
		}

		/// <summary>Components of this object and its children, active objects only.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			if (activeInHierarchy)
				Collect(type, found);
			return found.ToArray();
		}

		void Collect(Type type, List<Component> found)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					child.gameObject.Collect(type, found);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		internal void Remove()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Remove();
			transform.SetParent(null);
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = -1 });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
	}

	/// <summary>Translation only: position is the parent's position plus localPosition.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		internal Vector3 facing = Vector3.forward;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent { get { return parentTransform; } }

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		/// <summary>
		/// Only the parent link changes here, so localPosition is kept and the world position moves
		/// with the new parent; Unity's one-argument SetParent keeps the world position instead.
		/// </summary>
		public void SetParent(Transform p)
		{
			if (parentTransform)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p)
				p.children.Add(this);
		}

		/// <summary>Moves along the object's facing by v.z.</summary>
		public void Translate(Vector3 v)
		{
			localPosition = localPosition + facing * v.z;
		}

		public void LookAt(Vector3 worldPosition)
		{
			facing = (worldPosition - position).normalized;
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			return p - position;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
