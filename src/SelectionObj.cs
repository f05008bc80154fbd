/*
 * Start picks a thought index 0 to 3 that differs from the one stored in GameManager and a
 * customer index 0 or 1, shows that customer and requests an interstitial ad. DoorWork plays a
 * timed sequence in which the door opens, the customer wobbles in and out through tweens, the door
 * closes, and the chosen thought, NextBtn and a random particle effect appear. OnNextBtn loads the
 * 3Forest scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SelectionObj : MonoBehaviour {

    public Sprite DoorOpen;
    public Sprite DoorClose;

    private int ThinkNmbr, custNmbr;
    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 1.7708334f;

       ThinkNmbr = Random.Range(0, 4);
       custNmbr = Random.Range(0, 2);

        CheckThinkNmbr();
        GameManager.Instance.ChrctrNmbr = custNmbr;
        GameObject.Find("Custs").transform.GetChild(GameManager.Instance.ChrctrNmbr).gameObject.SetActive(true);


        #region interstitial Ad Call

      //CALLING INTERSTITIAL AD
        TsAdsManager.ShowAdmobInterstitial();

        #endregion
    }

    /// <summary>
    /// Rerolls by recursion until the draw differs from the stored index: with 2 stored, a draw of
    /// 2 retries and a draw of 0 is saved. Each draw repeats with chance 1 in 4.
    /// </summary>
    void CheckThinkNmbr()
    {
        if (ThinkNmbr != GameManager.Instance.ThinkNmbr)
        {
            GameManager.Instance.ThinkNmbr = ThinkNmbr;
        }
        else
        {
            ThinkNmbr = Random.Range(0, 4);
            CheckThinkNmbr();
        }
    }
	
	// Update is called once per frame
	void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    public IEnumerator DoorWork()
    {
        yield return new WaitForSeconds(0.0f);

        // Turning off the button and its collider first keeps a second tap from starting the
        // sequence again.
        GameObject.Find("Door").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Door").GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.2f);

        
        
        GameObject.Find("DoorSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("Door").GetComponent<SpriteRenderer>().sprite = DoorOpen;
        yield return new WaitForSeconds(0.4f);
        // The ping-pong rotation loops until iTween.Stop below; move and scale run alongside it
        // for 2 s.
        iTween.RotateTo(GameObject.Find("Custs"), iTween.Hash("z", -3f, "speed", 24f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        iTween.MoveTo(GameObject.Find("Custs"), iTween.Hash("x", -3.1f, "y", -0.17f, "time", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Custs"), iTween.Hash("x", 0.7f, "y", 0.7f, "time", 2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(2f);
        GameObject.Find("Door").GetComponent<SpriteRenderer>().sortingOrder = 4;
        iTween.MoveTo(GameObject.Find("Custs"), iTween.Hash("x", -0.42f, "y", 0f, "time", 2f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(GameObject.Find("Custs"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		GameObject.Find("Door").GetComponent<SpriteRenderer>().sprite = DoorClose;
		yield return new WaitForSeconds(1f);
		// About 4.6 s into the coroutine (0.2 + 0.4 + 2 + 1 + 1), stopping every tween on Custs
		// ends the wobble.
		iTween.Stop(GameObject.Find("Custs"));
        GameObject.Find("Thinks").transform.GetChild(ThinkNmbr).gameObject.SetActive(true);
		iTween.ScaleTo(GameObject.Find("Thinks").transform.GetChild(ThinkNmbr).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);

		GameObject.Find("PlaySound").GetComponent<AudioSource>().Play();
		GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2f,1,0.5f).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(()=>{
		}); 

		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
	}
 
    void OnNextBtn()
    {
        Application.LoadLevel("3Forest");
    }

}
