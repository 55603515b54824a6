// Wiring helpers for the example's scene builders: named objects and child chains, components,
// fields set by reflection (what the Unity inspector does), and the look-ups the commands need.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Wire
{
	// Every object made here, so a button can be found by name under its panel (hidden ones too).
	static readonly List<GameObject> made = new List<GameObject>();

	public static GameObject Obj(string name, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		made.Add(go);
		return go;
	}

	/// <summary>Finds or creates the child chain "a/b/c" under parent; returns the last one.</summary>
	public static GameObject Child(GameObject parent, string path)
	{
		GameObject cur = parent;
		foreach (string name in path.Split('/'))
		{
			Transform t = cur.transform.Find(name);
			if (t == null)
			{
				GameObject go = new GameObject(name);
				go.transform.SetParent(cur.transform);
				made.Add(go);
				t = go.transform;
			}
			cur = t.gameObject;
		}
		return cur;
	}

	public static T Add<T>(GameObject parent, string path) where T : Component
	{
		GameObject go = path == null ? parent : Child(parent, path);
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	public static UILabel Label(GameObject parent, string path, string text = null)
	{
		UILabel l = Add<UILabel>(parent, path);
		if (text != null) l.text = text;
		return l;
	}

	public static UISprite Sprite(GameObject parent, string path, string spriteName = null)
	{
		UISprite s = Add<UISprite>(parent, path);
		s.spriteName = spriteName;
		return s;
	}

	/// <summary>A slider whose change runs target.method (the scene's On Value Change).</summary>
	public static UISlider Slider(GameObject parent, string path, MonoBehaviour target, string method)
	{
		UISlider s = Add<UISlider>(parent, path);
		s.onChange.Add(new EventDelegate(target, method));
		return s;
	}

	/// <summary>An NGUI button whose click runs target.method.</summary>
	public static GameObject Button(GameObject parent, string path, MonoBehaviour target, string method = "OnClick")
	{
		UIButton b = Add<UIButton>(parent, path);
		b.onClick.Clear();
		b.onClick.Add(new EventDelegate(target, method));
		return b.gameObject;
	}

	/// <summary>A button with BtnClick: its click sets btnname and sends method to target's object.</summary>
	public static GameObject Btn(GameObject parent, string path, Component target, string method)
	{
		BtnClick b = Add<BtnClick>(parent, path);
		b.target = target.gameObject;
		b.functionName = method;
		return b.gameObject;
	}

	public static GameObject Hide(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static FieldInfo Field(Type t, string field)
	{
		for (; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return f;
		}
		throw new ArgumentException(field + " is not a field of the object's class");
	}

	/// <summary>Sets a field of any visibility; GameObject/Component values (and arrays of them)
	/// are converted to the field's type, as the inspector's drag and drop does.</summary>
	public static void Set(object comp, string field, object value)
	{
		FieldInfo f = Field(comp.GetType(), field);
		f.SetValue(comp, Convert(value, f.FieldType));
	}

	public static object Get(object comp, string field)
	{
		return Field(comp.GetType(), field).GetValue(comp);
	}

	static object Convert(object value, Type to)
	{
		if (value == null || to.IsInstanceOfType(value)) return value;
		if (to.IsArray && value is Array a)
		{
			Type et = to.GetElementType();
			Array r = Array.CreateInstance(et, a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(Convert(a.GetValue(i), et), i);
			return r;
		}
		GameObject go = value as GameObject;
		if (go == null && value is Component c) go = c.gameObject;
		if (go != null)
		{
			if (to == typeof(GameObject)) return go;
			if (to == typeof(Transform)) return go.transform;
			if (typeof(Component).IsAssignableFrom(to)) return Comp(go, to);
		}
		throw new ArgumentException("cannot wire a " + value.GetType().Name + " into a " + to.Name);
	}

	/// <summary>The object at path under root (Transform.Find), else a descendant whose path ends
	/// with it ("Play" finds "MenuObj/Play"), a shown one first; root null searches the scene.</summary>
	public static GameObject FindUnder(GameObject root, string path)
	{
		Transform t = root == null ? null : root.transform.Find(path);
		if (t != null) return t.gameObject;
		GameObject found = null;
		foreach (GameObject go in made)
		{
			if (go == null || go == root) continue;
			string p = Path(go.transform, root == null ? null : root.transform);
			if (p == null || (p != path && !p.EndsWith("/" + path))) continue;
			if (Shown(go)) return go;
			if (found == null) found = go;
		}
		return found;
	}

	/// <summary>Active with all its parents (activeInHierarchy).</summary>
	public static bool Shown(GameObject go)
	{
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (!t.gameObject.activeSelf) return false;
		}
		return true;
	}

	/// <summary>"a/b/c" from the scene root (or from below `under`; null when not under it).</summary>
	public static string Path(Transform t, Transform under = null)
	{
		string p = t.name;
		for (Transform up = t.parent; up != null; up = up.parent)
		{
			if (up == under) return p;
			p = up.name + "/" + p;
		}
		return under == null ? p : null;
	}

	/// <summary>go.GetComponent of a type known only at run time.</summary>
	public static Component Comp(GameObject go, Type t)
	{
		foreach (MethodInfo m in typeof(GameObject).GetMethods())
		{
			if (m.Name == "GetComponent" && m.IsGenericMethodDefinition) return (Component)m.MakeGenericMethod(t).Invoke(go, null);
		}
		return null;
	}

	/// <summary>A game or stand-in type by its class name.</summary>
	public static Type Type(string name)
	{
		return typeof(GameR).Assembly.GetType(name) ?? typeof(Wire).Assembly.GetType(name);
	}

	/// <summary>The first active component of that type in the scene (FindObjectOfType).</summary>
	public static Component Find(Type t)
	{
		UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(t);
		return all.Length > 0 ? (Component)all[0] : null;
	}

	/// <summary>Forgets the objects made so far (a new start).</summary>
	public static void Forget()
	{
		made.Clear();
	}
}
