using UnityEngine;

[System.Serializable]
public class restartLevel : MonoBehaviour {

	public virtual void  Update (){
		// This reloads the scene by name on every frame the button is held.
		if (Input.GetButton("Restart")) Application.LoadLevel("mainLevel");
	}
}
