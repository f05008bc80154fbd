/*
 * Lets a sprite be dragged by the mouse and springs it back to its starting local position on
 * release. For objects tagged Screw or Nail, each drag frame checks the 2D distance to every child
 * of Pinned; one within 0.5 units takes the object, which snaps onto it, hides both sprites, shows
 * its own first child, drops its drag parts and reports to ScrewsFitObj.NextOk.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrewsFitDrag : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;

    public Vector3 Pos;
    public Vector3 cPos;


    public int Sort;
    float Dis;
    GameObject Hole;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    Vector3 Result;
    /// <summary>
    /// Home position, read in Start; ScrewsFitObj adds this component after the jump, so it is the
    /// landing spot.
    /// </summary>
    public Vector3 CPosition;
    float Diff;
    int moveState;
    float val;
    bool onetime;
    void Start()
    {
        Pos = transform.localPosition;
        Sort = GetComponent<SpriteRenderer>().sortingOrder;
        CPosition = gameObject.transform.localPosition;
        Result = gameObject.transform.localPosition;
        val = 0;
        onetime = true;
        

    }
    void Update()
    {

    }

	void OnMouseDown()
	{
		// Keeps the grab point under the pointer rather than snapping the object's centre to it.
		offset =  gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 55;
        if (this.gameObject.name == "Gun")
        {
            for (int i = 0; i < GameObject.Find("GlueColl").transform.childCount; i++)
            {
                GameObject.Find("GlueColl").transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        // Stops a return tween left over from the last release from fighting the drag; OnMouseUp
        // resumes it.
        iTween.Pause(this.gameObject);
        if (ActionDownEvent != null)
            ActionDownEvent();
    }

    void OnEnableFalse()
    {
		Destroy (gameObject.GetComponent<ScrewsFitDrag> ());
		Destroy (gameObject.GetComponent<selectEffect> ());
        // The collider goes a moment later, once the drag that requires it is gone.
        Destroy(gameObject.GetComponent<BoxCollider>(), 0.0001f);
    }

    void OnMouseDrag()
    {
        Vector3 CurPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(CurPos) + offset;
        gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y, 0);
        // cPos is recaptured on any frame where moveState is 0, and moveState falls back to 0 once
        // the local position differs from that capture.
        if (moveState == 0)
        {
            cPos = transform.localPosition;
            moveState = 1;
        }
        if (cPos != transform.localPosition)
        {
            moveState = 0;
        }


        if(this.gameObject.tag == "Screw" || this.gameObject.tag == "Nail")
        {
            for (int i = 0; i < GameObject.Find("Pinned").transform.childCount; i++)
            {
                Hole = GameObject.Find("Pinned").transform.GetChild(i).gameObject;
                Dis = Vector2.Distance(gameObject.transform.position, Hole.transform.position);
                // Example: a screw at (1.0, 2.0) and a hole at (1.3, 2.3) are about 0.42 apart,
                // under 0.5, so the screw snaps.
                if (Dis < 0.5f)
                {
                    Hole.transform.parent = null;
                    // Destroy is deferred to the end of the frame, so the snapping steps below and
                    // the move event still run.
                    OnEnableFalse();
                    Hole.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                    gameObject.transform.localPosition = Hole.transform.localPosition;
                    gameObject.transform.GetChild(0).gameObject.SetActive(true);
                    GameObject.Find("Controller").GetComponent<ScrewsFitObj>().NextOk();
                }
            }
        }


        if (ActionMoveEvent != null) ActionMoveEvent();
    }

	void OnMouseUp()
	{
		Cursor.visible = true;
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = Sort;
        iTween.MoveTo(gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.spring));
        
        iTween.Resume(this.gameObject);
        if (ActionUpEvent != null) ActionUpEvent();
        
        
    }
}
