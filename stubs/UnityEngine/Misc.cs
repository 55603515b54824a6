// Stand-in for the smaller Unity engine types (Unity engine): Debug (through Debug.onLog), Resources
// (TextAssets from the output Resources/ folder), assets (TextAsset, Texture, Material, Mesh), Renderer,
// ParticleSystem, Light, Camera, KeyCode, and AndroidJavaClass/AndroidJavaObject (no JVM here).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>Where every log line goes (tests may replace it to capture).</summary>
		public static Action<string> onLog=Console.WriteLine;
		public static void Log(object message) { onLog?.Invoke(message==null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log("Warning: "+message); }
		public static void LogError(object message) { Log("Error: "+message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path,typeof(Object)); }
		/// <summary>A TextAsset from &lt;BaseDirectory&gt;/Resources/path(.xml|.txt|.json|.bytes); other assets (art) are missing: null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance!=null && !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string dir=Path.Combine(AppContext.BaseDirectory,"Resources");
			foreach (string ext in new[] {".xml",".txt",".json",".bytes"})
			{
				string f=Path.Combine(dir,path+ext);
				if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name=Path.GetFileName(path) };
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly string content;
		internal TextAsset(string text) { content=text; }
		public string text { get { return content; } }
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Mesh : Object
	{
		Vector3[] verts=new Vector3[0];
		/// <summary>Get returns a copy, set stores a copy (as Unity does).</summary>
		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts=(Vector3[])(value ?? new Vector3[0]).Clone(); } }
		internal override Object CopySelf() { var m=(Mesh)base.CopySelf(); m.verts=(Vector3[])verts.Clone(); return m; }
	}

	public class Renderer : Component
	{
		Material mat;
		/// <summary>The renderer's own material (made on first use, as Unity instantiates it).</summary>
		public Material material { get { return mat ?? (mat=new Material { name="Default-Material (Instance)" }); } set { mat=value; } }
		internal override void Cloned(Component original) { mat=((Renderer)original).mat; }
	}
	public sealed class ParticleSystemRenderer : Renderer
	{
		public Mesh mesh { get; set; }
	}

	public sealed class ParticleSystem : Component
	{
		/// <summary>Nothing is drawn.</summary>
		public void Play() {}
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class Camera : Behaviour
	{
		/// <summary>The enabled Camera on an active scene object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return Host.components.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.go.inScene
					&& c.go.activeInHierarchy && c.go.tag=="MainCamera");
			}
		}
		/// <summary>Set only during the render step (OnWillRenderObject).</summary>
		public static Camera current { get; internal set; }
	}

	public enum KeyCode
	{
		Escape=27, A=97
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className=className; }
		/// <summary>No JVM: statics read as their default value.</summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { Debug.Log("AndroidJava "+className+"."+methodName+" (no JVM)"); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) {}
	}
}
