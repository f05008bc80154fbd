/*
 * Runs the nailing scene. It resets the shared counters, shows the chosen item's piece group and
 * placeholder set, and through Drag feeds pieces one at a time to NailedDrag, which calls Drag
 * back after each placement until no pieces remain.
 */
using UnityEngine;
using DG.Tweening;

public class NailedObj : MonoBehaviour
{
    public static int counter;
    public static int Gluecount;

    // Use this for initialization
    void Start()
    {

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 17f / 9.6f;


        // The counters are static and outlive scene loads, so they restart at zero here.
        counter = 0;
        Gluecount = 0;

        GameObject.Find("Thinks").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);
        GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);

        Drag();

    }



    public void Drag()
    {
        if (GameObject.Find("Thinks").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.childCount > 0)
        {
            // The first remaining piece jumps in to local (8.5, 0, 0); the drag components are
            // added only when it lands, so it can't be grabbed mid-flight.
            GameObject.Find("Thinks").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.transform.DOLocalJump(new Vector3(8.5f, 0, 0), 2f, 1, 1f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(() =>
            {
                GameObject.Find("Thinks").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.AddComponent<NailedDrag>();
                GameObject.Find("Thinks").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.transform.GetChild(0).gameObject.AddComponent<selectEffect>();

            });
        }

        else
        {
            GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2f, 1, 0.5f).SetDelay(2f).SetEase(Ease.Linear).OnComplete(() =>
            {

            });

            // Random.Range with ints excludes the upper bound, so one of the first four particle
            // children plays.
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
        Application.LoadLevel("9ScrewsFit");
        TsAdsManager.HideAdmob();
        TsAdsManager.ShowUnityAd();

    }
}
