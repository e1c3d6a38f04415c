// Plain stand-in for Unity's Object and GameObject, written for this project from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static long nextId;
		internal long id = ++nextId;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		/// <summary>
		/// Gives the short type name, such as "Car (GameObject)", where Unity prints the full name,
		/// such as "Car (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() => name + " (" + GetType().Name + ")";

		// Like Unity: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		internal Object ShallowCopy()
		{
			var copy = (Object)MemberwiseClone();
			copy.id = ++nextId;
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			if (original is null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			if (original is GameObject go)
				return GameObject.CloneTree(go, map);
			if (original is Component c) {
				GameObject.CloneTree(c.gameObject, map);
				return map[c];
			}
			var copy = original.ShallowCopy();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		// Immediate: OnDisable / OnDestroy, then the object is gone (== null).
		public static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed)
				return;
			if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Component c)
				c.DestroyComponent();
			else
				obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, isAsset;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.up is null || transform.up.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (self != value)
				Activation(this, () => self = value);
		}

		public void SetActiveRecursively(bool state) => Activation(this, () => {
			foreach (var g in Tree())
				g.self = state;
		});

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T found)
					return found;
			return default;
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (var c in components)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		internal List<GameObject> Tree()
		{
			var list = new List<GameObject>();
			Collect(list);
			return list;
		}
		void Collect(List<GameObject> list)
		{
			list.Add(this);
			foreach (var child in transform.children)
				child.gameObject.Collect(list);
		}

		// Runs change, then tells the host about every object of the tree whose activeInHierarchy flipped.
		internal static void Activation(GameObject root, Action change)
		{
			var tree = root.Tree();
			var before = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != before[i])
					Host.Activated(tree[i]);
		}

		internal void DestroyTree()
		{
			var tree = Tree();
			foreach (var g in tree)
				foreach (var c in g.components.ToArray())
					Host.Destroying(c);
			foreach (var g in tree) {
				g.destroyed = true;
				foreach (var c in g.components)
					c.destroyed = true;
			}
			Host.objects.RemoveAll(g => g.destroyed);
			transform.up?.children.Remove(transform);
			transform.up = null;
		}

		// Deep copy: new objects, MemberwiseClone'd components, references into the copied tree remapped.
		internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			var made = new List<Component>();
			var root = Copy(original, null, map, made);
			root.name = original.name + "(Clone)";
			root.transform.localPosition = original.transform.position;
			root.transform.localRotation = original.transform.rotation;
			foreach (var c in made)
				for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (var c in made)
				Host.Added(c);
			return root;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, self = src.self };
			Transform t = go.transform, st = src.transform;
			map[src] = go;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			if (parent != null) {
				t.up = parent;
				parent.children.Add(t);
			}
			foreach (var c in src.components) {
				if (c is Transform)
					continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, whereas
				// Unity's Instantiate carries over only serialized fields.
				var copy = (Component)c.ShallowCopy();
				copy.gameObject = go;
				copy.awoken = copy.running = false;
				if (copy is MonoBehaviour mb)
					mb.started = false;
				go.components.Add(copy);
				map[c] = copy;
				made.Add(copy);
			}
			foreach (var child in st.children)
				Copy(child.gameObject, t, map, made);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out var mapped) ? mapped : o;
			if (value is Array a) {
				var copy = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++)
						copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var e in list)
					copy.Add(Remap(e, map));
				return copy;
			}
			return value;
		}
	}
}
