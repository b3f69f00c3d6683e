/*
 * Each frame, pushes TempRB along the object's up axis while Vertical reads exactly 1, and
 * Horizontal input orbits the object around PlayerObject.
 */
using UnityEngine;

[System.Serializable]
public class playerMovement : MonoBehaviour {
	public GameObject PlayerObject;
	public Rigidbody2D TempRB;
	
	public virtual void  Update (){
		if (Input.GetAxis("Vertical") == 1) TempRB.AddForce(transform.up * (50*Player.Speed) * Input.GetAxis("Vertical") * Time.deltaTime);
		
		if (Input.GetAxis("Horizontal") != 0) this.transform.RotateAround ( PlayerObject.transform.position,Vector3.forward, (50 * Player.Mobility) * -Input.GetAxis("Horizontal") * Time.deltaTime);
	}
}
