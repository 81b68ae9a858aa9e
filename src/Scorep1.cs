using UnityEngine;
using UnityEngine.UI;
public class Scorep1 : MonoBehaviour
{
	public Text p1;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Reads the static score every frame, so the label follows goals with no event wiring.
		p1.text = ballmove.player1.ToString();
	}
}
