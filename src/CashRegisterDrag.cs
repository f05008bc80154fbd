using UnityEngine;

/// <summary>
/// Drag handler for the till's reader: it follows the pointer and springs back when dropped;
/// ColObjTrig removes it once the reader reaches "ColReader".
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class CashRegisterDrag : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;

	public Vector3 CPosition;
	public int Sort;

	void Start()
	{
		Sort = GetComponent<SpriteRenderer>().sortingOrder;
		CPosition = gameObject.transform.localPosition;
	}

	void OnMouseDown()
	{
		// Grab offset keeps the reader where it was touched under the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = 55;
		GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
		iTween.Pause(this.gameObject);
	}

	void OnMouseDrag()
	{
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)) + offset;
		gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y, 0);
	}

	void OnMouseUp()
	{
		gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
		iTween.MoveTo(gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.spring));
		iTween.Resume(this.gameObject);
	}
}
