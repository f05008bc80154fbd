/*
 * Drag behaviour for a painting tool. It follows the pointer with a grab offset and, while held,
 * draws itself and all but its last child above the scene. On release it springs back to its start
 * position and lowers those children again. OnEnableFalse strips the drag and highlight so the
 * tool can no longer be picked up.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class PaintingDrag : MonoBehaviour {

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
    /// Static, so every PaintingDrag instance shares it.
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
        // screenPoint is never set, so the depth used for the pointer conversion is 0.
        offset = this.gameObject.transform.position - (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)));

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 55;

        // The loop stops one short of childCount, so the last child keeps its sorting order; the
        // others go to 56, just above the tool's 55.
        for (int i = 0; i < this.gameObject.transform.childCount-1; i++)
        {
            this.gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 56;
        }



        iTween.Pause(this.gameObject);

        if (this.ActionDownEvent != null)
        {
            ActionDownEvent();
        }


    }

    void OnEnableFalse()
    {
        // Removing this component first means no further mouse callbacks reach it.
        Destroy(this.gameObject.GetComponent<PaintingDrag>());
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

            // Returns to CPosition, taken in Start, with a 0.5 s spring in local space.
            iTween.MoveTo(this.gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.spring));

        for (int i = 0; i < this.gameObject.transform.childCount-1; i++)
        {
            // After release the children sit at Sort + 1, one layer above the tool's restored
            // order, so they stay drawn over it.
            this.gameObject.transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().sortingOrder = Sort+1;
        }



        iTween.Resume(this.gameObject);

        if (this.ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }
}
