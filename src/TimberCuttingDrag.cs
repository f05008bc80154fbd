/*
 * Lets a saw sprite be dragged and springs it back to its starting local position on release.
 * Pressing sets every child of SaawWork to half opacity and release hides them again. During a
 * drag, a child within 0.6 units makes all of them vanish, removes the saw's drag and collider,
 * hides the saw, and shows that child at full opacity with its SawEffect enabled and first child
 * active.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class TimberCuttingDrag :MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;

    public Vector3 Pos;
    public Vector3 cPos;


    public int Sort;
    float Dis;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    Vector3 Result;
    public Vector3 CPosition;
    float Diff;
    int moveState;
    float val;
    bool onetime;
    GameObject PCutter;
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
		offset =  gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 55;       
        // Find returns null when SaawWork is absent, which the bool test treats as false, so the
        // press still works without it.
        if (GameObject.Find("SaawWork"))
        {
            for (int i = 0; i < GameObject.Find("SaawWork").transform.childCount; i++)
            {
                GameObject.Find("SaawWork").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.5f);
            }
        }
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        if (ActionDownEvent != null) ActionDownEvent();
    }

    void OnEnableFalse()
    {
		Destroy (gameObject.GetComponent<TimberCuttingDrag> ());
		Destroy(gameObject.GetComponent<BoxCollider>());
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
        
        
    }

    void OnMouseDrag()
    {
        Vector3 CurPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(CurPos) + offset;
        // Captures cPos only when moveState is 0; moveState is reset to 0 once the object has
        // moved from that capture.
        if (moveState == 0)
        {
            cPos = transform.localPosition;
            moveState = 1;
        }
        if (cPos != transform.localPosition)
        {
            moveState = 0;
        }
        gameObject.transform.position = new Vector3(worldPosition.x, worldPosition.y,0);

        if (GameObject.Find("SaawWork"))
        {
        for (int i = 0; i < GameObject.Find("SaawWork").transform.childCount; i++)
        {
            PCutter = GameObject.Find("SaawWork").transform.GetChild(i).gameObject;
            Dis = Vector2.Distance(gameObject.transform.position, PCutter.transform.position);
            // Example: the saw at (0, 0) and a child at (0.4, 0.4) lie about 0.57 apart, under
            // 0.6, so that child is cut.
            if (Dis < 0.6f)
            {
                for (int j = 0; j < GameObject.Find("SaawWork").transform.childCount; j++)
                {
                    GameObject.Find("SaawWork").transform.GetChild(j).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0);
                }
                // Component and collider destruction are deferred to the end of the frame, so this
                // child is still updated and the move event still fires.
                OnEnableFalse();
                    PCutter.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    PCutter.GetComponent<SawEffect>().enabled = true;
                
                    PCutter.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
       
        
           
        }  
        if (ActionMoveEvent != null) ActionMoveEvent();
        
    }

	void OnMouseUp()
	{
        Cursor.visible = true;
        gameObject.GetComponent<SpriteRenderer> ().sortingOrder = Sort;
		// Springs back over 0.5 s to CPosition, the local position read in Start.
		iTween.MoveTo(gameObject, iTween.Hash("x", CPosition.x, "y",  CPosition.y, "time", 0.5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.spring));
        if (GameObject.Find("SaawWork"))
        {
            for (int i = 0; i < GameObject.Find("SaawWork").transform.childCount; i++)
            {
                // Alpha 0 hides every SaawWork child that the press had set to half opacity.
                GameObject.Find("SaawWork").transform.GetChild(i).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
        if (ActionUpEvent != null) ActionUpEvent();
    }
}
