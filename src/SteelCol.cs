using UnityEngine;
using DG.Tweening;
using System;

/// <summary>
/// Grows while a "Holder" stays in contact and SandPaperDrag.moveState is 0; at 0.8 the part is
/// done, shows NextBtn and plays a random final effect.
/// </summary>
public class SteelCol : MonoBehaviour {
	float count;
	// Use this for initialization
	private static TweenCallback ks;
	void Start () {
		count=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerStay(Collider col)
	{if (col.gameObject.tag == "Holder" && SandPaperDrag.moveState==0)
		{
			// Rises 0.2 per second of contact, so about 4 seconds of sanding reach the 0.8
			// threshold.
			count+=0.2f*Time.deltaTime;
			if (GameObject.Find ("PSandSteel"))
				GameObject.Find ("PSandSteel").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			// Below 0.8 the sparks and sound are started only if not already playing, since this
			// runs every physics step.
			if (count<0.8f) {
	if(!gameObject.transform.parent.gameObject.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().isPlaying)
	gameObject.transform.parent.gameObject.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Play ();
				if(!GameObject.Find("SandSound").GetComponent<AudioSource>().isPlaying)
					GameObject.Find("SandSound").GetComponent<AudioSource>().Play();
			}
else 
{

	gameObject.transform.parent.gameObject.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
				// Deactivating this object ends further trigger calls, so the finish branch runs
				// once.
				gameObject.SetActive (false);
				GameObject.Find ("NextBtn").transform.DOLocalJump (new Vector3 (3.62f, -2.47f, 0), 2f, 1, 0.5f, false).SetDelay (1f).SetEase (Ease.Linear).OnComplete (delegate {
				});
				 // Picks one of the first four children; Random.Range with ints excludes 4, so
				 // FinalParticles needs at least four children.
				 GameObject.Find ("FinalParticles").transform.GetChild (UnityEngine.Random.Range (0, 4)).gameObject.GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("ParSound").GetComponent<AudioSource>().Play();

}
		}
	}
	void OnTriggerExit(Collider col1)
	{
		// Leaving contact stops the sparks, but count is kept, so sanding resumes from where it
		// stopped.
		if (col1.gameObject.tag == "Holder") {
			gameObject.transform.parent.gameObject.transform.GetChild (0).gameObject.GetComponent<ParticleSystem> ().Stop ();
		}
			
	}
}
