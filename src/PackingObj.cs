/*
 * Sets up the packing scene around the item carried over from painting. It shrinks that item and
 * moves it aside, strips its interactive components, and shows the matching carton pieces and
 * placeholders. Drag then brings pieces in one by one; when none remain, the Next button and a
 * celebration appear.
 */
using UnityEngine;
using DG.Tweening;

public class PackingObj : MonoBehaviour {

    public static int counter;

    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 17f / 9.6f;


        // counter is static, so it is reset each time the scene starts.
        counter = 0;

        // PlacedObj arrives from the painting scene, kept alive by DontDestroyOnLoad; here it is
        // scaled to 0.75 and moved left to make room.
        GameObject.Find("PlacedObj").transform.localScale = new Vector2(0.75f, 0.75f);
        GameObject.Find("PlacedObj").transform.localPosition = new Vector2(-3.5f, -0.78f);

        // Removing the collider, rigidbody and Coloring stops the painted item from reacting to
        // clicks or physics here. Destroy takes effect after the frame, so childCount does not
        // change during the loop.
        for (int i = 0; i < GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.childCount; i++)
        {
            Destroy(GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(i).gameObject.GetComponent<BoxCollider>());
            Destroy(GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>());
            Destroy(GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(i).gameObject.GetComponent<Coloring>());
        }

        GameObject.Find("CartonsObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);
        GameObject.Find("CartonsPlaced").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);

        Drag();

    }



    public void Drag()
    {
            if (GameObject.Find("CartonsObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.childCount > 0)
            {
                // Jumps the first remaining piece to the group's local origin; drag components are
                // added only on landing.
                GameObject.Find("CartonsObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.transform.DOLocalJump(new Vector3(0f, 0, 0), 2f, 1, 1f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(() =>
                {
                GameObject.Find("CartonsObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.AddComponent<PackingDrag>();
                GameObject.Find("CartonsObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.AddComponent<selectEffect>();

                });
            }

            else
            {
                GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2f, 1, 0.5f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(() =>
                {

                });

            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<ParticleSystem>().Play();

            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

        }

    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }

    void OnNextBtn()
    {
        // PlacedObj survived scene loads through DontDestroyOnLoad, so it has to be destroyed by
        // hand before leaving.
        Destroy(GameObject.Find("PlacedObj"));
        Application.LoadLevel("13CatchingTools");

    }
}
