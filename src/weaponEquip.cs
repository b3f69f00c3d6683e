/*
 * Handles a clickable weapon item that sits in a storage slot or at an equip spot. Start marks its
 * occupied slot in itemStorage.itemArray. Clicking an unequipped kind moves the item to the equip
 * spot, and setWeapon points projectileSpawn's static prefab and fire rate at it. Clicking the
 * equipped item moves it to the slot that itemStorage.openSlot returns.
 */
using UnityEngine;

[System.Serializable]
public class weaponEquip : MonoBehaviour {

	public GameObject[] storage = new GameObject[8];
	public GameObject[] weaponArray = new GameObject[4];
	public GameObject PlayerObject;
	public GameObject bottomGUI;
	public GameObject weaponSpawn;
	private GameObject weaponSpawnLocation;
	private int FireRate;
	private int Split;
	private int Spread;
	private int state;
	public int equipped;

	public virtual void  Start (){
		// Only the first storage slot whose position matches is marked, and every storage entry
		// must be assigned because each one is dereferenced.
		int marked = 0;

		for (int count =0; count < storage.Length;count++)
				if (this.transform.position == storage[count].transform.position && marked==0)
				{
						itemStorage.itemArray[count] = 1;
						marked = 1;
				}


	}

	public virtual void  OnMouseDown (){
		int kindEquipped = 0;
		int found = 0;
		int count = 0;
		if (this.gameObject.tag == "Energy") kindEquipped =  itemStorage.energyEquip;
		if (this.gameObject.tag == "Missile") kindEquipped =  itemStorage.missileEquip;


		//if the weapon isnt equipped, equip it
		if (kindEquipped == 0) { 
			// setWeapon runs only when this item sits on a storage slot. The move below uses
			// weaponSpawnLocation, which setWeapon assigns.
			while (count < itemStorage.itemArray.Length && found == 0 )
			{
				if (this.transform.position == storage[count].transform.position){
					setWeapon ();
					itemStorage.itemArray[count] = 0;
					found = 1;
				}
				count++;
			}

			this.transform.position = weaponSpawnLocation.transform.position;

			equipped = 1;

		}
		//else, if the weapon is already equipped,unequip it and place back in inventory
		else if (kindEquipped == 1 && equipped ==1){	

			count =  bottomGUI.GetComponent<itemStorage>() .openSlot();

			this.transform.position = storage[count].transform.position;
			itemStorage.itemArray[count] = 1;
			if (this.gameObject.tag == "Energy") itemStorage.energyEquip=0;
			else if (this.gameObject.tag == "Missile") itemStorage.missileEquip=0;
			equipped = 0;
		}

	}

	

	public virtual void  setWeapon (){

		if (this.gameObject.tag == "Energy")
		{
			weaponSpawnLocation = GameObject.Find ("energyEquip");
			itemStorage.energyEquip = 1;
			// The object's name picks the prefab. With Player.FireRate 1, single, dual and stream
			// fire every 1, 0.5 and 0.05 seconds.
			if (gameObject.name == "singleBlastObject") 
			{
				projectileSpawn.EnergyWeapon = weaponArray[0].gameObject;
				projectileSpawn.energyFireRate = Player.FireRate;
				state = 1;
			}
			else if (gameObject.name == "dualBlastObject")
			{
				projectileSpawn.EnergyWeapon = weaponArray[1].gameObject;
				projectileSpawn.energyFireRate = Player.FireRate/2f;
				projectileSpawn.Burst = 2;
				state = 1;
			}
			else if (gameObject.name == "streamLaserObject")
			{
				projectileSpawn.EnergyWeapon = weaponArray[2].gameObject;
				projectileSpawn.energyFireRate = Player.FireRate/20f;
				state = 1;
			}

		}
		if ( this.gameObject.tag =="Missile")
		{
			weaponSpawnLocation = GameObject.Find("missileEquip");
			itemStorage.missileEquip = 1;
			if (gameObject.name == "smallMissileObject"){
				
				projectileSpawn.MissileWeapon = weaponArray[3].gameObject;
				// Missiles take twice the base interval, so a base of 1 gives 2 seconds.
				projectileSpawn.missileFireRate = Player.FireRate*2f;
				state = 2;
			}
		}
	}

}
