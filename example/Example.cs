// The host's part: lays out the menu (build index 0) and the level (1) on the stand-in in stubs/,
// then plays one typed line a frame and prints what the frame left.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	static int frame;

	public static void Main()
	{
		Open(0);
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
			Console.WriteLine(Play(line));
	}

	public static void Open(int level)
	{
		Time.deltaTime = .02f;
		Engine.Scenes = new Action[] { () => O("Menu", 0, 0, null, typeof(MenuScript)), Level };
		Engine.Load(level);
	}

	// "H V MX MY [words]": the axes, the mouse in pixels, then the keys held and the menu buttons clicked.
	public static string Play(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float F(int i) => i < w.Length && float.TryParse(w[i], out var f) ? f : 0;
		Input.axes["Horizontal"] = F(0);
		Input.axes["Vertical"] = F(1);
		Input.mousePosition = new Vector3(F(2), F(3));
		Input.keys = w;
		foreach (var b in w.Where(s => s.EndsWith("Button")))
			foreach (var g in Engine.All.ToArray()) g.SendMessage(b);
		Engine.Frame();
		var s = $"{++frame} {Application.loadedLevel} {Player.buttonScore}";
		foreach (var g in Engine.All.Where(g => g.activeSelf))
		{
			var t = g.transform;
			s += $" | {g.name} {t.position.x:F2} {t.position.y:F2} {Mathf.Atan2(t.rotation.z, t.rotation.w) * 2 * Mathf.Rad2Deg:F0}";
			if (g.GetComponent<Animator>() is { } a)
				foreach (var n in a.bools.Where(p => p.Value).Select(p => p.Key).Concat(a.triggers))
					s += " " + n;
		}
		return s;
	}

	static void Level()
	{
		var p = O("Player", 0, 0, false, typeof(Animator));
		p.AddComponent<Rigidbody2D>().drag = 2;
		p.AddComponent<Player>().Speed = 20;
		var c = O("MainCamera", 0, 0, null, typeof(Camera), typeof(CameraScript)).transform;
		c.position = new Vector3(0, 0, -10);
		c.parent = O("CamTarget", 0, 0, null).transform.parent = p.transform;
		var u = p.AddComponent<PlayerUIManager>();
		u.ButtonGoal = 2;
		u.Key = O("Key", 0, 3, true);
		u.DoorLock = O("DoorLock", 0, -3, null);
		O("Door", 0, -3, true);
		u.Exit = O("Exit", 6, 0, true);
		O("Win", 8, 0, true);
		u.DoorText = Text("DoorText");
		u.ExitText = Text("ExitText");
		u.WinText = Text("WinText");
		O("Button1", 3, 0, false, typeof(Animator), typeof(ButtonScipt));
		O("Button2", -3, 0, false, typeof(Animator), typeof(ButtonScipt));
		var e = O("Enemy", 2, -10, true, typeof(Animator)).AddComponent<Enemy>();
		e.Speed = .05f;
		e.DetectionRadius = 3;
		O("Roof", -6, 0, true, typeof(Animator), typeof(RoofScript));
		O("Wall", -3, 5, false);
		foreach (var x in new[] { -3, 3 })
			O("Bullet" + x, x, 5, true).AddComponent<Bullet>().LifeTime = 2;
	}

	static Text Text(string name) => O(name, 0, 0, null, typeof(Text)).GetComponent<Text>();

	// An object tagged with its name, at x y, with a box collider unless trigger is null.
	static GameObject O(string name, float x, float y, bool? trigger, params Type[] parts)
	{
		var g = new GameObject(name) { tag = name };
		g.transform.position = new Vector3(x, y);
		if (trigger is bool t)
			g.AddComponent<BoxCollider2D>().isTrigger = t;
		foreach (var c in parts)
			g.AddComponent(c);
		return g;
	}
}
