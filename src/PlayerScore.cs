using UnityEngine;
using UnityEngine.UI;

public class PlayerScore : MonoBehaviour
{
	/// <summary>
	/// These are separate from ballmove's counters, which are the ones goals update.
	/// </summary>
	private static int Player1 = 0;
	private static int Player2;

	public Text p1;
	public Text p2;

	// Start is called before the first frame update
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
