/*
 * Erases mask pieces the pencil touches and, once a Masks group is empty, advances timber marking
 * across the Woods array. The static TimberMarkObj.Woodcount selects the current wood, and count
 * tracks how many emptied mask groups have been handled for it. The first empty group reveals a
 * mark on the current wood. The second removes the pencil's drag and collider and parks it, then
 * either shows the next wood and restores dragging after half a second, or on the last wood plays
 * the finish effects.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColPencil : MonoBehaviour {
	public GameObject[] Woods;
	bool onetime;
	int count;
	// Use this for initialization
	void Start () {
		onetime = true;
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "mask") {

			Destroy (col.gameObject);
			if (!GameObject.Find ("ChalkSound").GetComponent<AudioSource> ().isPlaying) {
				GameObject.Find ("ChalkSound").GetComponent<AudioSource> ().Play ();
			}
		}
			// The short wait lets the Destroy above take effect, so an emptied group reports a
			// childCount of zero.
			yield return new WaitForSeconds (0.0001f);
		GameObject masks = GameObject.Find ("Masks");
		if (masks != null && masks.transform.childCount == 0) {


			count++;

				Destroy (masks.transform.parent.gameObject.transform.GetChild (0).gameObject);
				Destroy (masks);
				// Hidden at once, so a touch handled in the same frame counts no second pass.
				masks.SetActive (false);
				if (count == 1) {
					Woods [TimberMarkObj.Woodcount].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (true);

                }
				if (count == 2)
				{
					count = 0;
				Destroy(GameObject.Find("Pencil").GetComponent<TimberMarkDrag>());
                Destroy(GameObject.Find("Pencil").GetComponent<BoxCollider>());
				GameObject.Find ("Pencil").GetComponent<SpriteRenderer> ().sortingOrder = 18;
				iTween.MoveTo (GameObject.Find ("Pencil"),iTween.Hash ("x",1.95f,"y",-3.07,"time",0.4f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));

				Woods [TimberMarkObj.Woodcount].SetActive (false);
				// Woodcount stops at 2, so Woods needs at least three entries.
				if (TimberMarkObj.Woodcount != 2) {
					TimberMarkObj.Woodcount += 1;
					Woods [TimberMarkObj.Woodcount].SetActive (true);
					yield return new WaitForSeconds (0.5f);

					GameObject.Find ("Pencil").AddComponent<TimberMarkDrag> ();

				} else {
					GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<ParticleSystem> ().Play ();
					GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f,-2.47f,0), 2f, 1, 0.5f, false).SetDelay(2f).SetEase(Ease.Linear).OnComplete(() =>
					{

					});
					GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();

				}
					
			}

		}

	}
}
