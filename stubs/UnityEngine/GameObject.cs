// Stand-in for UnityEngine.GameObject, Component, Behaviour and MonoBehaviour (Unity engine):
// objects with components, active state, tags, GetComponent*, SendMessage by reflection, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver=0, DontRequireReceiver=1 }

	public sealed class GameObject : Object
	{
		internal List<Component> comps=new List<Component>();
		internal bool activeSelfF=true, asset;
		Transform trans;

		public GameObject(string name)
		{
			this.name=name;
			Host.objects.Add(this);
			trans=(Transform)Attach(new Transform());
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }

		internal bool isAsset { get { for (Transform t=trans; t!=null; t=t.parent) if (t.gameObject.asset) return true; return false; } }
		/// <summary>Part of the loaded scene: alive and not a prefab asset.</summary>
		internal bool inScene { get { return !destroyed && !isAsset; } }

		public bool activeSelf { get { return activeSelfF; } }
		public bool activeInHierarchy { get { return activeSelfF && (trans.parent==null || trans.parent.gameObject.activeInHierarchy); } }
		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfF==value) return;
			activeSelfF=value;
			if (value) Host.Wake(this); else Host.StopInactiveCoroutines();
		}
		[Obsolete("gameObject.SetActiveRecursively() is obsolete. Use GameObject.SetActive(), which is now inherited by children.")]
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in trans.Walk()) t.gameObject.activeSelfF=state;
			if (state) Host.Wake(this); else Host.StopInactiveCoroutines();
		}

		internal Component Attach(Component c)
		{
			c.go=this;
			comps.Add(c);
			Host.components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type type)
		{
			// Only the first type of each RequireComponent is added here. Unity also adds the
			// second and third types the attribute can name.
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent),true))
				if (r.m_Type0!=null && GetComponent(r.m_Type0)==null) AddComponent(r.m_Type0);
			Component c=Attach((Component)Activator.CreateInstance(type,true));
			Host.WakeOne(c);
			return c;
		}

		internal Component GetComponent(Type type) { return comps.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>()
		{
			return trans.Walk().Where(t => t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.comps.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName,null,SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName,value,SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName,null,options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Host.Deliver(this,methodName,value) && options==SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage "+methodName+" has no receiver!");
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName,null,SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName,value,SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName,null,options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool found=false;
			for (Transform t=trans; t!=null; t=t.parent) found|=Host.Deliver(t.gameObject,methodName,value);
			if (!found && options==SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage "+methodName+" has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// Any tag is accepted here, and an unknown one gives an empty array (and null from
		/// FindGameObjectWithTag). Unity throws for a tag not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.Where(g => g.tag==tag && g.inScene && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name=value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName,value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName,value,options); }

		/// <summary>Engine components' own Awake (e.g. AudioSource.playOnAwake).</summary>
		internal virtual void OnAwake() {}
		/// <summary>After Instantiate copied the fields: engine components make their own copies of inner state.</summary>
		internal virtual void Cloned(Component original) {}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		internal bool isActiveAndEnabled { get { return !destroyed && enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Timer { owner=this, method=methodName, due=Host.clock+time, order=Host.invokeOrder++ });
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this,routine,null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m=Host.FindMethod(GetType(),methodName,0);
			if (m==null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '"+methodName+"' couldn't be started!");
				return null;
			}
			var e=(IEnumerator)m.Invoke(this,null);
			return Host.StartCoroutine(this,e,methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.coroutines) if (c.owner==(object)this && c.method==methodName) c.done=true;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines) if (c.owner==(object)this) c.done=true;
		}
	}
}
