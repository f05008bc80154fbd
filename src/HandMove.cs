using UnityEngine;

/// <summary>
/// Bobs the hint hand up and down by 0.1 in local space, looping forever.
/// </summary>
public class HandMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 iTween.MoveTo(this.gameObject,iTween.Hash("y",this.gameObject.transform.localPosition.y - 0.1f,"speed",0.15f,"islocal",true,"easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
