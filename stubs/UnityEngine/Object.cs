// Stand-in for UnityEngine.Object (Unity engine): base of every engine object, with Unity's fake null
// (a destroyed object == null and is false as bool), Destroy at the end of the frame, Instantiate
// (clones a whole GameObject hierarchy, remapping inner references) and FindObject(s)OfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName="";

		public Object() {}

		public virtual string name { get { return objName; } set { objName=value; } }

		static bool Dead(Object o) { return ReferenceEquals(o,null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool da=Dead(a), db=Dead(b);
			return da || db ? da && db : ReferenceEquals(a,b);
		}
		public static bool operator !=(Object a, Object b) { return !(a==b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return ReferenceEquals(this,o); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name+" ("+GetType().FullName+")"; }

		/// <summary>Queues the object; it goes at the end of the current (or next) frame.</summary>
		public static void Destroy(Object obj)
		{
			if (Dead(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			if (!Host.destroyQueue.Contains(obj)) Host.destroyQueue.Add(obj);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original,null,null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original,position,rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			if (typeof(GameObject).IsAssignableFrom(type))
				return Host.objects.Where(g => g.inScene && g.activeInHierarchy).ToArray();
			return Host.components.Where(c => type.IsInstanceOfType(c) && c.gameObject.inScene && c.gameObject.activeInHierarchy).ToArray();
		}

		/// <summary>Copy of a plain (non-GameObject) object: Mesh, Material, clips.</summary>
		internal virtual Object CopySelf()
		{
			Object c=(Object)MemberwiseClone();
			c.destroyed=false;
			c.objName=objName+"(Clone)";
			return c;
		}

		static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src=original as GameObject ?? (original as Component)?.gameObject;
			if (src==null) return original.CopySelf();
			var map=new Dictionary<object,object>(ReferenceEqualityComparer.Instance);
			bool building=Host.building;
			Host.building=true; // no Awake until the whole copy is wired
			GameObject copy;
			try
			{
				copy=CloneTree(src,null,map);
				copy.name=src.name+"(Clone)";
				if (src.isAsset) copy.activeSelfF=true;
				Transform t=copy.transform;
				t.localPosition=pos ?? src.transform.position;
				t.localRotation=rot ?? src.transform.rotation;
				foreach (var kv in map.ToList())
					if (kv.Key is Component oc && !(oc is Transform))
					{
						CopyFields(oc,(Component)kv.Value,map);
						((Component)kv.Value).Cloned(oc);
					}
			}
			finally { Host.building=building; }
			Host.Wake(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object,object> map)
		{
			var go=new GameObject(src.name);
			go.tag=src.tag;
			go.activeSelfF=src.activeSelfF;
			map[src]=go;
			map[src.transform]=go.transform;
			if (parent!=null) go.transform.SetParent(parent,false);
			go.transform.localPosition=src.transform.localPosition;
			go.transform.localRotation=src.transform.localRotation;
			go.transform.localScale=src.transform.localScale;
			foreach (Component c in src.comps)
				if (!(c is Transform)) map[c]=go.Attach((Component)Activator.CreateInstance(c.GetType(),true));
			foreach (Transform ch in src.transform.children.ToList())
				CloneTree(ch.gameObject,go.transform,map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object,object> map)
		{
			for (Type t=from.GetType(); t!=typeof(Component) && t!=null; t=t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly))
					f.SetValue(to,Remap(f.GetValue(from),map));
		}

		/// <summary>References into the copied hierarchy point at the copies; arrays and lists get their own container.</summary>
		static object Remap(object v, Dictionary<object,object> map)
		{
			if (v==null) return null;
			if (map.TryGetValue(v,out object m)) return m;
			if (v is Array a && !a.GetType().GetElementType().IsValueType)
			{
				Array b=(Array)a.Clone();
				for (int i=0; i<b.Length; i++) b.SetValue(Remap(b.GetValue(i),map),i);
				return b;
			}
			if (v is Array va) return va.Clone();
			Type vt=v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition()==typeof(List<>))
			{
				var l=(IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v) l.Add(Remap(e,map));
				return l;
			}
			return v;
		}
	}

	// Attributes src puts on its classes and fields (no effect here, except RequireComponent in AddComponent).
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) {} }
	[AttributeUsage(AttributeTargets.Class,AllowMultiple=true)] public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type type) { m_Type0=type; }
	}
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute {}
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute {}
}

namespace UnityEngine.UI
{
	// Stand-in namespace for UnityEngine.UI (uGUI): src only names it in a using directive.
	internal static class UiNamespace {}
}
