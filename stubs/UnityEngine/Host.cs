// Stand-in for Unity's player loop and scene loading (Unity engine): Host is the stand-in's own API for the
// example and tests (scenes, frames, keys, pause, prefabs); Time, Input, Application, AsyncOperation,
// yield instructions, Coroutine, SceneManager, Screen and SleepTimeout read from it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static float frameTime=0.05f;

		internal static List<GameObject> objects=new List<GameObject>();
		internal static List<Component> components=new List<Component>();
		internal static List<Object> destroyQueue=new List<Object>();
		internal static List<Timer> invokes=new List<Timer>();
		internal static List<Coroutine> coroutines=new List<Coroutine>();
		internal static List<AsyncOperation> loads=new List<AsyncOperation>();
		internal static HashSet<KeyCode> keysQueued=new HashSet<KeyCode>(), keysNow=new HashSet<KeyCode>();
		internal static HashSet<(Collider,Collider)> overlaps=new HashSet<(Collider,Collider)>();
		static List<(string name, Action build)> scenes=new List<(string,Action)>();
		internal static bool building;
		internal static double clock;
		internal static int frameCount, loadedLevel, invokeOrder;
		static string scene="";

		internal class Timer { public MonoBehaviour owner; public string method; public double due; public int order; }

		public static string sceneName { get { return scene; } }

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed=true;
			foreach (Component c in components) c.destroyed=true;
			objects.Clear(); components.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear();
			loads.Clear(); keysQueued.Clear(); keysNow.Clear(); overlaps.Clear(); scenes.Clear();
			building=false; clock=0; frameCount=0; loadedLevel=0; invokeOrder=0; scene="";
			Time.deltaTime=0;
			Camera.current=null;
			Random.rng=new System.Random(Random.Seed);
		}

		internal static bool HasScene(string name) { return scenes.Any(s => s.name==name); }
		public static void RegisterScene(string name, Action build) { scenes.Add((name,build)); }

		public static void LoadScene(string name)
		{
			int index=scenes.FindIndex(s => s.name==name);
			if (index<0)
			{
				Debug.LogError("Scene '"+name+"' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.Where(g => g.transform.parent==null && !g.isAsset).ToList()) DestroyNow(g);
			overlaps.Clear();
			loadedLevel=index;
			scene=name;
			building=true;
			try { scenes[index].build(); }
			finally { building=false; }
			WakeAll(components.ToList());
		}

		public static void Run(float seconds)
		{
			int n=(int)Math.Ceiling(seconds/frameTime-1e-4);
			for (int i=0; i<n; i++) Frame();
		}

		public static void KeyDown(KeyCode k) { keysQueued.Add(k); }

		public static void Pause(bool paused)
		{
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour && c.go.inScene && c.go.activeInHierarchy) Deliver(c,"OnApplicationPause",paused,true);
		}

		public static T Prefab<T>(T obj) where T : Object
		{
			GameObject g=obj as GameObject ?? (obj as Component)?.gameObject;
			if (g!=null) g.asset=true;
			return obj;
		}

		/// <summary>One frame: scene loads, Start, Update, OnGUI, Invoke, coroutines, physics, render, end of frame, destroys.</summary>
		public static void Frame()
		{
			frameCount++;
			clock+=frameTime;
			Time.deltaTime=frameTime;
			keysNow=keysQueued;
			keysQueued=new HashSet<KeyCode>();
			foreach (AsyncOperation op in loads.ToList()) op.Step();
			loads.RemoveAll(op => op.isDone);

			List<MonoBehaviour> all=components.OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in all)
				if (b.awoken && !b.started && b.go.inScene && b.isActiveAndEnabled)
				{
					b.started=true;
					Deliver(b,"Start",null,false);
				}
			Each("Update");
			Each("OnGUI");

			foreach (Timer t in invokes.Where(t => t.due<=clock+1e-6).OrderBy(t => t.due).ThenBy(t => t.order).ToList())
			{
				invokes.Remove(t);
				if (t.owner && t.owner.go.inScene) { if (!Deliver(t.owner,t.method,null,false)) Debug.LogError("Trying to Invoke method: "+t.owner.GetType().Name+"."+t.method+" couldn't be called."); }
			}
			invokes.RemoveAll(t => !t.owner);
			RunCoroutines(false);

			Physics.Step(frameTime);
			Render();
			RunCoroutines(true);
			keysNow.Clear();
			while (destroyQueue.Count>0)
			{
				Object o=destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				if (b.started && b.go.inScene && b.isActiveAndEnabled) Deliver(b,message,null,false);
		}

		static void Render()
		{
			Camera.current=Camera.main;
			var seen=new HashSet<GameObject>();
			foreach (Renderer r in components.OfType<Renderer>().ToList())
				if (!r.destroyed && r.go.inScene && r.go.activeInHierarchy && seen.Add(r.go))
					Deliver(r.go,"OnWillRenderObject",null);
			Camera.current=null;
		}

		// ---- life cycle ----

		/// <summary>Runs Awake for the not yet awoken components of active objects under g (not during a scene build).</summary>
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy || g.isAsset) return;
			WakeAll(g.transform.Walk().SelectMany(t => t.gameObject.comps).OrderBy(c => components.IndexOf(c)).ToList());
		}
		internal static void WakeOne(Component c)
		{
			if (!building && c.go.activeInHierarchy && !c.go.isAsset) WakeAll(new List<Component> {c});
		}
		static void WakeAll(List<Component> list)
		{
			foreach (Component c in list)
			{
				if (c.awoken || c.destroyed || !c.go.inScene || !c.go.activeInHierarchy) continue;
				c.awoken=true;
				try { c.OnAwake(); } catch (Exception e) { LogException(e); }
				if (c is MonoBehaviour) Deliver(c,"Awake",null,false);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.Walk().Reverse().ToList())
					foreach (Component c in t.gameObject.comps.ToList()) DestroyNow(c);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Transform t in g.transform.Walk().ToList()) { t.gameObject.destroyed=true; objects.Remove(t.gameObject); }
			}
			else if (o is Component c)
			{
				if (c.awoken && c is MonoBehaviour) Deliver(c,"OnDestroy",null,false);
				c.destroyed=true;
				if (!(c is Transform)) c.go.comps.Remove(c);
				components.Remove(c);
			}
			else o.destroyed=true;
		}

		// ---- messages ----

		static Dictionary<(Type,string,int),MethodInfo> methodCache=new Dictionary<(Type,string,int),MethodInfo>();
		/// <summary>The method of that name with that many parameters, any visibility, most derived first.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			if (methodCache.TryGetValue((type,name,args),out MethodInfo m)) return m;
			for (Type t=type; t!=null && m==null; t=t.BaseType)
				m=t.GetMethods(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name==name && x.GetParameters().Length==args);
			return methodCache[(type,name,args)]=m;
		}

		/// <summary>Calls name on every component of an active object; true when some component has it.</summary>
		internal static bool Deliver(GameObject g, string name, object value)
		{
			if (g.destroyed || !g.activeInHierarchy) return false;
			bool found=false;
			foreach (Component c in g.comps.ToList()) found|=Deliver(c,name,value,value!=null);
			return found;
		}
		/// <summary>Calls one receiver on a component (with the argument when it takes one); IEnumerator results run as coroutines.</summary>
		internal static bool Deliver(Component c, string name, object value, bool hasArg)
		{
			if (c.destroyed || !(c is MonoBehaviour)) return false;
			Type type=c.GetType();
			MethodInfo m=null;
			object[] args=null;
			if (hasArg)
			{
				m=FindMethod(type,name,1);
				if (m!=null)
				{
					Type p=m.GetParameters()[0].ParameterType;
					if (value==null || p.IsInstanceOfType(value)) args=new[] {value};
					else if (Numeric(p) && Numeric(value.GetType())) args=new[] {Convert.ChangeType(value,p)};
					else m=null;
				}
			}
			if (m==null) m=FindMethod(type,name,0);
			if (m==null) return false;
			try
			{
				object r=m.Invoke(c,args);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb,e,null);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}
		static bool Numeric(Type t) { return t.IsPrimitive && t!=typeof(bool) && t!=typeof(char); }
		internal static void LogException(Exception e) { Debug.LogError(e.GetType().Name+": "+e.Message+"\n"+e.StackTrace); }

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine==null) return null;
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '"+owner.name+"' is inactive!");
				return null;
			}
			var co=new Coroutine { owner=owner, method=method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopInactiveCoroutines()
		{
			foreach (Coroutine c in coroutines) if (!c.owner || !c.owner.go.activeInHierarchy) c.done=true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !co.owner || !co.owner.go.activeInHierarchy) { co.done=true; continue; }
				if (endOfFrame!=co.wait is WaitForEndOfFrame) continue;
				if (!endOfFrame && co.lastFrame==frameCount) continue;
				object w=co.wait;
				bool ready=w is WaitForSeconds ws ? clock>=co.resumeAt-1e-6
					: w is AsyncOperation op ? op.isDone
					: w is Coroutine inner ? inner.done
					: true;
				if (ready) Advance(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>Runs the coroutine up to its next yield (nested IEnumerators run at once, as in Unity).</summary>
		static void Advance(Coroutine co)
		{
			co.lastFrame=frameCount;
			co.wait=null;
			while (!co.done)
			{
				if (co.stack.Count==0) { co.done=true; return; }
				IEnumerator top=co.stack.Peek();
				bool more;
				try { more=top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done=true; return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y=top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait=y;
				if (y is WaitForSeconds ws) co.resumeAt=clock+ws.seconds;
				return;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds=seconds; }
	}
	public sealed class WaitForEndOfFrame {}
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string method;
		internal Stack<IEnumerator> stack=new Stack<IEnumerator>();
		internal object wait;
		internal double resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	/// <summary>A scene load from Application.LoadLevelAsync: progress to 0.9, then (when allowed) the load at the next frame.</summary>
	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		internal void Step()
		{
			if (isDone) return;
			// Progress steps by a fixed 0.3 per frame here (0.3, 0.6, 0.9), and the scene loads on
			// the fourth Frame if activation is allowed. In Unity the steps follow the real
			// loading work.
			if (progress<0.9f) { progress=Math.Min(0.9f,progress+0.3f); return; }
			if (!allowSceneActivation) return;
			Host.LoadScene(scene);
			progress=1;
			isDone=true;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.clock; } }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Here this is the simulated clock, equal to Time.time. Unity's value counts real elapsed
		/// time and ignores timeScale.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Host.clock; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysNow.Contains(key); }
		/// <summary>
		/// A key queued by Host.KeyDown reads as both pressed and released in the same frame. Unity
		/// reports the release only in the frame the key goes up.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return Host.keysNow.Contains(key); }
	}

	public enum RuntimePlatform { WindowsEditor=7, LinuxPlayer=13 }

	public static class Application
	{
		/// <summary>
		/// This is always LinuxPlayer here, wherever the code runs. Unity reports the actual
		/// platform.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		[Obsolete("Use SceneManager.GetActiveScene().buildIndex")]
		public static int loadedLevel { get { return Host.loadedLevel; } }
		[Obsolete("Use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			var op=new AsyncOperation { scene=levelName };
			if (Host.HasScene(levelName)) Host.loads.Add(op);
			else Debug.LogError("Scene '"+levelName+"' couldn't be loaded because it has not been added to the build settings.");
			return op;
		}
		/// <summary>
		/// This only logs. Unity closes the player, and ignores the call in the editor.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
		/// <summary>
		/// This only logs the URL. Unity opens it with the system's default handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL "+url); }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; } = -2;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep=-1;
	}
}

namespace UnityEngine.SceneManagement
{
	// Stand-in for UnityEngine.SceneManagement (Unity engine): the loaded scene as the Host tracks it.
	public struct Scene
	{
		/// <summary>
		/// buildIndex reads the Host's current level at each call, so a Scene kept from before a
		/// load reports the new index. Unity's Scene stays tied to the scene it came from.
		/// </summary>
		public int buildIndex { get { return Host.loadedLevel; } }
	}
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
