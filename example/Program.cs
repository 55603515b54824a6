// The start: builds scene 0 (menu, fps1 or inventory UI), registers the map scenes, then plays the
// engine's part one command a line from standard input (the commands are listed in README).
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Sim.Start(args.Length > 0 ? args[0] : "menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Sim.Exec(line);
		}
	}
}

public static class Sim
{
	public static string ui;

	const string Usage = "commands: click Type.Method Button | slider Type.field value | input Type.field text"
		+ " | key Escape|A | press | release | wait seconds | pause | resume | hit N [head]"
		+ " | send GameR.AddCoins n | send Purchase.PayItemByAds n | show | state";

	/// <summary>A fresh run: scene 0 "menu" built by the chosen UI, then "map1".."map5".</summary>
	public static void Start(string which)
	{
		ui = which;
		Host.Reset();
		Wire.Forget();
		Action scene0 = MenuScene.Build;
		if (which == "fps1") scene0 = Fps1Scene.Build;
		else if (which == "inventory") scene0 = InventoryScene.Build;
		else if (which != "menu") Console.WriteLine("unknown UI " + which + " (menu, fps1, inventory): using menu");
		Host.RegisterScene("menu", scene0);
		for (int n = 1; n <= 5; n++)
		{
			int k = n;
			Host.RegisterScene("map" + k, () => MapScene.Build(k));
		}
		Host.LoadScene("menu");
		Host.Frame();
	}

