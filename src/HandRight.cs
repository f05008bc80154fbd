using UnityEngine;

/// <summary>
/// Sways the hint hand sideways by 0.1 in local space, looping forever.
/// </summary>
public class HandRight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 iTween.MoveTo(this.gameObject,iTween.Hash("x",this.gameObject.transform.localPosition.x - 0.1f,"speed",0.15f,"islocal",true,"easetype", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
