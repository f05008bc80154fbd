/*
 * Drag behaviour for a carton piece in the packing scene. Grabbing it half-shows its placeholder,
 * named "P" plus its own name; moving it within 1 world unit of that placeholder places it;
 * releasing it elsewhere springs it back. Every placement bumps PackingObj.counter and calls
 * PackingObj.Drag for the next piece.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(BoxCollider))]
public class PackingDrag : MonoBehaviour {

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
    /// Static, so every PackingDrag shares one value. It pairs with cPos to note whether the sprite
    /// moved since the last drag frame.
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
        offset = this.gameObject.transform.position - (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)));

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 55;


        // Only alpha changes, so the placeholder keeps its own tint; 0.5 shows it as a
        // half-visible hint.
        GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.r, GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.g, GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.b, 0.5f);



        iTween.Pause(this.gameObject);

        if (this.ActionDownEvent != null)
        {
            ActionDownEvent();
        }


    }

    void OnEnableFalse()
    {
        // Unparenting removes the piece from its CartonsObj group. PackingObj.Drag always takes
        // child 0, so it reaches the next piece, and it finishes when the group is empty.
        this.transform.parent = null;
        this.gameObject.SetActive(false);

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




            Dis = Vector2.Distance(this.gameObject.transform.position, GameObject.Find("P" + this.gameObject.name).transform.position);

            // The check runs on every drag frame, so the piece is placed as soon as it comes
            // close, before release.
            if (Dis < 1f)
            {
                // The placeholder becomes fully opaque and white, standing in for the hidden
                // piece.
                GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

                OnEnableFalse();

                PackingObj.counter++;
            


                GameObject.Find("Controller").GetComponent<PackingObj>().Drag();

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

            // Springs back to CPosition, the local position recorded in Start, over 0.5 s.
            iTween.MoveTo(this.gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.spring));


        // Hides the hint by setting alpha to 0 while keeping its colour.
        GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.r, GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.g, GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color.b, 0f);



        iTween.Resume(this.gameObject);

        if (this.ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }
}
