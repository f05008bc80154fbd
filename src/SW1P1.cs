/*
 * Drives this object's parent along a fixed path of local moves and rotations, then hands control
 * to the "Cutter" object and updates a shared cut count. Start shows `part` and builds a chain of
 * DOTween tweens, each started from the previous tween's OnComplete, so they run one after
 * another: 2.5+1+1+1+1+1+3+1+1+1+1 = 14.5 seconds. When the last move ends, endAnim hides the
 * parent's sprite, springs Cutter into place, slides "W1P1" away and attaches TimberCuttingDrag to
 * Cutter. It also bumps the static TimberCuttingObj.count; at 2 it switches the active woods entry
 * to the next index, then destroys the parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SW1P1 : MonoBehaviour {
	// Use this for initialization
	public GameObject[] woods;
	public GameObject part;
	void Start () {
		part.SetActive (true);
		// Every tween targets the parent transform, not this object, with linear ease and no
		// delay; RotateMode.Fast turns by the shortest arc to each absolute Z angle.
		gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-9.712f, 0, 0), 2.5f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
			gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 44.8f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
				gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-10.59f, -0.878f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
					gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 90.9f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
						gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (-10.59f, -1.458f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
							gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 180.5f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
								gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (0.894f, -1.458f, 0), 3f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
									gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 273.59f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
										gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (0.855f, -0.852f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
											gameObject.transform.parent.gameObject.transform.DOLocalRotate (new Vector3 (0, 0, 314.3f), 1f, RotateMode.Fast).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
												gameObject.transform.parent.gameObject.transform.DOLocalMove (new Vector3 (0.034f, -0.012f, 0), 1f, false).SetDelay (0).SetEase (Ease.Linear).OnComplete (delegate {
													// The coroutine runs on this component, so it keeps
													// going only while this object stays active; the
													// parent is therefore hidden by alpha in endAnim
													// rather than deactivated.
													StartCoroutine (endAnim ());
													part.SetActive (false);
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
	    // Alpha 0 makes the parent invisible but leaves it active, so this coroutine is not
	    // stopped before it finishes.
	    gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		iTween.MoveTo (GameObject.Find("Cutter"),iTween.Hash("x",-0.45f,"y",-3.32f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find("W1P1"),iTween.Hash("x",13f,"time",0.5f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
		// 0.6 s outlasts both 0.5 s iTween moves, so Cutter is in place before it becomes
		// draggable.
		yield return new WaitForSeconds (0.6f);
		GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
		{TimberCuttingObj.count += 1;
			// count is static and shared by every script that increments it, so only the call that
			// brings it to exactly 2 swaps the woods; later increments past 2 do nothing here.
			if (TimberCuttingObj.count == 2) {
				woods [TimberCuttingObj.Woodcount].SetActive (false);
				// Woodcount is raised between the two SetActive calls, so one index hides the
				// current entry and then shows the next, e.g. index 0 off, index 1 on.
				TimberCuttingObj.Woodcount += 1;
				woods [TimberCuttingObj.Woodcount].SetActive (true);
			}
			// Destroying the parent also destroys this child component, so this is the last step.
			Destroy(gameObject.transform.parent.gameObject)	;
		}
	}
	void Update () {
		
	}
}
