using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The map scenes' traffic crossing, effect objects and the "Games" object's sounds, made in code
/// as a scene would hold them (blank clips and meshes).
/// </summary>
public static class MapExtras
{
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>
	/// Two straight roads crossing at the parent's origin: H along x, V along z, each fed by its own
	/// SpawnPool (waypoints: the road's two ends). The RoadController's trigger boxes sit on each road
	/// 8 units before the crossing.
	/// </summary>
	public static void Traffic(Transform parent)
	{
		var root = new GameObject("Traffic");
		root.transform.SetParent(parent, false);
		Pool(root.transform, "SpawnPoolH", new Vector3(-60, 0, 0), new Vector3(120, 0, 0), 90);
		Pool(root.transform, "SpawnPoolV", new Vector3(0, 0, -60), new Vector3(0, 0, 120), 0);

		var road = new GameObject("RoadController");
		road.transform.SetParent(root.transform, false);
		Check(road.transform, "RoadCheckH", RoadType.H, new Vector3(-8, 1, 0), new Vector3(1, 2, 5));
		Check(road.transform, "RoadCheckV", RoadType.V, new Vector3(0, 1, -8), new Vector3(5, 2, 1));
		road.AddComponent<RoadController>();
	}

	static void Pool(Transform root, string name, Vector3 start, Vector3 toEnd, float yaw)
	{
		var pool = new GameObject(name);
		pool.transform.SetParent(root, false);
		pool.transform.localPosition = start;
		// Waypoints in hierarchy order: the start (where a spawned car first appears) and the end.
		var w0 = new GameObject("Waypoint0");
		w0.transform.SetParent(pool.transform, false);
		var w1 = new GameObject("Waypoint1");
		w1.transform.SetParent(pool.transform, false);
		w1.transform.localPosition = toEnd;
		var sp = pool.AddComponent<SpawnPool>();
		sp.CarList = new List<GameObject>();
		foreach (var car in new[] { "CarRed", "CarBlue", "CarTruck" })
		{
			var prefab = MakeCar(car);
			prefab.transform.rotation = Quaternion.Euler(0, yaw, 0);
			sp.CarList.Add(Host.Prefab(prefab));
		}
		sp.minSpawnTimeOut = 4;
		sp.maxSpawnTimeOut = 8;
	}

