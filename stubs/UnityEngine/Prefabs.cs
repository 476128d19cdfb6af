// Stand-in for what Unity's prefabs and serializer give the game's components: blank placeholder
// objects for unset inspector references (as a prefab with blank art would hold them), instances
// of the game's [Serializable] classes in inspector fields, prefab files read by Resources.Load,
// and Object.Instantiate's copy of an object with its children.
//
// A prefab file is Resources/<name>.prefab in the program's folder: one line per component class
// of the root object (a class name, or a full name with its namespace); blank lines and lines
// starting with # are skipped. A line "field = Class" (or "field = Class * n" for an array or list
// field) gives an inspector field of the root's components child objects carrying that class, as
// a prefab wires its own children to the fields of a project component ("GameObject" for bare
// child objects); "field = ClassA + ClassB" gives each child both classes, the field wired to the
// last. A dotted field, "a.b = Class", is the field b of the child object wired to the
// field a by an earlier line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Prefabs
	{
		const BindingFlags declaredFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Assembly stubs = typeof(GameObject).Assembly;

		// The fields Unity serializes: public or [SerializeField], not [NonSerialized], on the class
		// and its bases down to the engine's own base classes.
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(declaredFields))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
			}
		}

		// GameObject, Transform, or a component class that the stand-ins declare (not a project class).
		static bool IsPlaceholderType(Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform)) return true;
			return t.Assembly == stubs && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
				&& t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray && t.GetArrayRank() == 1) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		/// <summary>
		/// Fills the component's null inspector references of stand-in types (not [HideInInspector]) with
		/// blank child objects named after the field; null elements of arrays and lists of such types
		/// likewise. A null array or list of such a type becomes an empty one, as Unity's serializer
		/// gives it. A null field of a [Serializable] class of the game gets a new instance, as Unity's
		/// serializer makes one, whose own fields are filled the same way.
		/// </summary>
		internal static void FillPlaceholders(Component owner, int depth)
		{
			Fill(owner, owner, "", depth, 0);
		}

		static void Fill(object target, Component owner, string prefix, int depth, int nesting)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType()))
			{
				if (f.IsDefined(typeof(HideInInspector), false)) continue;
				Type t = f.FieldType;
				object value = f.GetValue(target);
				if (IsPlaceholderType(t))
				{
					if (ReferenceEquals(value, null)) f.SetValue(target, Placeholder(owner, prefix + f.Name, t, depth));
					continue;
				}
				if (!t.IsValueType && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && ElementType(t) == null && IsSerializable(t))
				{
					// Unity stops at seven levels of nested serialized classes.
					if (nesting >= 7) continue;
					if (value == null) f.SetValue(target, value = New(t));
					Fill(value, owner, prefix + f.Name + ".", depth, nesting + 1);
					continue;
				}
				Type element = ElementType(t);
				if (element == null || !IsPlaceholderType(element)) continue;
				if (value == null)
				{
					f.SetValue(target, t.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(t));
					continue;
				}
				IList list = (IList)value;
				for (int i = 0; i < list.Count; i++)
					if (ReferenceEquals(list[i], null)) list[i] = Placeholder(owner, prefix + f.Name + i, element, depth);
			}
		}

		static object New(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		}

		static object Placeholder(Component owner, string name, Type type, int depth)
		{
			GameObject child = new GameObject(name, owner.gameObject.asset);
			child.transform.parent = owner.transform;
			if (type == typeof(GameObject)) return child;
			if (type == typeof(Transform)) return child.transform;
			return child.AddComponent(type, depth + 1);
		}

		/// <summary>
		/// Gives the first root component that has the named inspector field new child objects (named after
		/// the field) carrying the component class of spec ("Class" or "Class * n" for an array or list).
		/// A dotted field names the field of a component on a child object that an earlier line wired.
		/// </summary>
		internal static void FillChildField(GameObject prefab, string path, string field, string spec)
		{
			string[] names = field.Split('.');
			for (int n = 0; n < names.Length - 1; n++)
			{
				Component wired = null;
				foreach (Component owner in prefab.components)
					foreach (FieldInfo candidate in SerializedFields(owner.GetType()))
						if (wired == null && candidate.Name == names[n]) wired = candidate.GetValue(owner) as Component;
				if (wired == null)
				{
					Debug.LogError("The prefab " + path + " fills the field " + field + ", but no earlier line wires " + names[n] + ".");
					return;
				}
				prefab = wired.gameObject;
			}
			field = names[names.Length - 1];
			string[] parts = spec.Split('*');
			string[] classes = parts[0].Split('+');
			Type[] types = new Type[classes.Length];
			for (int c = 0; c < classes.Length; c++)
			{
				types[c] = classes[c].Trim() == "GameObject" ? typeof(GameObject) : FindComponentType(classes[c].Trim());
				if (types[c] == null)
				{
					Debug.LogError("The prefab " + path + " names the component " + classes[c].Trim() + ", which no loaded assembly holds.");
					return;
				}
			}
			int count = parts.Length > 1 ? int.Parse(parts[1].Trim()) : 1;
			foreach (Component owner in prefab.components)
			{
				FieldInfo f = null;
				foreach (FieldInfo candidate in SerializedFields(owner.GetType())) if (f == null && candidate.Name == field) f = candidate;
				if (f == null) continue;
				Type element = ElementType(f.FieldType);
				if (element == null)
				{
					f.SetValue(owner, Child(prefab, field, types));
					return;
				}
				IList list = f.FieldType.IsArray ? Array.CreateInstance(element, count) : (IList)Activator.CreateInstance(f.FieldType);
				for (int i = 0; i < count; i++)
				{
					object child = Child(prefab, field + i, types);
					if (f.FieldType.IsArray) list[i] = child;
					else list.Add(child);
				}
				f.SetValue(owner, list);
				return;
			}
			Debug.LogError("The prefab " + path + " fills the field " + field + " with " + spec.Trim() + ", which no component of its root can hold.");
		}

		// The child carries each class; the last is what the field is wired to.
		static object Child(GameObject prefab, string name, Type[] types)
		{
			GameObject child = new GameObject(name, true);
			child.transform.parent = prefab.transform;
			object wired = child;
			foreach (Type type in types)
				if (type != typeof(GameObject)) wired = child.AddComponent(type, 0);
			return wired;
		}

		internal static Type FindComponentType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		/// <summary>
		/// Copies a GameObject (or a component's GameObject) with its children into the scene, at the root,
		/// named "name(Clone)". Serialized fields are copied; references to objects inside the copied
		/// tree point at their copies. The copies then wake as AddComponent does. Returns the copy of
		/// what was given.
		/// </summary>
		internal static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("Cannot instantiate a " + original.GetType().Name);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component[]> pairs = new List<Component[]>();
			GameObject copy = CopyTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach (Component[] p in pairs)
			{
				foreach (FieldInfo f in SerializedFields(p[0].GetType()))
					if (IsSerializable(f.FieldType)) f.SetValue(p[1], CopyValue(f.GetValue(p[0]), map, 0));
				if (p[0] is Behaviour from) ((Behaviour)p[1]).enabledValue = from.enabledValue;
			}
			foreach (Component[] p in pairs) p[1].gameObject.Wake(p[1]);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
		{
			GameObject go = new GameObject(source.name);
			go.activeSelfValue = source.activeSelfValue;
			go.transform.parent = parent;
			map[source] = go;
			foreach (Component c in source.components)
			{
				if (c.destroyed) continue;
				Component d = c is Transform ? go.transform : go.Attach(c.GetType());
				map[c] = d;
				pairs.Add(new[] { c, d });
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map, pairs);
			return go;
		}

		// What Unity's serializer keeps: numbers, enums, strings, engine objects and values,
		// [Serializable] classes and structs of the game, and arrays and lists of these.
		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			Type element = ElementType(t);
			if (element != null) return ElementType(element) == null && IsSerializable(element);
			if (t.IsValueType) return t.Assembly == stubs || t.IsDefined(typeof(SerializableAttribute), false) && !IsSystem(t);
			return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !IsSystem(t);
		}

		static bool IsSystem(Type t)
		{
			string assembly = t.Assembly.GetName().Name;
			return t.Assembly == typeof(object).Assembly || assembly == "System" || assembly.StartsWith("System.") || assembly == "mscorlib" || assembly == "netstandard";
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			Type t = value.GetType();
			if (t.IsValueType || value is string) return value;
			if (value is Array a)
			{
				Array b = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return b;
			}
			if (value is IList list)
			{
				IList b = (IList)Activator.CreateInstance(t);
				foreach (object item in list) b.Add(CopyValue(item, map, depth));
				return b;
			}
			// Unity stops at seven levels of nested serialized classes.
			if (depth >= 7) return null;
			object made = New(t);
			foreach (FieldInfo f in SerializedFields(t))
				if (IsSerializable(f.FieldType)) f.SetValue(made, CopyValue(f.GetValue(value), map, depth + 1));
			return made;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>
		/// The prefab asset in Resources/&lt;path&gt;.prefab under the program's folder, or null when there is
		/// none. The asset is not in the scene (its components do not wake); Object.Instantiate makes
		/// scene objects from it.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (loaded.TryGetValue(path, out prefab) && prefab) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file)) return null;
			prefab = new GameObject(Path.GetFileName(path), true);
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int eq = line.IndexOf('=');
				if (eq > 0)
				{
					Prefabs.FillChildField(prefab, path, line.Substring(0, eq).Trim(), line.Substring(eq + 1));
					continue;
				}
				Type type = Prefabs.FindComponentType(line);
				if (type == null) Debug.LogError("The prefab " + path + " names the component " + line + ", which no loaded assembly holds.");
				else if (type != typeof(Transform)) prefab.AddComponent(type, 0);
			}
			loaded[path] = prefab;
			return prefab;
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}
}
