/*
 * Moves a paddle's Rigidbody2D vertically with two configurable keys, at Speed while a key is
 * held, and stops it when neither is held.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour
{
	public float Speed = 10;
	public KeyCode MoveUp;
	public KeyCode MoveDown;
	public GameObject Player;
	// Use this for initialization
	void Start()
	{


	}

	// Update is called once per frame
	void Update()
	{

		// MoveUp wins if both keys are held.
		if (Input.GetKey(MoveUp))
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, Speed);

		}
		else if (Input.GetKey(MoveDown))
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, Speed * (-1));
		}
		else
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
		}
		// Zeroing x every frame keeps the paddle on its vertical track even after collisions.
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, GetComponent<Rigidbody2D>().velocity.y);
	}
}
