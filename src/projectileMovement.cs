/*
 * Moves a spawned projectile forward each frame at its own Speed plus a share of the player's
 * speed. The share shrinks as the projectile's heading departs from the player's. It expires after
 * Life seconds when Life is positive. On entering a Destructible-tagged trigger it spawns dust and
 * particle effects.
 */
using UnityEngine;

[System.Serializable]
public class projectileMovement : MonoBehaviour {

	public GameObject PlayerObject;
	public GameObject weaponDust;
	public GameObject weaponParticle;
	
	public float Speed;
	public float Life;
	
	private float rotation;
	private int relativeSpeed;
	private int rotationDifference;
	private float floatRotation;
	private float playerRotation;
	private int overallSpeed;
	private Random rand;
	
	private int temp = 1;

	public virtual void  Start (){

		// This stores the quaternion's z component, not an angle in degrees; Update scales it by
		// 180 to compare headings.
		rotation = this.transform.rotation.z;

		// A Life of zero or less leaves the projectile alive until something else removes it.
		if (!(Life <= 0))Destroy (this.gameObject, Life);

	}

	public virtual void  Update (){

		playerRotation = PlayerObject.transform.rotation.z;

		overallSpeed = (int)((Mathf.Abs(Player.speedVector.y) + Mathf.Abs(Player.speedVector.x)) * Player.Speed);
		
		if (Input.GetAxis("Vertical") == 1) rotation = this.transform.rotation.z;
		
		if (rotation >= 0 || !(rotation >= 0)){
		
			rotationDifference = (int)Mathf.Abs(rotation * 180f - playerRotation * 180f);
			
			// Differences above 180 are folded back, so 270 becomes 90.
			if (!(rotationDifference <= 180f) ) rotationDifference = 360 - rotationDifference;
		
		}

		

		// This is 1 for the same heading, falling to 0 at 180 degrees apart.
		floatRotation =1 - Mathf.Abs(rotationDifference/180f);

		

		// Example: overallSpeed 10, floatRotation 0.5 and Speed 5 give 10, truncated to an int.
		relativeSpeed = (int)((overallSpeed * floatRotation) + Speed);

		

		transform.Translate(Vector3.up * relativeSpeed * Time.deltaTime);

		

	}

	

	public virtual void  OnTriggerEnter2D ( Collider2D other ){

		int tempcount = 50;
		int tempcount2 = 10;

		if (other.gameObject.tag == "Destructible"){
		
			// Counts run from 50 and 10 down to 0, so each hit spawns 51 dust and 11 particle
			// objects.
			while (tempcount >= 0)
			{
				Instantiate(weaponDust,this.transform.position,Quaternion.Euler(0,0,this.transform.rotation.z*180f + Random.Range(-25f,25f)));
				tempcount--;
			}

			while (tempcount2 >= 0)
			{
				Instantiate(weaponParticle,this.transform.position,Quaternion.Euler(0,0,Random.Range(0f,360f)));
				tempcount2--;
			}
		}

	}

}
