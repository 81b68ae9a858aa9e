using UnityEngine;
using UnityEngine.UI;
public class Scorep2 : MonoBehaviour
{
	public Text p2;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Reads the static score every frame, so the label follows goals with no event wiring.
		p2.text = ballmove.player2.ToString();
	}
}