	/// <summary>Runs one command; prints and returns its output (with the logs it caused).</summary>
	public static string Exec(string line)
	{
		StringBuilder sb = new StringBuilder();
		Action<string> prev = Debug.onLog;
		Debug.onLog = s => { sb.AppendLine(s); if (prev != null) prev(s); };
		Action<string> outp = s => { sb.AppendLine(s); Console.WriteLine(s); };
		try
		{
			Run(line.Trim(), outp);
		}
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			string at = e.StackTrace == null ? string.Empty : e.StackTrace.Split('\n')[0].Trim();
			outp("error: " + e.GetType().Name + ": " + e.Message + " " + at);
		}
		finally
		{
			Debug.onLog = prev;
		}
		return sb.ToString();
	}

	static void Run(string line, Action<string> outp)
	{
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string rest = w.Length > 2 ? string.Join(" ", w, 2, w.Length - 2) : null;
		switch (w[0])
		{
			case "click":
				if (rest == null) break;
				Click(w[1], rest, outp);
				return;
			case "slider":
				if (rest == null) break;
				UISlider sl = (UISlider)Field(w[1]);
				sl.value = float.Parse(rest, CultureInfo.InvariantCulture);
				EventDelegate.Execute(sl.onChange);
				Host.Frame();
				return;
			case "input":
				if (rest == null) break;
				((UILabel)Field(w[1])).text = rest;
				Host.Frame();
				return;
			case "key":
				if (w.Length < 2) break;
				Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Host.Frame();
				return;
			case "press":
				// NGUI sends OnPress to the pressed button's object.
				Comp("FireBtnClick").SendMessage("OnPress", true);
				Host.Frame();
				return;
			case "release":
				// The finger comes off the button also when the HUD was hidden meanwhile.
				FireBtnClick.bPressedFireBtn = false;
				Host.Frame();
				return;
			case "wait":
				if (w.Length < 2) break;
				Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				return;
			case "pause":
			case "resume":
				Host.Pause(w[0] == "pause");
				Host.Frame();
				return;
			case "hit":
				if (w.Length < 2) break;
				Hit(int.Parse(w[1]), w.Length > 2 && w[2] == "head", outp);
				return;
			case "send":
				if (rest == null || (w[1] != "GameR.AddCoins" && w[1] != "Purchase.PayItemByAds")) break;
				Send(w[1], rest);
				return;
			case "show":
				Show(outp);
				return;
			case "state":
				State(outp);
				return;
		}
		outp(Usage);
	}

	/// <summary>The scene's component of that type (by class name); throws when there is none.</summary>
	static Component Comp(string typeName)
	{
		Type t = Wire.Type(typeName);
		if (t == null) throw new ArgumentException("no class " + typeName);
		Component c = Wire.Find(t);
		if (c == null) throw new ArgumentException("no active " + typeName + " in scene " + Host.sceneName);
		return c;
	}

	static object Field(string typeField)
	{
		string[] tf = typeField.Split('.');
		return Wire.Get(Comp(tf[0]), tf[1]);
	}

	/// <summary>*Response* methods are reached through BtnClick (btnname), the others (NGUI OnClick
	/// handlers) through a UIButton whose onClick calls component.Method.</summary>
	static void Click(string typeMethod, string path, Action<string> outp)
	{
		string[] tm = typeMethod.Split('.');
		Component c = Comp(tm[0]);
		Type type = Wire.Type(tm[0]);
		GameObject b = null;
		// The button under one of Type's objects (a shown one first) ...
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(type))
		{
			GameObject g = Wire.FindUnder(((Component)o).gameObject, path);
			if (g == null || (b != null && !Wire.Shown(g))) continue;
			b = g;
			c = (Component)o;
			if (Wire.Shown(g)) break;
		}
		// ... else the object at that path that is (or is under) one of Type's objects.
		if (b == null)
		{
			b = Wire.FindUnder(null, path);
			Component owner = null;
			for (Transform t = b == null ? null : b.transform; t != null && owner == null; t = t.parent)
			{
				owner = Wire.Comp(t.gameObject, type);
			}
			if (owner == null)
			{
				outp("no button " + path + " under a " + tm[0]);
				return;
			}
			c = owner;
		}
		if (!Wire.Shown(b)) outp("note: " + Wire.Path(b.transform) + " is hidden");
		if (tm[1].Contains("Response"))
		{
			BtnClick bc = b.GetComponent<BtnClick>();
			if (bc == null) bc = b.AddComponent<BtnClick>();
			bc.target = c.gameObject;
			bc.functionName = tm[1];
			bc.OnClick();
		}
		else
		{
			UIButton ub = b.GetComponent<UIButton>();
			if (ub == null) ub = b.AddComponent<UIButton>();
			if (!ub.onClick.Exists(d => d.target == c && d.methodName == tm[1]))
			{
				ub.onClick.Clear();
				ub.onClick.Add(new EventDelegate((MonoBehaviour)c, tm[1]));
			}
			ub.OnClick();
		}
		Host.Frame();
	}

	/// <summary>Turns the main camera to the n-th (1-based) active "Gangsters" object's head (the top of
	/// its 2 m collider) or body and fires one shot: the fire button held for one frame.</summary>
	static void Hit(int n, bool head, Action<string> outp)
	{
		GameObject[] gs = GameObject.FindGameObjectsWithTag("Gangsters");
		if (n < 1 || n > gs.Length)
		{
			outp("no gangster " + n + " (" + gs.Length + " alive)");
			return;
		}
		outp("hit " + gs[n - 1].name + (head ? " (head)" : string.Empty));
		Camera.main.transform.LookAt(gs[n - 1].transform.position + Vector3.up * (head ? 0.9f : 0f));
		int bullets = GameR.weaponManager.GetCurSelectWeapon().getBullets();
		FireBtnClick.bPressedFireBtn = true;
		Host.Frame();
		FireBtnClick.bPressedFireBtn = false;
		if (GameR.weaponManager.GetCurSelectWeapon().getBullets() == bullets) outp("no shot: the weapon is empty, reloading or not ready");
	}

	/// <summary>What the native SDK's UnitySendMessage does: the method gets a string. What it
	/// throws goes to Exec's error line.</summary>
	static void Send(string typeMethod, string arg)
	{
		string[] tm = typeMethod.Split('.');
		Component c = Comp(tm[0]);
		c.GetType().GetMethod(tm[1], new[] { typeof(string) }).Invoke(c, new object[] { arg });
		Host.Frame();
	}

	/// <summary>The screen: every shown label with text, as "path: text"; then the shown sprites
	/// that have an atlas (name and size) or a tint (colour), and the shown sliders' values.</summary>
	static void Show(Action<string> outp)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			UILabel l = (UILabel)o;
			if (!Wire.Shown(l.gameObject) || string.IsNullOrEmpty(l.text)) continue;
			outp(Wire.Path(l.transform) + ": " + l.text.Replace("\r\n", " ").Replace("\n", " "));
		}
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UISprite)))
		{
			UISprite sp = (UISprite)o;
			if (!Wire.Shown(sp.gameObject)) continue;
			if (sp.atlas != null) outp(Wire.Path(sp.transform) + ": [sprite " + sp.spriteName + " " + sp.width + "x" + sp.height + "]");
			else if (sp.color != Color.white) outp(Wire.Path(sp.transform) + ": [" + sp.color + "]");
		}
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UISlider)))
		{
			UISlider sl = (UISlider)o;
			if (Wire.Shown(sl.gameObject)) outp(Wire.Path(sl.transform) + ": [slider " + sl.value.ToString("0.00", CultureInfo.InvariantCulture) + "]");
		}
	}

	static void State(Action<string> outp)
	{
		string s = "gameState: " + GameR.gameState;
		PlayerR p = PlayerRManager.player;
		if (p != null)
		{
			WeaponR gun = GameR.weaponManager == null ? null : GameR.weaponManager.GetWeapon(p.curSelectedGun);
			s += " | coins: " + p.coins + " | blood: " + p.blood + " | gun: " + p.curSelectedGun + (gun != null ? " " + gun.name : string.Empty);
		}
		s += " | scene: " + Host.sceneName;
		if (GameR.mapManager != null) s += " | curMapIndex: " + GameR.mapManager.curMapIndex;
		if (GameR.modeManager != null) s += " | mode: " + GameR.modeManager.curMode;
		outp(s);
		if (Host.sceneName.StartsWith("map"))
		{
			WeaponBehavior wb = Camera.main.GetComponent<CameraKick>().weaponObj.GetComponentInChildren<WeaponBehavior>();
			outp("weapon: " + wb.name + " | zoomFOV: " + wb.zoomFOV.ToString("0.##", CultureInfo.InvariantCulture) + " | bullets/clips: " + wb.bullets + "/" + wb.clips);
			string cars = MapExtras.CarsState();
			if (!string.IsNullOrEmpty(cars)) outp(cars.TrimEnd());
		}
		if (ui == "inventory") outp(InventoryScene.State());
	}
}
