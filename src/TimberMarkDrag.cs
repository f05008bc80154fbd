/*
 * Lets a marking sprite be dragged at a fixed depth and springs it back to its starting local
 * position on release. Press shows the ShowCut sprite when it exists and pauses tweens on the
 * object; release hides ShowCut, starts the return tween and resumes paused ones. Each handler
 * raises its optional event last.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TimberMarkDrag : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;

    public Vector3 Pos;
    public Vector3 cPos;


    public int Sort;
    float HeartDis;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    Vector3 Result;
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
		// Offset from pointer to object keeps the grab point under the pointer for the whole drag.
		offset =  gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 55;
        if (GameObject.Find("ShowCut"))
            GameObject.Find("ShowCut").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        // Pausing keeps a return tween left from the previous release from pulling against the
        // drag.
        iTween.Pause(this.gameObject);
        if (ActionDownEvent != null) ActionDownEvent();
    }

    void OnEnableFalse()
    {
		Destroy (gameObject.GetComponent<TimberMarkDrag> ());
		// The collider goes a moment later, once the drag that requires it is gone.
		Destroy(gameObject.GetComponent<BoxCollider>(), 0.0001f);
        // Deactivation happens at once, while the component destructions wait for the end of the
        // frame.
        this.gameObject.SetActive(false);
        
        
    }

    void OnMouseDrag()
    {
        Vector3 CurPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(CurPos) + offset;
        if (moveState == 0)
        {
            cPos = transform.localPosition;
            moveState = 1;
        }
        if (cPos != transform.localPosition)
        {
            moveState = 0;
        }
      // z is pinned at -2.44 each frame whatever the offset's z, so only x and y follow the
      // pointer.
      gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y, -2.44f);
        if (ActionMoveEvent != null) ActionMoveEvent();
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;
        // Springs back over 0.5 s to CPosition, the local position read in Start.
        iTween.MoveTo(gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.spring));
        if (GameObject.Find("ShowCut"))
            GameObject.Find("ShowCut").GetComponent<SpriteRenderer>().enabled = false;
        iTween.Resume(this.gameObject);
       
        if (ActionUpEvent != null) ActionUpEvent();


    }
}
