/*
 * Drives a ball through its Rigidbody2D. Three seconds after start it gets a one-off push left or
 * right, and a hit sound plays when it touches objects tagged Player while AppController.isSound
 * is true. Each frame it gets an extra push along +x when its velocity matches one of three set
 * values. ResetBall can stop it, recenter it and schedule a new push.
 */
using UnityEngine;
using UnityEngine.UI;
public class BallControl : MonoBehaviour
{
	public float Ballspeed;
	private void Start()
	{
		Invoke("GoBall", 3);
	}
	public GameObject hitsound;
	private void OnCollisionEnter2D(Collision2D col)
	{
		if (col.gameObject.CompareTag("Player") && AppController.isSound == true)
		{
			hitsound.GetComponent<AudioSource>().Play();
		}
	}

	private void ResetBall()
	{
		this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 0);
		this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, this.GetComponent<Rigidbody2D>().velocity.y);
		this.GetComponent<Transform>().position = new Vector3(0, this.GetComponent<Transform>().position.y);
		this.GetComponent<Transform>().position = new Vector3(this.GetComponent<Transform>().position.x, 0);
		Invoke("GoBall", 2);
	}

	private void GoBall()
	{
		// Integer Range excludes the upper bound, so this is 0 or 1: 0 passes the test and pushes
		// right and up by (Ballspeed, 20), while 1 pushes left and down.
		int randomNum = UnityEngine.Random.Range(0, 2);
		if (randomNum <= 0.5f)
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Ballspeed, 20));
		}
		else
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(-Ballspeed, -20));
		}
	}

	private void Update()
	{
		// Unity's Vector2 equality allows only a tiny difference, so each push fires only when the
		// velocity sits almost exactly on that value.
		if (this.GetComponent<Rigidbody2D>().velocity == new Vector2(-17.7f, -0.1f))
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Ballspeed, this.GetComponent<Rigidbody2D>().velocity.y));
		}
		if (this.GetComponent<Rigidbody2D>().velocity == new Vector2(0, -0.6f))
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Ballspeed, this.GetComponent<Rigidbody2D>().velocity.y));
		}
		if (this.GetComponent<Rigidbody2D>().velocity == new Vector2(-12.4f, 0.1f))
		{
			this.GetComponent<Rigidbody2D>().AddForce(new Vector2(Ballspeed, GetComponent<Rigidbody2D>().velocity.y));
		}
	}
}
