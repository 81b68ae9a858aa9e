using UnityEngine;

public class hand : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// The Animator is switched with the object, so the hint animation runs only while visible.
	/// </summary>
	public void handOn()
	{
		this.gameObject.SetActive(true);
		this.gameObject.GetComponent<Animator>().enabled = true;
	}

	public void handOff()
	{
		this.gameObject.SetActive(false);
		this.gameObject.GetComponent<Animator>().enabled = false;
	}
}
