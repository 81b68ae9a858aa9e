/*
 * Runs the ball and the match. The ball serves from rest after a two-second pause, bounces off
 * paddles and tagged edges with fixed velocities, and scores in the goal triggers. The static
 * counts are shown in P1 and P2 each frame, and reaching 10 loads a winner scene. Each reset puts
 * the ball at (0, 0.5) and restarts pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ballmove : MonoBehaviour
{
	Rigidbody2D rb;
	public GameObject p1;
	public GameObject p2;
	public GameObject GoalSound;
	/// <summary>
	/// Static so the score labels can read them without a reference. They outlive scene loads,
	/// which is why Start sets them back to 0.
	/// </summary>
	public static int player1 = 0;
	public static int player2 = 0;

	public GameObject HitSound;

	public Text P1;
	public Text P2;

	// Start is called before the first frame update
	void Start()
	{
		rb = GetComponent<Rigidbody2D>();
		// Replaces any inspector values. The paddles are found by name, and their first child's
		// Rigidbody2D is read on hits.
		p1 = GameObject.Find("p1");
		p2 = GameObject.Find("p2");
		player1 = 0;
		player2 = 0;
		StartCoroutine(pause());
	}

	// Update is called once per frame
	void Update()
	{
		// Reaching |x| 7 or |y| 4 counts as out of play, and the ball is recentered without
		// scoring.
		if (Mathf.Abs(transform.position.x) >= 7f)
		{
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
		if (Mathf.Abs(transform.position.x) <= -7f)
		{
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
		if (Mathf.Abs(transform.position.y) >= 4f)
		{
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
		if (Mathf.Abs(transform.position.y) <= -4f)
		{
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
		P1.text = player1.ToString();
		P2.text = player2.ToString();
		if (player1 >= 10)
		{
			SceneManager.LoadScene("P1wins");
		}
		if (player2 >= 10)
		{
			SceneManager.LoadScene("P2wins");
		}
	}
	/// <summary>
	/// directionX is -1, 0 or 1, with 0 turned into 1, so the serve always goes left or right.
	/// directionY stays -1, 0 or 1, so a serve can be flat, e.g. (-8.5, 0).
	/// </summary>
	IEnumerator pause()
	{
		int directionX = Random.Range(-1, 2);
		int directionY = Random.Range(-1, 2);

        if (directionX == 0)
		{
			directionX = 1;
		}
		rb.velocity = new Vector2(0, 0);
		yield return new WaitForSeconds(2);
		rb.velocity = new Vector2(8.5f * directionX, 8 * directionY);
	}

	void OnCollisionEnter2D(Collision2D hit)
	{
		if (hit.gameObject.CompareTag("p1"))
		{
			if (AppController.isSound == true)
			{
				HitSound.GetComponent<AudioSource>().Play();
			}
			// The paddle's vertical speed beyond ±0.5 picks the bounce: moving up gives (10, 10),
			// moving down gives (10, -10), and holding still gives (11, 8.5).
			if (p1.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity.y > 0.5f)
			{
				rb.velocity = new Vector2(8, 8);
				rb.velocity += new Vector2(2, 2);
			}
			else if (p1.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity.y < -0.5f)
			{
				rb.velocity = new Vector2(8, -8);
				rb.velocity += new Vector2(2, -2);

			}
			else
			{
				rb.velocity = new Vector2(8.5f, 8.5f);
				rb.velocity += new Vector2(2.5f, 0);
			}
		}

		if (hit.gameObject.CompareTag("p2"))
		{
			if (AppController.isSound == true)
			{
				HitSound.GetComponent<AudioSource>().Play();
			}
			// Mirror of the p1 case with x negated, so every branch sends the ball toward negative
			// x.
			if (p2.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity.y > 0.5f)
			{
				rb.velocity = new Vector2(-8, 8);
				rb.velocity += new Vector2(-2, 2);
			}
			else if (p2.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity.y < -0.5f)
			{
				rb.velocity = new Vector2(-8, -8);
				rb.velocity += new Vector2(-2, -2);
			}
			else
			{
				rb.velocity = new Vector2(-8.5f, 8.5f);
				rb.velocity += new Vector2(-2.5f, 0);
			}
		}

		// Edge pieces send the ball diagonally at 10 on each axis, whatever its incoming velocity.
		if (hit.gameObject.CompareTag("up1blue"))
		{
			rb.velocity = new Vector2(8, -8);
			rb.velocity += new Vector2(2, -2);
		}

		if (hit.gameObject.CompareTag("down1blue"))
		{
			rb.velocity = new Vector2(8, 8);
			rb.velocity += new Vector2(2, 2);
		}

		if (hit.gameObject.CompareTag("up1red"))
		{
			rb.velocity = new Vector2(-8, -8);
			rb.velocity += new Vector2(-2, -2);

		}

		if (hit.gameObject.CompareTag("down1red"))
		{
			rb.velocity = new Vector2(-8, 8);
			rb.velocity += new Vector2(-2, 2);
		}
	}

	void OnTriggerEnter2D(Collider2D hitinfo)
	{
		// The left goal scores for player2 and the right goal for player1.
		if (hitinfo.gameObject.CompareTag("LeftGoal"))
		{
			if (AppController.isSound == true)
			{
				GoalSound.GetComponent<AudioSource>().Play();
			}
			player2++;
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
		else if (hitinfo.gameObject.CompareTag("RightGoal"))
		{
			if (AppController.isSound == true)
			{
				GoalSound.GetComponent<AudioSource>().Play();
			}
			player1++;
			transform.position = new Vector3(0, 0.5f, 0);
			StartCoroutine(pause());
		}
	}
}
