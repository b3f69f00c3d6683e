using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour {
	public static float Speed = 1;
	public static float Mobility = 1;
	public static float FireRate = 0.5f;
	public static Vector2 speedVector;

	public virtual void  Update (){
		// The ship's velocity, which projectileMovement adds to the speed of its shots.
		speedVector = GetComponent<Rigidbody2D>().velocity;
	}
}
