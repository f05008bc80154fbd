/*
 * Moves the parent object around a fixed path of four local moves and three rotations, each
 * lasting 1 second, for 7 seconds in all. Each tween starts from the previous one's OnComplete.
 * When the path ends, part is hidden and endAnim hides the parent, returns the cutter and
 * increments the shared TimberCuttingObj.count. The sixth cut ends the sequence with a button
 * jump, particles and sound. Any other count gives the cutter back for another drag.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SW3P1 : MonoBehaviour {

    public GameObject[] woods;

    /// <summary>
    /// Shown for the whole path and hidden when the final move completes.
    /// </summary>
    public GameObject part;
    // Start is called before the first frame update
    void Start () {
        part.SetActive (true);
        transform.parent.DOLocalMove (new Vector3 (-7.28f, -0.62f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
            transform.parent.DOLocalRotate (new Vector3 (0, 0, 90), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                transform.parent.DOLocalMove (new Vector3 (-7.28f, -1.73f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                    transform.parent.DOLocalRotate (new Vector3 (0, 0, 180f), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                        transform.parent.DOLocalMove (new Vector3 (-4.61f, -1.73f, 0), 1f).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                            transform.parent.DOLocalRotate (new Vector3 (0, 0, -90), 1f, RotateMode.Fast).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
                                transform.parent.DOLocalMove (new Vector3 (-4.61f, -0.62f, 0), 1).SetDelay (0f).SetEase (Ease.Linear).OnComplete (() => {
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
    IEnumerator endAnim () {
        yield return new WaitForSeconds (0.3f);
        gameObject.transform.parent.gameObject.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0f);

        GameObject.Find ("Cutter").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
        iTween.MoveTo (GameObject.Find ("Cutter"), iTween.Hash ("x", -0.45, "y", -3.32, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo (GameObject.Find ("W3P1"), iTween.Hash ("x", -13, "time", 0.5, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));
        // Both 0.5-second moves finish inside this wait, before the counter changes.
        yield return new WaitForSeconds (0.6f);
        TimberCuttingObj.count++;
        // The counter is shared with the other cut scripts, so the sixth cut reaches this branch
        // whichever script performs it.
        if (TimberCuttingObj.count == 6) {
            // After a 2-second delay the button makes one jump, 2 units high, over 0.5 seconds, to
            // its local position.
            GameObject.Find ("NextBtn").transform.DOLocalJump (new Vector3 (3.62f, -2.47f, 0), 2f, 1, .5f).SetDelay (2f).SetEase (Ease.Linear).OnComplete (() => {});
            // Integer Random.Range excludes its upper bound, so one of children 0 to 3 plays.
            GameObject.Find ("FinalParticles").transform.GetChild (Random.Range (0, 4)).gameObject.GetComponent<ParticleSystem> ().Play ();
            GameObject.Find ("ParSound").GetComponent<AudioSource> ().Play ();
        } else {
            // A new TimberCuttingDrag lets the player drag the cutter again for the next cut.
            GameObject.Find ("Cutter").AddComponent<TimberCuttingDrag> ();
        }

        // Destroying the parent also ends this child and its coroutine, so this comes last.
        Destroy (gameObject.transform.parent.gameObject);

    }
    // Update is called once per frame
    void Update () {

    }
}
