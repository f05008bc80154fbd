/*
 * Drives the parent object along a fixed path, then hides it, brings the cutter back and advances
 * a shared cut counter. Start shows part and chains DOTween moves and rotations through OnComplete
 * callbacks, so each step starts only when the one before finishes: a 1.5-second move, then ten
 * 1-second steps, 11.5 seconds in all. The last step hides part and starts endAnim, which updates
 * the static counters on TimberCuttingObj and then destroys the parent and this object with it.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SW2P2 : MonoBehaviour {

    public GameObject[] woods;

    /// <summary>
    /// Active only while the parent travels its path.
    /// </summary>
    public GameObject part;
    // Start is called before the first frame update
    void Start () {
        part.SetActive (true);
        // Linear easing with no delay keeps every step at a constant speed with no pause between
        // steps.
        transform.parent.DOLocalMove (new Vector3 (-6.748f, 0.395f, 0), 1.5f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
            transform.parent.DOLocalRotate (new Vector3 (0, 0, 42.82f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                transform.parent.DOLocalMove (new Vector3 (-7.35f, -0.15f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                    transform.parent.DOLocalRotate (new Vector3 (0, 0, 93.5f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                        transform.parent.DOLocalMove (new Vector3 (-7.35f, -0.53f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                            transform.parent.DOLocalRotate (new Vector3 (0, 0, 179.9f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                transform.parent.DOLocalMove (new Vector3 (-2.95f, -0.53f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                    transform.parent.DOLocalRotate (new Vector3 (0, 0, 269.6f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                        transform.parent.DOLocalMove (new Vector3 (-2.95f, -0.143f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                            transform.parent.DOLocalRotate (new Vector3 (0, 0, 316.9f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                                transform.parent.DOLocalMove (new Vector3 (-3.517f, 0.392f, 0), 1).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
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
    /// <summary>
    /// Runs once the path is complete and hands control back to the cutter.
    /// </summary>
    IEnumerator endAnim () {
        yield return new WaitForSeconds (0.3f);
        // Alpha 0 hides the parent's sprite, but the parent is destroyed only at the end.
        gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);

        GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
        iTween.MoveTo (GameObject.Find ("Cutter"), iTween.Hash ("x", -0.45, "y", -3.32, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("W2P2"), iTween.Hash ("x", 13, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
        // 0.6 seconds is longer than both 0.5-second moves, so the cutter has settled before it
        // can be dragged again.
        yield return new WaitForSeconds (0.6f);
        GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
        TimberCuttingObj.count++;
        // On the fourth completed cut the active wood is swapped for the next one in woods, which
        // needs an entry at Woodcount + 1 or the index is out of range.
        if (TimberCuttingObj.count == 4) {
            woods[TimberCuttingObj.Woodcount].SetActive (false);
            TimberCuttingObj.Woodcount++;
            woods[TimberCuttingObj.Woodcount].SetActive (true);
        }
        // Destroying the parent also destroys this child and ends this coroutine, so this must
        // stay the last step.
        Destroy (gameObject.transform.parent.gameObject);

    }
    // Update is called once per frame
    void Update () {

    }
}
