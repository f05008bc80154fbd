/*
 * Scores objects that fall into a collector by the height of a Fill sprite. A Tools object raises
 * the height by 0.156, and a Garbage object lowers it by the same step. Each caught object is
 * reparented under this collector. When a Tools object arrives with the fill already at 2.34 or
 * more, the basket is hidden and the finish effects play.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollectionCol : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    IEnumerator OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Tools")
        {

            col.transform.parent = gameObject.transform;

            if (GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.y < 2.34f)
            {
                GameObject.Find("Fill").GetComponent<SpriteRenderer>().size = (new Vector2(GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.x, GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.y + 0.156f));

            }

            else

            {
                GameObject.Find("Basket").SetActive(false);
                GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0), 2f, 1, 0.5f, false).SetDelay(2f).SetEase(Ease.Linear).OnComplete(() =>
                {

                });

                GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<ParticleSystem>().Play();
                GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

            }
            // After half a second the tool stops being simulated, so it rests inside the collector
            // instead of falling on.
            yield return new WaitForSeconds(0.5f);
            col.gameObject.GetComponent<Rigidbody2D>().simulated = false;

        }



        if (col.gameObject.tag == "Garbage")
        {

            col.transform.parent = gameObject.transform;
            Handheld.Vibrate();

            if (GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.y > 0f)
            {
                GameObject.Find("Fill").GetComponent<SpriteRenderer>().size = (new Vector2(GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.x, GameObject.Find("Fill").GetComponent<SpriteRenderer>().size.y - 0.156f));

            }

            // The garbage is removed 0.2 seconds after it lands, while tools stay on as children.
            yield return new WaitForSeconds(0.2f);
            Destroy(col.gameObject);

        }


    }
}
