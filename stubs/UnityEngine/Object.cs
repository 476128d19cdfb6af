// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour). Unity is the host and is not rebuilt: this holds what the
// game's code calls, with the lifecycle it relies on (Awake/OnEnable on AddComponent; Start,
// Update, Invoke timers, coroutines, LateUpdate and OnGUI from Host.Frame). Placeholders, prefabs and
// Instantiate are in Prefabs.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceID;

		readonly int instanceID = ++lastInstanceID;
		string nameValue;
		internal bool destroyed;

		/// <summary>A component's name is its GameObject's name, as in Unity.</summary>
		public virtual string name
		{
			get { return nameValue; }
			set { nameValue = value; }
		}

		public int GetInstanceID() { return instanceID; }

		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			obj.OnDestroyed();
		}

		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Copies an object (a GameObject with its children, or a component's GameObject) into the scene; see Prefabs.</summary>
		public static Object Instantiate(Object original) { return Prefabs.Instantiate(original); }

		/// <summary>The first live component of the type on an active object in the scene, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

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
		/// <summary>Every live GameObject in the scene (prefab assets are not in the scene).</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		/// <summary>A prefab asset (from Resources.Load) or its child: never woken, never in the scene.</summary>
		internal readonly bool asset;
		internal bool activeSelfValue = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			if (!asset) scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get { return !asset && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Unity 4's obsolete form of activeInHierarchy.</summary>
		public bool active { get { return activeInHierarchy; } }

		/// <summary>The first active scene object with this name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in scene) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfValue) return;
			bool wasActive = activeInHierarchy;
			activeSelfValue = value;
			if (asset || wasActive == activeInHierarchy) return;
			foreach (Behaviour b in GetComponentsInChildren<Behaviour>(true))
			{
				if (value && b.gameObject.activeInHierarchy) b.Activate();
				else if (!value && b.awoken && b.enabled && b.gameObject.ActiveUpTo(this)) Host.Call(b, "OnDisable");
			}
		}

		// True when this object and its parents below top are all set active.
		bool ActiveUpTo(GameObject top)
		{
			for (GameObject go = this; go != top; go = go.transform.parent.gameObject) if (!go.activeSelfValue) return false;
			return true;
		}

		/// <summary>Unity 4's obsolete call: sets this object and every child below it active or inactive.</summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		/// <summary>Calls the method on every behaviour of this object that has it (none when the object is inactive).</summary>
		public void SendMessage(string methodName)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is Behaviour b && !b.destroyed) Host.Call(b, methodName);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return AddComponent(type, 0); }

		// depth: 0 for a component the game adds, 1 for a placeholder made for one of its fields
		// (whose own fields are filled too), 2 for a placeholder's placeholder (left blank).
		internal Component AddComponent(Type type, int depth)
		{
			Component c = Attach(type);
			if (depth < 2) Prefabs.FillPlaceholders(c, depth);
			Wake(c);
			return c;
		}

		/// <summary>Creates the component on this object without waking it.</summary>
		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Registers a new behaviour with the host and, when the object is active, calls Awake and OnEnable.</summary>
		internal void Wake(Component c)
		{
			if (asset || !(c is Behaviour b)) return;
			Host.Register(b);
			if (activeInHierarchy) b.Activate();
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		internal T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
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
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.OnDestroyed();
			foreach (Component c in components.ToArray()) c.OnDestroyed();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			scene.Remove(this);
			base.OnDestroyed();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		/// <summary>Unity 4's shortcut to the object's Animation component (null when it has none).</summary>
		public Animation animation { get { return GetComponent<Animation>(); } }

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
		[SerializeField] Vector3 localPositionValue;
		[SerializeField] Vector3 localEulerAnglesValue;
		[SerializeField] Vector3 localScaleValue = Vector3.one;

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

		public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }
		public Vector3 localEulerAngles { get { return localEulerAnglesValue; } set { localEulerAnglesValue = value; } }
		public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		internal bool started, awoken;

		// Unity wakes a component when its object is first active, and enables it then.
		internal void Activate()
		{
			if (!awoken) { awoken = true; Host.Call(this, "Awake"); }
			if (enabledValue && !destroyed) Host.Call(this, "OnEnable");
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

		/// <summary>Stops every coroutine this behaviour started (Invoke timers go on).</summary>
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines.ToArray())
			{
				if (c.owner != this) continue;
				c.finished = true;
				Host.coroutines.Remove(c);
			}
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time });
		}
	}
}
