/*
 * Runs the checkout step when an object named ColReader enters this 2D trigger. It locks the
 * reader, shows the price entry chosen by GameManager.Instance.ThinkNmbr, then animates the
 * reader, customers, cash and drawer in timed stages. Objects are found by name as each stage
 * runs, so each one must exist and be active at that moment.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColObjTrig : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Unity runs this trigger message as a coroutine, so the waits below delay the later stages
	/// without blocking the frame.
	/// </summary>
	IEnumerator OnTriggerEnter2D(Collider2D col)
	{

		if (col.gameObject.name == "ColReader"){
			Destroy (GameObject.Find ("Reader").GetComponent<CashRegisterDrag> ());
			Destroy (GameObject.Find ("Reader").GetComponent<BoxCollider> ());
			yield return new WaitForSeconds (1f);
			GameObject.Find ("PriceList").transform.GetChild (GameManager.Instance.ThinkNmbr).gameObject.SetActive (true);
			GameObject.Find ("LightR").SetActive (false);
			iTween.MoveTo (GameObject.Find ("Reader"),iTween.Hash ("x",2.16f,"y",-2.42f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find ("Custs"),iTween.Hash ("x",2.28f,"y",0.17f,"time",1f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
			GameObject.Find ("DripSound").GetComponent<AudioSource> ().Play ();

			yield return new WaitForSeconds (1.2f);

			iTween.MoveTo (GameObject.Find ("Cash"),iTween.Hash ("x",0.59f,"y",-3.34f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo (GameObject.Find ("Cash"),iTween.Hash ("x",1.5f,"y",1.5f,"time",0.5f,"easetype",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("Drawer"),iTween.Hash ("x",-4.53f,"y",-0.8354f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));

			// The 0.6 second wait outlasts the 0.5 second cash tween, so the cash becomes
			// clickable only after it has arrived.
			yield return new WaitForSeconds (0.6f);
			GameObject.Find ("Cash").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("Cash").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("Cash").GetComponent<ScaleBtnEffect> ().enabled = true;

		
	}
	}
}
