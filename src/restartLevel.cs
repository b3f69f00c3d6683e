using UnityEngine;

[System.Serializable]
public class restartLevel : MonoBehaviour {

	public virtual void  Update (){
		// This reloads the scene by name once, on the frame the button is pressed.
		if (Input.GetButtonDown("Restart")) Application.LoadLevel("mainLevel");
	}
}
