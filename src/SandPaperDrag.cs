/*
 * Drag behaviour for the sandpaper. Grabbing it shows the placeholder named "P" plus its own name
 * at half opacity, dragging follows the pointer with the grab offset, and releasing hides the hint
 * and springs the sprite back. It tests no target itself; OnEnableFalse removes the drag,
 * highlight and collider so it can no longer be grabbed.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class SandPaperDrag : MonoBehaviour {

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    Vector3 screenPoint;
    Vector3 offset;
    public Vector3 Pos;
    public Vector3 cPos;
    public int Sort;
    private float Dis;
    private Vector3 Result;
    public Vector3 CPosition;
    private float Diff;
    /// <summary>
    /// Static, so every SandPaperDrag shares it; with cPos it marks whether the sprite moved since
    /// the previous drag frame.
    /// </summary>
    public static int moveState = 0;

    float val;
    bool onetime;
    GameObject DummyObj;

    void Start()
    {

        Pos = transform.localPosition;

        Sort = this.GetComponent<SpriteRenderer>().sortingOrder;

        CPosition = this.gameObject.transform.localPosition;

        Result = this.gameObject.transform.localPosition;

        val = 0;

        onetime = true;
    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        // Grab offset between object and pointer; screenPoint is never set, so the depth is 0.
        offset = this.gameObject.transform.position - (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)));

        // 55 draws the held sprite above the scene until OnMouseUp restores Sort.
        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 55;

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        // The placeholder is shown white at half opacity as a target hint; OnMouseUp sets its
        // alpha back to 0.
        GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);



        iTween.Pause(this.gameObject);

        if (this.ActionDownEvent != null)
        {
            ActionDownEvent();
        }


    }

    void OnEnableFalse()
    {

        Destroy(this.gameObject.GetComponent<SandPaperDrag>());
        Destroy(this.gameObject.GetComponent<selectEffect>());
        // The collider goes a moment later, once the drag that requires it is gone.
        Destroy(this.gameObject.GetComponent<BoxCollider>(), 0.0001f);

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        this.gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        if (moveState == 0)
        {
            cPos = this.transform.localPosition;
            moveState = 1;
        }

        if (cPos != this.transform.localPosition)
        {
            moveState = 0;
        }

        if (this.ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }


    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort;

        // Springs back to CPosition, the local position from Start, over 0.5 s.
        iTween.MoveTo(this.gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.spring));


        GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);



        iTween.Resume(this.gameObject);

        if (this.ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }
}
