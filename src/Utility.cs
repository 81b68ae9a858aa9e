using UnityEngine;

public class Utility
{
	/// <summary>
	/// True in the frame when the mouse button, or a touch (which Unity reports as the mouse), goes
	/// down over the object's 2D collider.
	/// </summary>
	public static bool isClicked_2D(GameObject obj)
	{
		if (!Input.GetMouseButtonDown(0))
		{
			return false;
		}
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		return obj.GetComponent<Collider2D>().OverlapPoint(point);
	}
}
