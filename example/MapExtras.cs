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

		var bb = new GameObject("BBFull");
		bb.transform.position = new Vector3(-5, 3, 10);
		bb.AddComponent<BBFull>()._RotSpeed = 90;

		var pm = new GameObject("WFX_ParticleMesh");
		pm.transform.position = new Vector3(0, 2, 12);
		// The renderer's mesh is set before the billboard's Awake copies it.
		pm.AddComponent<ParticleSystemRenderer>().mesh = Quad();
		pm.AddComponent<WFX_ParticleMeshBillboard>();
	}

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
	}

	static void Clips(object comp)
	{
		foreach (var f in comp.GetType().GetFields(All))
		{
			if (f.FieldType == typeof(AudioClip) && (AudioClip)f.GetValue(comp) == null)
				f.SetValue(comp, Clip(f.Name, f.Name == "menuSound" ? 30 : 1));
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
	static string carsScene;

	/// <summary>
	/// One line per car: its number (in order first seen), name, road, position and what holds it
	/// ("red" light, "car" ahead, or "driving"); then how many seen cars are gone.
	/// </summary>
	public static string CarsState()
	{
		if (carsScene != Host.sceneName)
		{
			carsScene = Host.sceneName;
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
			sb.AppendLine(string.Format("car {0} {1} road {2} at ({3:0.0}, {4:0.0}) speed {5:0.0} {6}", n, car.name, road,
				p.x, p.z, car.moveSpeed, car.CheckRoadPause ? "paused: red" : carPause ? "paused: car ahead" : "driving"));
		}
		int gone = 0;
		foreach (var k in new List<CarController>(carNumbers.Keys))
			if (!alive.Contains(k))
			{
				carNumbers.Remove(k);
				gone++;
			}
		var rc = Object.FindObjectOfType<RoadController>();
		string lights = rc == null ? "" : " green " + rc.CanMoveRoadEnum;
		sb.Append(string.Format("cars: {0} now, {1} spawned so far, {2} gone since last state{3}", alive.Count, carsSeen, gone, lights));
		return sb.ToString();
	}
}
