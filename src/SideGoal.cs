using UnityEngine;

/// <summary>
/// Holds only a sound reference; goal sounds shown here are played by ballmove.
/// </summary>
public class SideGoal : MonoBehaviour
{
	public GameObject goalsound;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
