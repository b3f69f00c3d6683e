/*
 * Drives the game only through engine.Command and reads the results from the scene list and the
 * scripts' static fields. xUnit makes a new instance for each test, so the constructor resets the
 * statics a test can change and rebuilds the scene. Commands run frames of 0.02 seconds each, so
 * 25 frames are half a second. Assertions count live objects by name and compare ship and shot
 * headings.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game through the start: its scene "mainLevel", its frames and its commands. The tests share the
// engine's statics, so they run one at a time (one class), each from a freshly built scene.
public class gameplay {
	/// <summary>
	/// Build clears and refills the scene but leaves these statics alone, so they are reset here
	/// first. Without that, slots, equips, Split and time would carry over from the test before.
	/// </summary>
	public gameplay (){
		Time.time = 0;
		itemStorage.energyEquip = itemStorage.missileEquip = 0;
		itemStorage.itemArray = new int[8];
		projectileSpawn.Split = 0;
		engine.Build();
	}

	static GameObject ship => GameObject.Find("ship");
	/// <summary>
	/// Instantiated copies join the scene under their prefab's name, so this counts fired shots and
	/// effects. Prefabs are built outside the scene and are never counted.
	/// </summary>
	static int live (string name) => GameObject.scene.Count(o => o.name == name);
	/// <summary>
	/// For a turn about z only, z and w hold the sine and cosine of half the angle, so atan2 times
	/// 360/π gives whole degrees. For example, a turn of -10 degrees gives atan2 = -5° and so -10.
	/// IEEERemainder folds the result into -180 to 180.
	/// </summary>
	static double heading (GameObject o) => Math.Round(Math.IEEERemainder(Math.Atan2(o.transform.rotation.z, o.transform.rotation.w) * 360 / Math.PI, 360), 3);

	[Fact]
	public void fly (){
		engine.Command("frames 10 Vertical=1");
		engine.Command("frames 10 Vertical=0.5");
		Assert.Equal(10, Player.speedVector.y, 3);
		engine.Command("frames 10 Horizontal=1");
		Assert.Equal(-10, heading(ship));
		engine.Command("frames 10 Vertical=1");
		// At heading -10 degrees the ship's up is (sin 10°, cos 10°), where π/18 is 10°. These
		// frames add 10 along it to the earlier (0, 10).
		Assert.Equal(10 * Math.Sin(Math.PI / 18), Player.speedVector.x, 3);
		Assert.Equal(10 + 10 * Math.Cos(Math.PI / 18), Player.speedVector.y, 3);
	}

	[Fact]
	public void fire (){
		engine.Command("frames 10 Horizontal=1");
		engine.Command("click singleBlastObject");
		engine.Command("click smallMissileObject");
		engine.Command("frames 25 Fire");
		Assert.Equal(1, live("singleBlast"));
		Assert.Equal(heading(ship), heading(GameObject.Find("singleBlast")));
		Assert.Equal(1, live("smallMissile"));
		engine.Command("frames 35 Fire");
		Assert.Equal(3, live("singleBlast"));
		Assert.Equal(2, live("smallMissile"));
	}

	[Theory]
	[InlineData(1, new double[] { -10, 10 })]
	[InlineData(2, new double[] { -10, 0, 10 })]
	[InlineData(4, new double[] { -30, -10, 0, 10, 30 })]
	public void splitVolley (int split, double[] headings){
		projectileSpawn.Split = split;
		projectileSpawn.Spread = 5;
		engine.Command("click singleBlastObject");
		engine.Command("click smallMissileObject");
		engine.Command("frames 1 Fire");
		// Sorting makes the check independent of spawn order. Each row lists the expected headings
		// in ascending order.
		Assert.Equal(headings, GameObject.scene.Where(o => o.name == "singleBlast").Select(heading).OrderBy(h => h));
		// Both timers are due in this frame, and still one volley of each kind goes.
		Assert.Equal(headings, GameObject.scene.Where(o => o.name == "smallMissile").Select(heading).OrderBy(h => h));
	}

	[Fact]
	public void projectileFlight (){
		engine.Command("click singleBlastObject");
		engine.Command("frames 30 Vertical=1");
		engine.Command("frames 1 Fire");
		engine.Command("frames 10");
		// Speed 10 plus the ship's 30, for 10 frames of 0.02 seconds.
		Assert.Equal(8, GameObject.Find("singleBlast").transform.position.y, 3);
		engine.Command("frames 100");
		Assert.Equal(0, live("singleBlast"));
		// Instantiate copies the prefab's components member by member. So setting Life on the
		// prefab applies to every shot fired after this.
		projectileSpawn.EnergyWeapon.GetComponent<projectileMovement>().Life = 0;
		engine.Command("frames 1 Fire");
		engine.Command("frames 200");
		Assert.Equal(1, live("singleBlast"));
	}

	[Fact]
	public void hit (){
		engine.Command("click singleBlastObject");
		engine.Command("frames 1 Fire");
		// The scene never holds the weapon prefabs, so only the fired shot receives this
		// collision.
		engine.Command("hit ship");
		Assert.Equal(0, live("weaponDust") + live("weaponParticle"));
		engine.Command("hit asteroid");
		Assert.Equal(51, live("weaponDust"));
		Assert.Equal(11, live("weaponParticle"));
	}

	[Fact]
	public void inventory (){
		// The first frame calls Start on every script, and only after that do the four items fill
		// slots 0 to 3.
		engine.Command("frames 1");
		Assert.Equal(new[] { 1, 1, 1, 1, 0, 0, 0, 0 }, itemStorage.itemArray);
		string[] weapons = { "singleBlast", "dualBlast", "streamLaser" };
		double[] rates = { 0.5, 0.25, 0.025 };
		for (int count = 0; count < weapons.Length; count++) {
			GameObject item = GameObject.Find(weapons[count] + "Object");
			Vector3 slot = item.transform.position;
			engine.Command("click " + item.name);
			Assert.Equal(GameObject.Find("energyEquip").transform.position, item.transform.position);
			Assert.Equal(0, itemStorage.itemArray[count]);
			Assert.Equal(weapons[count], projectileSpawn.EnergyWeapon.name);
			Assert.Equal(rates[count], projectileSpawn.energyFireRate, 4);
			engine.Command("click " + item.name);
			Assert.Equal(slot, item.transform.position);
		}
		engine.Command("click singleBlastObject");
		engine.Command("click smallMissileObject");
		Assert.Equal("smallMissile", projectileSpawn.MissileWeapon.name);
		Assert.Equal(1, projectileSpawn.missileFireRate, 4);
		// A second energy item can't be equipped beside the first.
		engine.Command("click dualBlastObject");
		Assert.Equal("singleBlast", projectileSpawn.EnergyWeapon.name);
		Assert.Equal(new[] { 0, 1, 1, 0, 0, 0, 0, 0 }, itemStorage.itemArray);
		// Put back, the missile takes the first open slot, the one the single blast left.
		engine.Command("click smallMissileObject");
		Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0, 0 }, itemStorage.itemArray);
		Assert.Equal(GameObject.Find("storage").transform.position, GameObject.Find("smallMissileObject").transform.position);
		Assert.Equal(0, itemStorage.missileEquip);
	}

	[Fact]
	public void restart (){
		engine.Command("click singleBlastObject");
		engine.Command("frames 10 Horizontal=1 Fire");
		Assert.Equal(1, live("singleBlast"));
		// The level asked for loads after the frame. Build then clears every shot and makes a new
		// ship with no turn.
		engine.Command("frames 1 Restart");
		Assert.Equal(0, live("singleBlast"));
		Assert.Equal(0, heading(ship));
	}
}
