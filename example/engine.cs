// The start: does the engine's part for the scripts in src/. It builds the scene "mainLevel" in code, runs its
// frames and reads typed commands, one a line, printing a line of the game's state after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class engine {
	static HashSet<GameObject> started = new HashSet<GameObject>();

	static void Main (){
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Command(line));
	}

	// A prefab is not live: it gets no frames until it is instantiated.
	static GameObject Make (string name, float x, float y, string tag = "Untagged", bool live = true){
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		if (!live) GameObject.scene.Remove(made);
		return made;
	}

	// The scene "mainLevel", as the scene file would hold it.
	public static void Build (){
		GameObject.scene.Clear();
		GameObject ship = Make("ship", 0, 0);
		ship.AddComponent<Collider2D>();
		playerMovement movement = ship.AddComponent<playerMovement>();
		movement.PlayerObject = ship;
		movement.TempRB = ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<Player>();
		GameObject bottomGUI = Make("bottomGUI", 0, -4);
		bottomGUI.AddComponent<itemStorage>();
		projectileSpawn spawn = ship.AddComponent<projectileSpawn>();
		spawn.PlayerObject = ship;
		spawn.bottomGUI = bottomGUI;
		Make("restartButton", 4, 4).AddComponent<restartLevel>();
		Make("energyEquip", -1, -3);
		Make("missileEquip", 1, -3);
		Make("asteroid", 0, 5, "Destructible").AddComponent<Collider2D>();

		GameObject weaponDust = Make("weaponDust", 0, 0, live: false), weaponParticle = Make("weaponParticle", 0, 0, live: false);
		GameObject[] storage = new GameObject[8], weaponArray = new GameObject[4];
		for (int count = 0; count < storage.Length; count++) storage[count] = Make("storage", count - 3.5f, -4);
		string[] weapons = { "singleBlast", "dualBlast", "streamLaser", "smallMissile" };
		for (int count = 0; count < weapons.Length; count++) {
			weaponArray[count] = Make(weapons[count], 0, 0, live: false);
			projectileMovement shot = weaponArray[count].AddComponent<projectileMovement>();
			shot.PlayerObject = ship;
			shot.weaponDust = weaponDust;
			shot.weaponParticle = weaponParticle;
			shot.Speed = count < 3 ? 10 : 6;
			shot.Life = 2;
		}
		for (int count = 0; count < weapons.Length; count++) {
			weaponEquip item = Make(weapons[count] + "Object", count - 3.5f, -4, count < 3 ? "Energy" : "Missile").AddComponent<weaponEquip>();
			item.storage = storage;
			item.weaponArray = weaponArray;
			item.PlayerObject = ship;
			item.bottomGUI = bottomGUI;
		}
	}

	// One frame: time moves on, destroyed objects go, new scripts get Start, all get Update, then a level asked for loads.
	static void Frame (){
		Time.time += Time.deltaTime;
		GameObject.scene.RemoveAll(o => o.destroyTime <= Time.time);
		GameObject[] live = GameObject.scene.ToArray();
		foreach (GameObject o in live) if (started.Add(o)) o.SendMessage("Start");
		foreach (GameObject o in live) o.SendMessage("Update");
		string level = Application.loading;
		Application.loading = null;
		if (level == "mainLevel") Build();
	}

	// frames N [Axis=value ...] [Button ...] | click NAME | hit NAME
	public static string Command (string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		string clicked = "";
		if (words.Length > 1 && words[0] == "frames" && int.TryParse(words[1], out int frames)) {
			foreach (string held in words.Skip(2)) {
				string[] pair = held.Split('=');
				Input.held[pair[0]] = pair.Length > 1 ? float.Parse(pair[1], CultureInfo.InvariantCulture) : 1;
			}
			Input.down.UnionWith(Input.held.Keys);
			for (int count = 0; count < frames; count++) { Frame(); Input.down.Clear(); }
			Input.held.Clear();
		}
		else if (target != null && words[0] == "click") {
			target.SendMessage("OnMouseDown");
			clicked = $" {target.name} at {target.transform.position}";
		}
		else if (target != null && words[0] == "hit") {
			foreach (GameObject shot in GameObject.scene.ToArray())
				if (shot.GetComponent<projectileMovement>() != null) shot.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
		}
		else return "unknown command or name: " + line;

		Quaternion heading = GameObject.Find("ship").transform.rotation;
		IEnumerable<string> live = GameObject.scene.GroupBy(o => o.name).Select(g => g.Key + "=" + g.Count());
		return $"time {Time.time:F2} heading {Math.Atan2(heading.z, heading.w) * 360 / Math.PI:F1} speedVector {Player.speedVector}"
			+ $" itemArray {string.Join("", itemStorage.itemArray)} energyEquip {itemStorage.energyEquip} missileEquip {itemStorage.missileEquip}{clicked}"
			+ $" live {string.Join(" ", live)}";
	}
}
