// Stand-in for UnityEngine.Transform (Unity engine): the hierarchy with local/world position,
// rotation and scale, Find by path (inactive children too), Translate, LookAt, SetParent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only Self is declared; Unity also has World (0), and Translate here treats any value that is
	/// not Self as world space.
	/// </summary>
	public enum Space { Self=1 }

	public class Transform : Component
	{
		Transform parentT;
		internal List<Transform> children=new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentT; } set { SetParent(value,true); } }

		/// <summary>This transform and all below it, depth first, self first.</summary>
		internal IEnumerable<Transform> Walk()
		{
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform d in c.Walk()) yield return d;
		}

		public void SetParent(Transform p) { SetParent(p,true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p==parentT) return;
			Vector3 pos=position, scale=lossyScale;
			Quaternion rot=rotation;
			parentT?.children.Remove(this);
			parentT=p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position=pos;
				rotation=rot;
				Vector3 ps=p==null ? Vector3.one : p.lossyScale;
				localScale=new Vector3(Div(scale.x,ps.x),Div(scale.y,ps.y),Div(scale.z,ps.z));
			}
			Host.Wake(go);
		}
		static float Div(float a, float b) { return b==0 ? 0 : a/b; }

		internal Vector3 lossyScale
		{
			get { return parentT==null ? localScale : Vector3.Scale(parentT.lossyScale,localScale); }
		}
		public Vector3 position
		{
			get { return parentT==null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition=parentT==null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT==null ? localRotation : parentT.rotation*localRotation; }
			set { localRotation=parentT==null ? value : Quaternion.Inverse(parentT.rotation)*value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation=Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation=Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation*Vector3.forward; } set { rotation=Quaternion.LookRotation(value); } }
		/// <summary>
		/// Read-only in this stub, while Unity's Transform.up also has a setter.
		/// </summary>
		public Vector3 up { get { return rotation*Vector3.up; } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local=localPosition+localRotation*Vector3.Scale(localScale,p);
			return parentT==null ? local : parentT.TransformPoint(local);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent=parentT==null ? p : parentT.InverseTransformPoint(p);
			Vector3 v=Quaternion.Inverse(localRotation)*(inParent-localPosition);
			return new Vector3(Div(v.x,localScale.x),Div(v.y,localScale.y),Div(v.z,localScale.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation*d; }

		public void Translate(Vector3 translation) { Translate(translation,Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position+=relativeTo==Space.Self ? rotation*translation : translation;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d=worldPosition-position;
			if (d.sqrMagnitude>1e-10f) rotation=Quaternion.LookRotation(d,Vector3.up);
		}

		/// <summary>Child by name, or path "a/b/c"; inactive children are found too.</summary>
		public Transform Find(string n)
		{
			Transform t=this;
			foreach (string part in n.Split('/'))
			{
				if (part=="") continue;
				if (part=="..") { t=t.parentT; if (t==null) return null; continue; }
				t=t.children.FirstOrDefault(c => c.go.name==part);
				if (t==null) return null;
			}
			return t;
		}
	}
}
