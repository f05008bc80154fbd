/*
 * When an object named "Stem" enters this trigger, plays DeadHit, shows `part`, hides every button
 * in btns, and two seconds later scales PopUp to full size with an elastic ease.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StemCollide : MonoBehaviour {
	public GameObject[] btns;
	public GameObject part;
	public GameObject PopUp;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so its waits pause only
	/// this handler.
	/// </summary>
	IEnumerator OnTriggerEnter2D(Collider2D col)
	{
		yield return new WaitForSeconds (0);
		if (col.gameObject.name == "Stem") {
			GameObject.Find ("DeadHit").GetComponent<AudioSource>().Play();
			part.SetActive (true);
			foreach(var item in btns)
			{
				item.SetActive (false );
			}
			yield return new WaitForSeconds (2);
			iTween.ScaleTo (PopUp,iTween.Hash("x",1f,"y",1f,"z",1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		}
	}
}
