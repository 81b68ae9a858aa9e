/*
 * Moves this object vertically under a dragged pointer and hides both hand objects on each drag
 * event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrageHandler : MonoBehaviour, IDragHandler, IEndDragHandler, IBeginDragHandler
   { 
	public static bool p1;
	private Vector2 offset;
	public float YMinValue;
	public float YMaxValue;

	public GameObject hand;
	public GameObject hand1;


	public void OnBeginDrag(PointerEventData eventData)
	{

	}
	public void OnDrag(PointerEventData data)
	{
		hand.SetActive(false);
		hand1.SetActive(false);
		Vector3 pos = Camera.main.ScreenToWorldPoint(data.position);

		// The pointer position is converted to world space through the main camera. Only its y is
		// used, clamped to YMinValue..YMaxValue, while x is kept and z is forced to 0.
		transform.position = new Vector3(transform.position.x, Mathf.Clamp(pos.y, YMinValue, YMaxValue), 0);
	}
	public void OnEndDrag(PointerEventData eventData)
	{


	}


}
