using UnityEngine;

public class DialogOff : MonoBehaviour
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
	/// The flag mirrors this object's active state: true while enabled, false once disabled.
	/// </summary>
	void OnEnable()
	{
		AppController._isDialog = true;
	}
	void OnDisable()
	{
		AppController._isDialog = false;
	}
}
