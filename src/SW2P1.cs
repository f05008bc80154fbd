/*
 * Moves this object's parent along the longest chained DOTween path of these pieces. Most steps
 * take 1 second, with a 0.5 s turn and a 0.5 s move near the end, for 13 seconds in total. The
 * final two moves run back to back with no turn between them. It then performs the same Cutter
 * hand-off as the other pieces, sliding "W2P1" to local x -13. It swaps the active woods entry
 * when the shared static count reaches 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SW2P1 : MonoBehaviour {public GameObject[] woods;
	public GameObject part;
	void Start () {
		part.SetActive (true);
		// Each tween starts only from the previous one's OnComplete, so editing a duration shifts
		// every later step. Destroying the parent early would leave the remaining chain unstarted.
		gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-10.933f, 0.304f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
			gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 47.09f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
				gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-11.47f, -0.229f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
					gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 89.04f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
						gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-11.47f, -0.54f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
							gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 180f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
								gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-8.226f, -0.54f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
									gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, -90), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
										gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-8.217f, -0.25f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
											gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 0), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
												gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-11.458f, -0.25f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
													// This turn and the next move take 0.5 s instead of
													// 1 s.
													gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 180), 0.5f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
														gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-10.749f, -0.054f, 0), 0.5f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
															// A second straight move with no rotation. Its end
															// triggers endAnim.
															gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-8.447f, -0.054f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
																part.SetActive (false);
	StartCoroutine (endAnim ());
});
});
});

});
});
});
});

});
});
});
});
});
});
});
}

IEnumerator endAnim()
{
	yield return new WaitForSeconds (0.3f);
	// Alpha 0 hides the parent's sprite while keeping it active, so this coroutine survives until
	// the Destroy below.
	gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
	iTween.MoveTo (GameObject.Find("Cutter"),iTween.Hash("x",-0.45f,"y",-3.32f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));
	iTween.MoveTo (GameObject.Find("W2P1"),iTween.Hash("x",-13f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
	// Waits 0.6 s so the 0.5 s Cutter and W2P1 moves finish before TimberCuttingDrag is added.
	yield return new WaitForSeconds (0.6f);
	GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
	{TimberCuttingObj.count += 1;
		// The threshold is 4, not 2. Only the increment from 3 to 4 swaps woods here, and
		// increments past 4 do nothing.
		if (TimberCuttingObj.count == 4) {
			woods [TimberCuttingObj.Woodcount].SetActive (false);
			TimberCuttingObj.Woodcount += 1;
			woods [TimberCuttingObj.Woodcount].SetActive (true);
		}
		Destroy(gameObject.transform.parent.gameObject)	;
	}
}
void Update () {

}
}
