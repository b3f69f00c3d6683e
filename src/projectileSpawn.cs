/*
 * While Fire is held, fires the equipped energy and missile weapons from this object's position,
 * aimed along PlayerObject's rotation. Each kind is gated by its own timer. The prefabs, fire
 * rates and Split and Spread values are static, so every instance shares them;
 * weaponEquip.setWeapon writes the prefabs and rates. A nonzero Split swaps single shots for
 * SplitSpawn's fan.
 */
using UnityEngine;

[System.Serializable]
public class projectileSpawn : MonoBehaviour {

	public GameObject PlayerObject;
	public GameObject bottomGUI;
	public static GameObject EnergyWeapon;
	public static GameObject MissileWeapon;
	public static int Split;
	public static int Spread;
	public static int Burst;
	public static float energyFireRate;
	public static float missileFireRate;
	private float energyTime;
	private float missileTime;

	public virtual void  Update (){

		if (Input.GetButton("Fire"))
		{
			bool splitDue = false;
			if (itemStorage.energyEquip == 1 && energyTime < Time.time)
			{
				// The next shot is allowed once Time.time passes this value, so a fire rate of 0
				// allows a shot every frame.
				energyTime = Time.time + energyFireRate;

				// SplitSpawn fires every equipped kind, so it runs once even with both timers ready.
				if (Split == 0) energySpawn (); else splitDue = true;
			}

			if (itemStorage.missileEquip == 1 && missileTime < Time.time)
			{
				missileTime = Time.time + missileFireRate;
				if (Split == 0) missileSpawn (); else splitDue = true;
			}

			if (splitDue) SplitSpawn ();

		}
	}

	

	public virtual void  energySpawn (){

		Quaternion weaponRotation = PlayerObject.transform.rotation;

		Instantiate(EnergyWeapon,this.transform.position,weaponRotation);

	}

	

	public virtual void  missileSpawn (){

		Quaternion weaponRotation = PlayerObject.transform.rotation;

		Instantiate(MissileWeapon,this.transform.position,weaponRotation);

	}

	

	/// <summary>
	/// Only Split values 1, 2 and 4 spawn anything here.
	/// </summary>
	public virtual void  SplitSpawn (){
		int count ;

		Quaternion weaponRotation = PlayerObject.transform.rotation;
		// With Split 1, count takes 2 and then -2, giving two shots rotated by 360-2*Spread and
		// 360+2*Spread. With Spread 10 these are 340 and 380, which is 20 either side.
		if (Split == 1)
		{
			count  = 2;
			while (count >= -2 ) {
				weaponRotation = PlayerObject.transform.rotation;
				weaponRotation *= Quaternion.Euler(0,0, (360-count *Spread));

				if (itemStorage.energyEquip == 1) Instantiate(EnergyWeapon,this.transform.position,weaponRotation);
				if (itemStorage.missileEquip == 1) Instantiate(MissileWeapon,this.transform.position,weaponRotation);

				count -=4;
			}
		}
		// With Split 2, a straight shot is added to the same two angled ones.
		if (Split == 2)
		{
			count  = 2;
			weaponRotation = PlayerObject.transform.rotation;
			if (itemStorage.energyEquip == 1) Instantiate(EnergyWeapon,this.transform.position,weaponRotation);
			if (itemStorage.missileEquip == 1) Instantiate(MissileWeapon,this.transform.position,weaponRotation);

			while (count >= -2 ) {
				weaponRotation = PlayerObject.transform.rotation;
				weaponRotation *= Quaternion.Euler(0,0, (360-count *Spread));
				
				if (itemStorage.energyEquip == 1) Instantiate(EnergyWeapon,this.transform.position,weaponRotation);
				if (itemStorage.missileEquip == 1) Instantiate(MissileWeapon,this.transform.position,weaponRotation);
				
				count -=4;
			}
		}

		// With Split 4, there is one straight shot plus four angled ones as count takes 6, 2, -2
		// and -6. Spread 5 gives rotations of 330, 350, 370 and 390.
		if (Split == 4)
		{
			count  = 6;
			weaponRotation = PlayerObject.transform.rotation;
			if (itemStorage.energyEquip == 1) Instantiate(EnergyWeapon,this.transform.position,weaponRotation);
			if (itemStorage.missileEquip == 1) Instantiate(MissileWeapon,this.transform.position,weaponRotation);
			
			while (count >= -6 ) {
				weaponRotation = PlayerObject.transform.rotation;
				weaponRotation *= Quaternion.Euler(0,0, 360-count *Spread);
				
				if (itemStorage.energyEquip == 1) Instantiate(EnergyWeapon,this.transform.position,weaponRotation);
				if (itemStorage.missileEquip == 1) Instantiate(MissileWeapon,this.transform.position,weaponRotation);
				
				count -=4;
			}
		}
	}

}
