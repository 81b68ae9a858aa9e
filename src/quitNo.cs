using UnityEngine;

public class quitNo : MonoBehaviour {
	public GameObject quitDialogue;
	
	// Update is called once per frame
	void Update () {
	
		if (Utility.isClicked_2D (this.gameObject)) {
			// No _isDialog check, so this responds while the dialog is open.
			quitDialogue.SetActive (false);
		}
	
	}
}
