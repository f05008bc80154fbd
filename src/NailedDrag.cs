/*
 * Lets the player drag one sprite and either drop a piece on its matching placeholder or sweep the
 * "Gun" over glue points. OnMouseDown stores the grab offset and shows hints, OnMouseDrag follows
 * the pointer and tests distances every frame, and OnMouseUp springs the sprite back. Each
 * placement updates NailedObj's static counters and calls its Drag to bring in the next piece, but
 * the second placement hands over to the Gun instead.
 */
using UnityEngine;
using System;
using DG.Tweening;

[RequireComponent(typeof(BoxCollider))]
public class NailedDrag : MonoBehaviour
{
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
    /// <summary>
    /// Rest position, taken in Start. The component is added when a jump tween finishes, so this is
    /// the landing spot the sprite springs back to on release.
    /// </summary>
    public Vector3 CPosition;
    private float Diff;
    private int moveState = 0;

    float val;
    bool onetime;
    GameObject GluePoint;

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
        
        // Grab offset is the object position minus the pointer's world position, so the sprite
        // keeps its place under the cursor instead of snapping its pivot there; screenPoint is
        // never set, so the depth used is 0.
        offset = this.gameObject.transform.position - (Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z)));

        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();

        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 55;

        if (this.gameObject.name == "Gun")
        {
            for (int i = 0; i < GameObject.Find("GlueColl").transform.childCount; i++)
            {
                GameObject.Find("GlueColl").transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        else
        {
            // Other pieces find their placeholder by putting "P" before their own name, and show
            // it at half opacity as a hint.
            GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        }

        iTween.Pause(this.gameObject);

        if (this.ActionDownEvent != null)
        {
            ActionDownEvent();
        }


    }

    void OnEnableFalse()
    {
        // Detaching matters here. NailedObj.Drag always takes child 0 of the active Thinks group,
        // so removing this piece makes the next one child 0, and an empty group ends the round.
        this.transform.parent = null;
        this.gameObject.SetActive(false);

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        this.gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0f);

        
        // cPos records the position of the previous drag frame; moveState flips back to 0 whenever
        // the object moved since then.
        if(moveState==0)
        {
            cPos = this.transform.localPosition;
            moveState = 1;
        }

        if(cPos != this.transform.localPosition)
        {
            moveState = 0;
        }


        if (this.gameObject.name == "Gun")
        {
            for (int i = 0; i < GameObject.Find("GlueColl").transform.childCount; i++)
            {
                GluePoint = GameObject.Find("GlueColl").transform.GetChild(i).gameObject;
                Dis = Vector2.Distance(this.gameObject.transform.position, (GluePoint.transform.position));
                if (Dis < 0.2f)
                {
                    // Unparenting takes the point out of GlueColl, so later frames no longer test
                    // it or count it again.
                    GluePoint.transform.parent = null;
                    GluePoint.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                    GluePoint.transform.GetChild(0).gameObject.SetActive(true);

                    NailedObj.Gluecount++;

                    // Four glue hits finish the gun step. Its drag is removed so it can't be
                    // grabbed again, it jumps down to (-2.07, -7), and once it lands, Drag brings
                    // in the next piece.
                    if (NailedObj.Gluecount == 4)
                    {
                        Destroy(GameObject.Find("Gun").GetComponent<NailedDrag>());

                        GameObject.Find("Gun").transform.DOLocalJump(new Vector3(-2.07f, -7f, 0f), 1f, 1, 0.5f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            GameObject.Find("Controller").GetComponent<NailedObj>().Drag();
                        });

                    }

                }

            }
        }

        else
        {
            Dis = Vector2.Distance(this.gameObject.transform.position, GameObject.Find("P" + this.gameObject.name).transform.position);

            // Placement happens during the drag, as soon as the sprite is within 1 world unit of
            // its placeholder, without waiting for release.
            if (Dis < 1f)
            {
                GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

                OnEnableFalse();

                NailedObj.counter++;

                // Example: the first placement takes counter to 1 and calls Drag for the next
                // piece. The second takes it to 2 and jumps the Gun to (-2.07, -3.6), where it
                // gains drag and highlight components.
                if (NailedObj.counter == 2)
                {
                    GameObject.Find("Gun").transform.DOLocalJump(new Vector3(-2.07f, -3.6f, 0f), 1f, 1, 0.5f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        GameObject.Find("Gun").AddComponent<NailedDrag>();
                        GameObject.Find("Gun").AddComponent<selectEffect>();

                    });
                }

                else
                {
                    GameObject.Find("Controller").GetComponent<NailedObj>().Drag();
                }

            }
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

        iTween.MoveTo(this.gameObject, iTween.Hash("x", CPosition.x, "y", CPosition.y, "time", 0.5f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.spring));


        if (this.gameObject.name == "Gun")
        {

        }

        else
        {
            // Hides the placeholder hint again; the Gun has no placeholder, so nothing is reset
            // for it.
            GameObject.Find("P" + this.gameObject.name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        



        iTween.Resume(this.gameObject);

        if (this.ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }
}
