// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour). Unity is the host and is not rebuilt: this holds what the
// game's code calls, with the lifecycle it relies on (Awake/OnEnable on AddComponent; Start,
// Update, Invoke timers, coroutines and LateUpdate from Host.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			obj.OnDestroyed();
		}

		public static void DontDestroyOnLoad(Object target) { }

		internal virtual void OnDestroyed() { destroyed = true; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// Unity compares a destroyed object equal to null.
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfValue = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			activeSelfValue = value;
			foreach (Behaviour b in GetComponentsInChildren<Behaviour>(true))
			{
				if (value && b.gameObject.activeInHierarchy) b.Activate();
				else if (!value && b.awoken && b.enabled) Host.Call(b, "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is Behaviour b)
			{
				Host.Register(b);
				if (activeInHierarchy) b.Activate();
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) where T : class
		{
			if (!includeInactive && !activeSelfValue) return;
			foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in transform.children) child.gameObject.Collect(found, includeInactive);
		}

		internal override void OnDestroyed()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroyed();
			foreach (Component c in components.ToArray()) c.OnDestroyed();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			base.OnDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		internal override void OnDestroyed()
		{
			if (destroyed) return;
			if (this is Behaviour b)
			{
				if (!b.awoken) { base.OnDestroyed(); return; }
				if (b.enabled && gameObject.activeInHierarchy) Host.Call(b, "OnDisable");
				Host.Call(b, "OnDestroy");
			}
			base.OnDestroyed();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentValue;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		internal bool started, awoken;

		// Unity wakes a component when its object is first active, and enables it then.
		internal void Activate()
		{
			if (!awoken) { awoken = true; Host.Call(this, "Awake"); }
			if (enabledValue) Host.Call(this, "OnEnable");
		}

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (value == enabledValue) return;
				enabledValue = value;
				if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal bool isActiveAndEnabled { get { return enabledValue && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time });
		}
	}
}