	/// <summary>A car body: 2x1.5x4 box collider and the ray spot just ahead of its front.</summary>
	public static GameObject MakeCar(string name)
	{
		var car = new GameObject(name);
		var box = car.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 0.75f, 0);
		box.size = new Vector3(2, 1.5f, 4);
		var spot = new GameObject("RaycastSpot");
		spot.transform.SetParent(car.transform, false);
		spot.transform.localPosition = new Vector3(0, 1, 2.5f);
		return car;
	}

	static void Check(Transform road, string name, RoadType type, Vector3 pos, Vector3 size)
	{
		var go = new GameObject(name);
		go.transform.SetParent(road, false);
		go.transform.localPosition = pos;
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		go.AddComponent<RoadCheck>().RoadType = type;
	}

	/// <summary>A flickering light, a camera-facing billboard and a particle mesh billboard.</summary>
	public static void Effects()
	{
		var light = new GameObject("WFX_FlickerLight");
		light.transform.position = new Vector3(5, 4, 5);
		light.AddComponent<Light>();
		light.AddComponent<WFX_LightFlicker>().time = 0.1f;
		light.AddComponent<LightWatch>();

		var bb = new GameObject("BBFull");
		bb.transform.position = new Vector3(-5, 3, 10);
		bb.AddComponent<BBFull>()._RotSpeed = 90;

		var pm = new GameObject("WFX_ParticleMesh");
		pm.transform.position = new Vector3(0, 2, 12);
		pm.transform.rotation = Quaternion.Euler(0, 45, 0);
		// The renderer's mesh is set before the billboard's Awake copies it.
		pm.AddComponent<ParticleSystemRenderer>().mesh = quad = Quad();
		pm.AddComponent<WFX_ParticleMeshBillboard>();
	}

	static Mesh quad;

	/// <summary>The shared mesh asset: a unit quad facing -z.</summary>
	public static Mesh Quad()
	{
		var m = new Mesh();
		m.vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0) };
		return m;
	}

	/// <summary>
	/// The sound components of a "Games" object, with blank clips for every clip field left empty;
	/// with play, also the in-game ambience player and the scene's GameSoundResPlayR clips.
	/// </summary>
	public static void Sounds(GameObject games, bool play)
	{
		var res = games.GetComponent<GameSoundResR>();
		if (res == null)
			res = games.AddComponent<GameSoundResR>();
		Clips(res);
		if (games.GetComponent<GameSoundManager>() == null)
			games.AddComponent<GameSoundManager>();
		if (games.GetComponent<SoundLog>() == null)
			games.AddComponent<SoundLog>();
		if (!play)
			return;
		if (games.GetComponent<GameSoundManagerPlay>() == null)
			games.AddComponent<GameSoundManagerPlay>();
		var resPlay = games.GetComponent<GameSoundResPlayR>();
		if (resPlay == null)
			resPlay = Object.FindObjectOfType<GameSoundResPlayR>();
		if (resPlay == null)
			resPlay = games.AddComponent<GameSoundResPlayR>();
		Clips(resPlay);
		if (resPlay.GetComponent<SoundLog>() == null)
			resPlay.gameObject.AddComponent<SoundLog>();
	}

	/// <summary>
	/// Example-side listener: logs "sound: clip" when one of its object's sources starts a clip (and
	/// "sound: stop clip" when a looping one stops), since nothing is heard here.
	/// </summary>
	public class SoundLog : MonoBehaviour
	{
		readonly Dictionary<AudioSource, AudioClip> playing = new Dictionary<AudioSource, AudioClip>();
		readonly Dictionary<AudioSource, double> starts = new Dictionary<AudioSource, double>();
		// The stand-in's private start stamp shows a restart of the clip already playing.
		static readonly FieldInfo start = typeof(AudioSource).GetField("startTime", All);

		void Update()
		{
			foreach (var s in GetComponentsInChildren<AudioSource>())
			{
				playing.TryGetValue(s, out var was);
				starts.TryGetValue(s, out var t);
				double st = start == null ? 0 : System.Convert.ToDouble(start.GetValue(s));
				if (s.isPlaying && (was != s.clip || st != t))
					Debug.Log("sound: " + s.clip.name + (s.loop ? " (loop)" : ""));
				else if (!s.isPlaying && was != null && s.loop)
					Debug.Log("sound: stop " + was.name);
				playing[s] = s.isPlaying ? s.clip : null;
				starts[s] = st;
			}
		}
	}

	/// <summary>Example-side: counts the flickering light's toggles for the effects line.</summary>
	public class LightWatch : MonoBehaviour
	{
		public int toggles;
		public float interval;
		float at;
		bool was = true;

		void Update()
		{
			bool on = GetComponent<Light>().enabled;
			if (on == was)
				return;
			toggles++;
			interval = Time.time - at;
			at = Time.time;
			was = on;
		}
	}

	/// <summary>The effects' state: the light's toggles, the billboard's aim and roll, the particle mesh.</summary>
	static string EffectsState()
	{
		var parts = new List<string>();
		var w = Object.FindObjectOfType<LightWatch>();
		if (w != null)
			parts.Add(string.Format(Inv, "light {0}, {1} toggles, every {2:0.00} s", w.GetComponent<Light>().enabled ? "on" : "off", w.toggles, w.interval));
		var bb = Object.FindObjectOfType<BBFull>();
		if (bb != null && bb._Camera != null)
		{
			Vector3 f = bb.transform.forward, d = bb._Camera.transform.position - bb.transform.position;
			float cos = (f.x * d.x + f.y * d.y + f.z * d.z) / (f.magnitude * d.magnitude);
			parts.Add(string.Format(Inv, "BBFull faces {0} (off by {1:0.0} deg), roll {2:0} deg", bb._Camera.name,
				System.Math.Acos(System.Math.Min(1, cos)) * 180 / System.Math.PI, bb._Rot));
		}
		var pm = Object.FindObjectOfType<WFX_ParticleMeshBillboard>();
		if (pm != null && quad != null)
			parts.Add("particle mesh copy v0 " + pm.GetComponent<ParticleSystemRenderer>().mesh.vertices[0] + ", shared v0 " + quad.vertices[0]);
		var tracers = Object.FindObjectsOfType(typeof(Move));
		if (tracers.Length > 0)
		{
			var last = (Move)tracers[tracers.Length - 1];
			parts.Add(string.Format("{0} tracers, last at {1} heading {2}", tracers.Length, last.transform.position, last.transform.forward));
		}
		return parts.Count == 0 ? "" : "effects: " + string.Join(" | ", parts);
	}

	/// <summary>Blank clips for comp's empty clip fields (one, or an array of three).</summary>
	public static void Clips(object comp)
	{
		foreach (var f in comp.GetType().GetFields(All))
		{
			if (f.FieldType == typeof(AudioClip) && (AudioClip)f.GetValue(comp) == null)
				f.SetValue(comp, Clip(f.Name, f.Name == "menuSound" ? 30 : 0.3f));
			else if (f.FieldType == typeof(AudioClip[]) && (f.GetValue(comp) as AudioClip[] ?? new AudioClip[0]).Length == 0)
				f.SetValue(comp, new[] { Clip(f.Name + "_0", 6), Clip(f.Name + "_1", 8), Clip(f.Name + "_2", 5) });
		}
	}

	static AudioClip Clip(string name, float seconds)
	{
		return AudioClip.Create(name, (int)(seconds * 8000), 1, 8000, false);
	}

	static readonly Dictionary<CarController, int> carNumbers = new Dictionary<CarController, int>();
	static int carsSeen;
	static RoadController carsRoad;
	static readonly System.Globalization.CultureInfo Inv = System.Globalization.CultureInfo.InvariantCulture;

	/// <summary>
	/// One line per car: its number (in order first seen), name, road, position and what holds it
	/// ("red" light, "car" ahead, or "driving"); then how many seen cars are gone.
	/// </summary>
	public static string CarsState()
	{
		// A new crossing (scene load) starts the numbering again.
		var rc = Object.FindObjectOfType<RoadController>();
		if (!ReferenceEquals(rc, carsRoad))
		{
			carsRoad = rc;
			carNumbers.Clear();
			carsSeen = 0;
		}
		var sb = new StringBuilder();
		var alive = new HashSet<CarController>();
		foreach (var o in Object.FindObjectsOfType(typeof(CarController)))
		{
			var car = (CarController)o;
			alive.Add(car);
			if (!carNumbers.TryGetValue(car, out var n))
				carNumbers[car] = n = ++carsSeen;
			var p = car.transform.position;
			var carPause = (bool)typeof(CarController).GetField("CheckCarPause", All).GetValue(car);
			var road = car.transform.parent != null ? car.transform.parent.name.Replace("SpawnPool", "") : "?";
			sb.AppendLine(string.Format(Inv, "car {0} {1} road {2} at ({3:0.0}, {4:0.0}) speed {5:0.0} {6}", n, car.name, road,
				p.x, p.z, car.moveSpeed, car.CheckRoadPause ? "paused: red" : carPause ? "paused: car ahead" : "driving"));
		}
		int gone = 0;
		foreach (var k in new List<CarController>(carNumbers.Keys))
			if (!alive.Contains(k))
			{
				carNumbers.Remove(k);
				gone++;
			}
		string lights = rc == null ? "" : " green " + rc.CanMoveRoadEnum;
		sb.AppendLine(string.Format(Inv, "cars: {0} now, {1} spawned so far, {2} gone since last state{3}", alive.Count, carsSeen, gone, lights));
		sb.Append(EffectsState());
		return sb.ToString();
	}
}
