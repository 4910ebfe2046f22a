// Plays Unity's part for the scripts in src/: builds the scene they expect, runs the frames and
// reports input, collisions and triggers. It keeps no game logic of its own.
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	public static GameObject player, rightWall, leftWall, topWall, metalp, metaln, chave, hatch, panel, door, sign;
	public static Bruno bruno;
	public static GUI_bar bar;
	static HashSet<GameObject> started;

	// A fresh scene, as Unity loads it.
	public static void Build ()
	{
		GameObject.scene.Clear();
		started = new HashSet<GameObject>();
		Time.time = 0;
		Time.deltaTime = 0.05f;
		player = Place("Bruno", "Player", 0, 0);
		bruno = player.AddComponent<Bruno>();
		bar = player.AddComponent<GUI_bar>();
		bar.bars = new Texture[19];
		for (int i = 0; i < bar.bars.Length; i++)
			bar.bars[i] = new Texture { name = "bar" + i };
		bruno.wavePrefab = new GameObject("wave", true) { tag = "wave" };
		bruno.wavePrefab.AddComponent<wave>().prefEffect = new GameObject("effect", true);
		bruno.magnetPrefab = new GameObject("magnet", true);
		bruno.magnetPrefab.AddComponent<magnet>();
		GameObject particle = Child(bruno.magnetPrefab, "particle");
		Child(particle, "glow");
		Child(particle, "spark");
		Child(bruno.magnetPrefab, "image");
		rightWall = Place("right wall", "parede", 4, 0, 0.2f, 10);
		leftWall = Place("left wall", "parede", -4, 0, 0.2f, 10);
		topWall = Place("top wall", "parede", 0, 4, 10, 0.2f);
		metalp = Place("iron", "metalp", 2, -1.5f);
		metaln = Place("lodestone", "metaln", -2, -1.5f);
		chave = Place("key", "chave", 0.5f, -1.25f);
		hatch = Place("hatch", "escotilha", 3, 3);
		hatch.AddComponent<escotilha>();
		door = Place("door", "Untagged", -2, -3);
		Child(door, "closed");
		Child(door, "opened").active = false;
		panel = Place("door panel", "Untagged", 0, -3, 1, 0.2f);
		panel.AddComponent<painelPorta>().porta = door;
		sign = Place("sign", "Untagged", -3, 1);
		sign.AddComponent<GUI_Tutorial>().text = "Roll the mouse wheel to trade range for force.";
	}

	static GameObject Place (string name, string tag, float x, float y, float width = 1, float height = 1)
	{
		GameObject placed = new GameObject(name) { tag = tag };
		placed.transform.position = new Vector3(x, y, 0);
		placed.transform.localScale = new Vector3(width, height, 1);
		return placed;
	}

	static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject(name, parent.prefab);
		child.transform.SetParent(parent.transform);
		return child;
	}

	// One frame: Start for objects new to it, then Update and OnGUI for every live object. The key
	// and the wheel hold for this frame only.
	public static void Frame (string key = null, float wheel = 0)
	{
		Input.keyDown = key;
		Input.scrollWheel = wheel;
		GameObject[] live = GameObject.Live();
		foreach (GameObject g in live)
			if (started.Add(g))
				g.SendMessage("Start");
		foreach (GameObject g in live)
			g.SendMessage("Update");
		foreach (GameObject g in live)
			g.SendMessage("OnGUI");
		Input.keyDown = null;
		Input.scrollWheel = 0;
		Time.time += Time.deltaTime;
	}

	public static void Run (float seconds)
	{
		for (float end = Time.time + seconds; Time.time < end - Time.deltaTime / 2; )
			Frame();
	}

	public static bool Alive (GameObject g)
	{
		return System.Array.IndexOf(GameObject.Live(), g) >= 0;
	}

	// Runs frames (at most 1000) until mover comes within 0.25 of target's box, then reports the
	// collision to both at the box's nearest point.
	public static void RunUntilHit (GameObject mover, GameObject target)
	{
		for (int frame = 0; frame < 1000; frame++)
		{
			Vector3 at = mover.transform.position, centre = target.transform.position, size = target.transform.localScale;
			Vector2 point = new Vector2(System.Math.Clamp(at.x, centre.x - size.x / 2, centre.x + size.x / 2), System.Math.Clamp(at.y, centre.y - size.y / 2, centre.y + size.y / 2));
			if (Vector3.Distance(at, new Vector3(point.x, point.y, 0)) < 0.25f)
			{
				Hit(mover, target, point);
				return;
			}
			Frame();
		}
	}

	public static void Hit (GameObject a, GameObject b, Vector2 point)
	{
		ContactPoint2D[] contacts = { new ContactPoint2D { point = point } };
		a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b, contacts = contacts });
		b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a, contacts = contacts });
	}

	// Reports other staying in (OnTriggerStay2D) or leaving (OnTriggerExit2D) target's trigger.
	public static void Trigger (GameObject target, string message, GameObject other)
	{
		target.SendMessage(message, new Collider2D { gameObject = other });
	}
}
