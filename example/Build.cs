using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene building as the editor would leave it: objects under parents, and every inspector field given its object or
/// widget, named after the field (or after the names the handlers switch on).
/// </summary>
public static class Build
{
	/// <summary>A new object under parent, at the parent's origin.</summary>
	public static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = Quaternion.identity;
		}
		go.SetActive(active);
		return go;
	}

	/// <summary>A new object under parent holding a T.</summary>
	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// A new object holding the component T, its data file values applied.
	/// </summary>
	public static T Script<T>(string name, Transform parent = null) where T : Component
	{
		T c = Add<T>(name, parent);
		SceneData.Apply(c);
		return c;
	}

	/// <summary>
	/// Gives every still empty public field of c its object: widgets, transforms and game objects are made under the
	/// panel that home names for the field (else under root), arrays with the names in names (else count of them,
	/// numbered); a field of one of the game's own components takes the one the scene holds.
	/// </summary>
	public static void Fill(Component c, Transform root, Dictionary<string, Transform> home, Dictionary<string, string[]> names, int count, params string[] none)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = f.GetValue(c);
			if ((value != null && !(value is Array a && a.Length == 0)) || none.Contains(f.Name))
			{
				continue;
			}
			Transform parent = home != null && home.TryGetValue(f.Name, out Transform h) ? h : root;
			Type t = f.FieldType;
			if (t.IsArray && Made(t.GetElementType()))
			{
				string[] n = names != null && names.TryGetValue(f.Name, out string[] given) ? given : Enumerable.Range(0, count).Select(i => f.Name + i).ToArray();
				Array array = Array.CreateInstance(t.GetElementType(), n.Length);
				for (int i = 0; i < n.Length; i++)
				{
					array.SetValue(Make(t.GetElementType(), n[i], parent), i);
				}
				f.SetValue(c, array);
			}
			else if (Made(t))
			{
				f.SetValue(c, Make(t, f.Name, parent));
			}
			else if (typeof(Component).IsAssignableFrom(t))
			{
				f.SetValue(c, Host.Objects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(t.IsInstanceOfType));
			}
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				f.SetValue(c, Activator.CreateInstance(t));
			}
		}
	}

	/// <summary>Points the fields of c named after the given objects at them (as a transform or a game object).</summary>
	public static void Set(Component c, Dictionary<string, Transform> objects)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (objects.TryGetValue(f.Name, out Transform t))
			{
				f.SetValue(c, f.FieldType == typeof(GameObject) ? t.gameObject : t);
			}
		}
	}

	/// <summary>Objects the editor makes in place: the engine's and NGUI's widgets, transforms, objects, materials.</summary>
	static bool Made(Type t)
	{
		return t == typeof(GameObject) || t == typeof(Material) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly);
	}

	static object Make(Type t, string name, Transform parent)
	{
		if (t == typeof(Material))
		{
			return new Material { name = name };
		}
		GameObject go = Obj(name, parent);
		if (t == typeof(GameObject))
		{
			return go;
		}
		if (t == typeof(Transform))
		{
			return go.transform;
		}
		return typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
	}
}
