/*
 * Moves this object's parent along a shorter fixed path of chained DOTween moves and rotations:
 * 1.5+1+1+1+2.5+1+1 = 9 seconds. It then runs the same hand-off to "Cutter" as the other cut
 * pieces, sliding "W1P2" to local x -18 and sharing the static TimberCuttingObj counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SW1P2 : MonoBehaviour {public GameObject[] woods;
	public GameObject part;
	void Start () {
		part.SetActive (true);
		// Each OnComplete starts the next tween, so the moves and turns never overlap. Rotations
		// go to absolute angles, for example 180 then -90.
		gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-6.33f, -2.42f, 0), 1.5f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
			gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 90f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
				gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-6.33f, -3.3f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
					gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 180f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
						gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (0.85f, -3.3f, 0), 2.5f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
							gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, -90f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
								gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (0.85f, -2.41f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
									// `part` is hidden before endAnim starts. endAnim's first wait
									// delays its visible changes by 0.3 s either way.
									part.SetActive (false);
									StartCoroutine (endAnim ());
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
		// The parent is hidden with alpha 0, not deactivated, so the coroutine on this child keeps
		// running.
		gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		iTween.MoveTo (GameObject.Find("Cutter"),iTween.Hash("x",-0.45f,"y",-3.32f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find("W1P2"),iTween.Hash("x",-18f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
		{TimberCuttingObj.count += 1;
			// The shared count must reach exactly 2. Whichever piece increments it second swaps
			// woods[Woodcount] off and woods[Woodcount+1] on.
			if(TimberCuttingObj.count==2)
			{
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
