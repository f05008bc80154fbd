/*
 * Moves the parent object around a fixed path of alternating 1-second local moves and rotations,
 * seven steps and 7 seconds in all. Each step is started by the previous one's OnComplete. At the
 * end, part is hidden and endAnim hides the parent, slides the W3P2 object off to x = -13, returns
 * the cutter and counts the cut on TimberCuttingObj. On the sixth cut the finish effects play;
 * otherwise the cutter can be dragged again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SW3P2 : MonoBehaviour {

    public GameObject[] woods;

    /// <summary>
    /// Visible only while the path is running.
    /// </summary>
    public GameObject part;
    // Start is called before the first frame update
    void Start () {
        part.SetActive (true);
        transform.parent.DOLocalMove (new Vector3 (-11.347f, -0.148f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
            transform.parent.DOLocalRotate (new Vector3 (0, 0, 90), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                transform.parent.DOLocalMove (new Vector3 (-11.347f, -2.255f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                    transform.parent.DOLocalRotate (new Vector3 (0, 0, 180f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                        transform.parent.DOLocalMove (new Vector3 (-9.184f, -2.255f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                            transform.parent.DOLocalRotate (new Vector3 (0, 0, -90), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                transform.parent.DOLocalMove (new Vector3 (-9.184f, -0.143f, 0), 1).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                    StartCoroutine (endAnim ());
                                    part.SetActive (false);
                                });
                            });
                        });
                    });
                });
            });
        });
    }
    /// <summary>
    /// Waits 0.3 seconds after the path ends before the hand-off.
    /// </summary>
    IEnumerator endAnim () {
        yield return new WaitForSeconds (0.3f);
        // Setting alpha to 0 hides the parent at once; it is removed only at the end.
        gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);

        GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
        iTween.MoveTo (GameObject.Find ("Cutter"), iTween.Hash ("x", -0.45, "y", -3.32, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("W3P2"), iTween.Hash ("x", -13, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
        // This wait lets both 0.5-second iTween moves complete before the count is checked.
        yield return new WaitForSeconds (0.6f);
        TimberCuttingObj.count++;
        // Six is the total number of cuts counted across the cut scripts, so this branch finishes
        // the sequence.
        if (TimberCuttingObj.count == 6) {
            GameObject.Find ("NextBtn").transform.DOLocalJump (new Vector3 (3.62f, -2.47f, 0), 2f, 1, .5f).SetDelay (2f).SetEase (Ease.Linear).OnComplete (() => {});
            // The integer overload of Random.Range never returns 4, so children 0 to 3 can be
            // picked.
            GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<ParticleSystem> ().Play ();
            GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
        } else {
            // Without a new drag component the cutter could not start the next cut.
            GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
        }
        // Removing the parent removes this object and stops the coroutine, so nothing may follow
        // this line.
        Destroy (gameObject.transform.parent.gameObject);
    }
    // Update is called once per frame
    void Update () {

    }
}
