using UnityEngine;

public class quitYes : MonoBehaviour {


	// Update is called once per frame
	void Update () {
	
		if (Utility.isClicked_2D (this.gameObject)) {
			// Both player scores reset before exit; Quit does nothing in the Editor.
			ballmove.player1 = 0;
			ballmove.player2 = 0;
			Application.Quit (); 
		}
	
	}
}
