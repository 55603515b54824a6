// Stand-in for UnityEngine's math types (Unity engine): Vector2, Vector3, Quaternion (real rotation math,
// Unity's Z-X-Y Euler order), Color, Mathf and Random (seeded, repeatable; int max exclusive, float inclusive).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x=x; this.y=y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }

		public static Vector3 zero { get { return new Vector3(0,0,0); } }
		public static Vector3 one { get { return new Vector3(1,1,1); } }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }
		public static Vector3 up { get { return new Vector3(0,1,0); } }
		public static Vector3 right { get { return new Vector3(1,0,0); } }

		internal float sqrMagnitude { get { return x*x+y*y+z*z; } }
		public float magnitude { get { return (float)Math.Sqrt(x*x+y*y+z*z); } }
		internal Vector3 normalized { get { float m=magnitude; return m>1e-5f ? this/m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x,a.y-b.y,a.z-b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x,-a.y,-a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x/d,a.y/d,a.z/d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a-b).sqrMagnitude<9.999999e-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a==b); }

		public static float Distance(Vector3 a, Vector3 b) { return (a-b).magnitude; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x); }
		internal static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x*b.x,a.y*b.y,a.z*b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t=Mathf.Clamp01(t); return a+(b-a)*t; }
		internal static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
		{
			Vector3 d=target-current;
			float m=d.magnitude;
			return m<=maxDelta || m==0 ? target : current+d/m*maxDelta;
		}

		public override bool Equals(object o) { return o is Vector3 v && x==v.x && y==v.y && z==v.z; }
		public override int GetHashCode() { return x.GetHashCode()^(y.GetHashCode()<<2)^(z.GetHashCode()>>2); }
		public override string ToString() { return "("+x.ToString("F1")+", "+y.ToString("F1")+", "+z.ToString("F1")+")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x=x; this.y=y; this.z=z; this.w=w; }
		public static Quaternion identity { get { return new Quaternion(0,0,0,1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w*b.x+a.x*b.w+a.y*b.z-a.z*b.y,
				a.w*b.y+a.y*b.w+a.z*b.x-a.x*b.z,
				a.w*b.z+a.z*b.w+a.x*b.y-a.y*b.x,
				a.w*b.w-a.x*b.x-a.y*b.y-a.z*b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v)
			var u=new Vector3(q.x,q.y,q.z);
			Vector3 t=Vector3.Cross(u,v)*2;
			return v+t*q.w+Vector3.Cross(u,t);
		}
		internal static float Dot(Quaternion a, Quaternion b) { return a.x*b.x+a.y*b.y+a.z*b.z+a.w*b.w; }

		static Quaternion Axis(float deg, float ax, float ay, float az)
		{
			double h=deg*Math.PI/360;
			float s=(float)Math.Sin(h);
			return new Quaternion(ax*s,ay*s,az*s,(float)Math.Cos(h));
		}
		/// <summary>Unity's order: z about Z, then x about X, then y about Y.</summary>
		public static Quaternion Euler(float x, float y, float z) { return Axis(y,0,1,0)*Axis(x,1,0,0)*Axis(z,0,0,1); }
		internal static Quaternion Euler(Vector3 e) { return Euler(e.x,e.y,e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				float m12=2*(y*z-w*x);
				double ex, ey, ez;
				if (Math.Abs(m12)<0.99999f)
				{
					ex=Math.Asin(-m12);
					ey=Math.Atan2(2*(x*z+w*y),1-2*(x*x+y*y));
					ez=Math.Atan2(2*(x*y+w*z),1-2*(x*x+z*z));
				}
				else
				{
					ex=m12<0 ? Math.PI/2 : -Math.PI/2;
					ey=Math.Atan2(-2*(x*z-w*y),1-2*(y*y+z*z));
					ez=0;
				}
				return new Vector3(Deg(ex),Deg(ey),Deg(ez));
			}
			set { this=Euler(value); }
		}
		static float Deg(double r) { double d=r*180/Math.PI%360; if (d<0) d+=360; return (float)d; }

		public static Quaternion Inverse(Quaternion q)
		{
			float n=Dot(q,q);
			return n==0 ? identity : new Quaternion(-q.x/n,-q.y/n,-q.z/n,q.w/n);
		}
		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward,Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			if (forward.sqrMagnitude<1e-10f) { Debug.Log("Look rotation viewing vector is zero"); return identity; }
			Vector3 f=forward.normalized;
			Vector3 r=Vector3.Cross(upwards,f);
			if (r.sqrMagnitude<1e-10f) r=Vector3.Cross(Math.Abs(f.x)<0.9f ? Vector3.right : Vector3.forward,f);
			r=r.normalized;
			Vector3 u=Vector3.Cross(f,r);
			// columns r, u, f of the rotation matrix
			float m00=r.x, m01=u.x, m02=f.x, m10=r.y, m11=u.y, m12=f.y, m20=r.z, m21=u.z, m22=f.z;
			float tr=m00+m11+m22;
			Quaternion q;
			if (tr>0)
			{
				float s=(float)Math.Sqrt(tr+1)*2;
				q=new Quaternion((m21-m12)/s,(m02-m20)/s,(m10-m01)/s,s/4);
			}
			else if (m00>m11 && m00>m22)
			{
				float s=(float)Math.Sqrt(1+m00-m11-m22)*2;
				q=new Quaternion(s/4,(m01+m10)/s,(m02+m20)/s,(m21-m12)/s);
			}
			else if (m11>m22)
			{
				float s=(float)Math.Sqrt(1+m11-m00-m22)*2;
				q=new Quaternion((m01+m10)/s,s/4,(m12+m21)/s,(m02-m20)/s);
			}
			else
			{
				float s=(float)Math.Sqrt(1+m22-m00-m11)*2;
				q=new Quaternion((m02+m20)/s,(m12+m21)/s,s/4,(m10-m01)/s);
			}
			return Normalize(q);
		}
		static Quaternion Normalize(Quaternion q)
		{
			float n=(float)Math.Sqrt(Dot(q,q));
			return n==0 ? identity : new Quaternion(q.x/n,q.y/n,q.z/n,q.w/n);
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t=Mathf.Clamp01(t);
			float d=Dot(a,b);
			if (d<0) { b=new Quaternion(-b.x,-b.y,-b.z,-b.w); d=-d; }
			float wa, wb;
			if (d>0.9995f) { wa=1-t; wb=t; }
			else
			{
				double th=Math.Acos(d), s=Math.Sin(th);
				wa=(float)(Math.Sin((1-t)*th)/s);
				wb=(float)(Math.Sin(t*th)/s);
			}
			return Normalize(new Quaternion(a.x*wa+b.x*wb,a.y*wa+b.y*wb,a.z*wa+b.z*wb,a.w*wa+b.w*wb));
		}

		public override bool Equals(object o) { return o is Quaternion q && x==q.x && y==q.y && z==q.z && w==q.w; }
		public override int GetHashCode() { return x.GetHashCode()^y.GetHashCode()^z.GetHashCode()^w.GetHashCode(); }
		public override string ToString() { return "("+x.ToString("F5")+", "+y.ToString("F5")+", "+z.ToString("F5")+", "+w.ToString("F5")+")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r=r; this.g=g; this.b=b; this.a=a; }
		public static Color red { get { return new Color(1,0,0,1); } }
		public static Color green { get { return new Color(0,1,0,1); } }
		public static Color white { get { return new Color(1,1,1,1); } }
		public static bool operator ==(Color x, Color y)
		{
			float dr=x.r-y.r, dg=x.g-y.g, db=x.b-y.b, da=x.a-y.a;
			return dr*dr+dg*dg+db*db+da*da<9.999999e-11f;
		}
		public static bool operator !=(Color x, Color y) { return !(x==y); }
		public override bool Equals(object o) { return o is Color c && r==c.r && g==c.g && b==c.b && a==c.a; }
		public override int GetHashCode() { return r.GetHashCode()^g.GetHashCode()^b.GetHashCode()^a.GetHashCode(); }
		public override string ToString() { return "RGBA("+r.ToString("F3")+", "+g.ToString("F3")+", "+b.ToString("F3")+", "+a.ToString("F3")+")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Max(float a, float b) { return a>b ? a : b; }
		public static float Max(params float[] values) { float m=values.Length>0 ? values[0] : 0; foreach (float v in values) if (v>m) m=v; return m; }
		internal static float Clamp(float v, float min, float max) { return v<min ? min : v>max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v,0,1); }
		public static float Lerp(float a, float b, float t) { return a+(b-a)*Clamp01(t); }
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with a fixed value here and reseeded by Host.Reset, so every run
		/// draws the same sequence. Unity starts from a different seed each launch.
		/// </summary>
		internal const int Seed=12345;
		internal static System.Random rng=new System.Random(Seed);
		/// <summary>min inclusive, max exclusive (min when max &lt;= min).</summary>
		public static int Range(int min, int max) { return max<=min ? min : rng.Next(min,max); }
		/// <summary>min and max inclusive.</summary>
		public static float Range(float min, float max) { return min+(max-min)*value; }
		public static float value { get { return (float)(rng.Next(0x1000001)/(double)0x1000000); } }
	}
}
