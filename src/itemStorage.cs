using UnityEngine;

[System.Serializable]
public class itemStorage : MonoBehaviour {
	public static int energyEquip;
	public static int missileEquip;
	// One entry for each of weaponEquip.storage, 1 where that slot holds an item.
	public static int[] itemArray = new int[8];

	public virtual int  openSlot (){
		for (int count = 0; count < itemArray.Length; count++)
			if (itemArray[count] == 0) return count;
		return -1;
	}
}
