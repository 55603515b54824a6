// Stand-in for Unity's physics and navigation (Unity engine): axis-aligned collider bounds (BoxCollider,
// CharacterController), Physics.Raycast/Linecast (nearest non-trigger hit), trigger enter/exit each frame,
// Rigidbody velocity from AddForce, and NavMeshAgent moving straight toward its destination.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
	internal struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center=center; extents=size*0.5f; }
		public Vector3 min { get { return center-extents; } }
		public Vector3 max { get { return center+extents; } }
		public bool Intersects(Bounds b)
		{
			return min.x<=b.max.x && max.x>=b.min.x && min.y<=b.max.y && max.y>=b.min.y && min.z<=b.max.z && max.z>=b.min.z;
		}
		public bool Contains(Vector3 p)
		{
			return p.x>=min.x && p.x<=max.x && p.y>=min.y && p.y<=max.y && p.z>=min.z && p.z<=max.z;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		internal virtual Bounds Box() { return WorldBox(Vector3.zero,Vector3.one); }
		/// <summary>World AABB of a local box (center, size) under this transform's rotation and lossy scale.</summary>
		internal Bounds WorldBox(Vector3 center, Vector3 size)
		{
			Transform t=transform;
			Vector3 e=Vector3.Scale(size,t.lossyScale)*0.5f;
			Quaternion q=t.rotation;
			Vector3 ax=q*Vector3.right, ay=q*Vector3.up, az=q*Vector3.forward;
			var ext=new Vector3(
				Math.Abs(ax.x*e.x)+Math.Abs(ay.x*e.y)+Math.Abs(az.x*e.z),
				Math.Abs(ax.y*e.x)+Math.Abs(ay.y*e.y)+Math.Abs(az.y*e.z),
				Math.Abs(ax.z*e.x)+Math.Abs(ay.z*e.y)+Math.Abs(az.z*e.z));
			return new Bounds(t.TransformPoint(center),ext*2);
		}
		internal bool live { get { return !destroyed && go.inScene && go.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds Box() { return WorldBox(center,size); }
	}

	public class CharacterController : Collider
	{
		/// <summary>Unity's default capsule: radius 0.5, height 2.</summary>
		internal override Bounds Box() { return WorldBox(Vector3.zero,new Vector3(1,2,1)); }
	}

	public class Rigidbody : Component
	{
		internal Vector3 velocity;
		/// <summary>One physics step's worth of force (0.02 s) on a mass of 1: velocity += force*0.02.</summary>
		public void AddForce(Vector3 force) { velocity+=force*0.02f; }
		internal override void Cloned(Component original) { velocity=Vector3.zero; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Live() { return Host.components.OfType<Collider>().Where(c => c.live); }

		/// <summary>Nearest non-trigger collider hit within maxDistance; colliders the ray starts inside are not hit (as in Unity).</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo=new RaycastHit();
			Vector3 d=direction.normalized;
			if (d==Vector3.zero) return false;
			float best=float.MaxValue;
			foreach (Collider c in Live())
			{
				// Triggers are always skipped here, while Unity's raycasts hit trigger colliders
				// by default (Physics.queriesHitTriggers is true).
				if (c.isTrigger) continue;
				Bounds b=c.Box();
				if (b.Contains(origin)) continue;
				if (Slab(origin,d,b,out float t) && t<=maxDistance && t<best)
				{
					best=t;
					hitInfo=new RaycastHit { collider=c, point=origin+d*t };
				}
			}
			return hitInfo.collider!=null;
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Raycast(start,end-start,out hitInfo,Vector3.Distance(start,end));
		}

		static bool Slab(Vector3 o, Vector3 d, Bounds b, out float tHit)
		{
			float tmin=0, tmax=float.MaxValue;
			float[] oo={o.x,o.y,o.z}, dd={d.x,d.y,d.z}, lo={b.min.x,b.min.y,b.min.z}, hi={b.max.x,b.max.y,b.max.z};
			for (int i=0; i<3; i++)
			{
				if (Math.Abs(dd[i])<1e-9f)
				{
					if (oo[i]<lo[i] || oo[i]>hi[i]) { tHit=0; return false; }
					continue;
				}
				float t1=(lo[i]-oo[i])/dd[i], t2=(hi[i]-oo[i])/dd[i];
				if (t1>t2) { float x=t1; t1=t2; t2=x; }
				if (t1>tmin) tmin=t1;
				if (t2<tmax) tmax=t2;
				if (tmin>tmax) { tHit=0; return false; }
			}
			tHit=tmin;
			return true;
		}

		/// <summary>The frame's physics: agents and bodies move, then trigger overlaps are compared with the last frame's.</summary>
		internal static void Step(float dt)
		{
			foreach (NavMeshAgent a in Host.components.OfType<NavMeshAgent>().ToList())
				if (a.isActiveAndEnabled && a.go.inScene) a.Move(dt);
			// Velocity is the only motion in this stub: no gravity is applied, unlike a Unity
			// Rigidbody, whose useGravity is on by default.
			foreach (Rigidbody r in Host.components.OfType<Rigidbody>().ToList())
				if (!r.destroyed && r.go.inScene && r.go.activeInHierarchy) r.transform.position+=r.velocity*dt;

			List<Collider> cs=Live().ToList();
			var now=new HashSet<(Collider,Collider)>();
			var boxes=cs.ToDictionary(c => c,c => c.Box());
			for (int i=0; i<cs.Count; i++)
				for (int j=i+1; j<cs.Count; j++)
				{
					Collider a=cs[i], b=cs[j];
					// No Rigidbody is needed here, while Unity sends trigger messages only when
					// one collider of the pair has a Rigidbody.
					if (a.isTrigger==b.isTrigger || a.go==b.go) continue; // a trigger against a solid collider
					if (boxes[a].Intersects(boxes[b])) now.Add((a,b));
				}
			foreach (var p in Host.overlaps.ToList())
				if (!now.Contains(p) && p.Item1.live && p.Item2.live)
				{
					Host.Deliver(p.Item1.go,"OnTriggerExit",p.Item2);
					Host.Deliver(p.Item2.go,"OnTriggerExit",p.Item1);
				}
			foreach (var p in now)
				if (!Host.overlaps.Contains(p) && p.Item1.live && p.Item2.live)
				{
					Host.Deliver(p.Item1.go,"OnTriggerEnter",p.Item2);
					Host.Deliver(p.Item2.go,"OnTriggerEnter",p.Item1);
				}
			Host.overlaps=now;
		}
	}
}

namespace UnityEngine.AI
{
	// Stand-in for UnityEngine.AI.NavMeshAgent (Unity engine): no navmesh; moves straight to the destination.
	public sealed class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		bool hasPath;
		public float speed { get; set; } = 3.5f;
		bool isStopped;
		/// <summary>
		/// Always true in this stub; Unity reports whether the agent is placed on a baked navmesh.
		/// </summary>
		public bool isOnNavMesh { get { return true; } }
		public Vector3 destination { get { return hasPath ? dest : transform.position; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 target) { dest=target; hasPath=true; return true; }
		[Obsolete("Set NavMeshAgent.isStopped to true instead.")] public void Stop() { isStopped=true; }
		[Obsolete("Set NavMeshAgent.isStopped to false instead.")] public void Resume() { isStopped=false; }
		internal override void Cloned(Component original) { hasPath=false; }

		internal void Move(float dt)
		{
			if (!hasPath || isStopped) return;
			Vector3 p=transform.position, d=dest-p;
			if (d.magnitude<=1e-4f) return;
			// The agent moves at full speed at once and faces its heading instantly, with no
			// acceleration or angular speed as in Unity.
			transform.position=Vector3.MoveTowards(p,dest,speed*dt);
			var flat=new Vector3(d.x,0,d.z);
			if (flat.sqrMagnitude>1e-6f) transform.rotation=Quaternion.LookRotation(flat);
		}
	}
}
