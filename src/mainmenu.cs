/*
 * Sets up the main menu: it fixes landscape orientation and aspect, starts background music, and
 * animates the logo and buttons with iTween. The buttons show a loading screen or pass rating and
 * more-games requests to TsAdsManager.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour
{   
	public GameObject loadingSc;

    // Use this for initialization
    void Start()
    {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Camera.main.aspect = 1.7708334f;   
		// The isPlaying check keeps a track that is already playing from being restarted.
		if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying) 
		{
			GameObject.Find("BgSound").GetComponent<AudioSource>().Play();
		}
		
		
		Screen.fullScreen = false;
		StartMenuObjects ();

    }
	

	public void StartMenuObjects()
	{
		iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 3f, "speed", 5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		
		// The logo slides in after one second and Play and RateUs follow at 2.2 seconds, while the
		// looping pulse and rocking tweens start at once.
		iTween.MoveTo(GameObject.Find("Logo"), iTween.Hash("x", -3.08f, "y", 0.99f, "time", 2.0f, "delay", 1.0f, "islocal", true,  "easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", -2.40f, "y", -2.46f, "speed", 2.5f, "delay", 2.2f, "islocal", true,  "easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("x", 0.18f, "y", -2.85f, "speed", 2.5f, "delay", 2.2f, "islocal", true,  "easetype", iTween.EaseType.spring));
		
		iTween.ScaleTo(GameObject.Find("Play"), iTween.Hash("x", 1.05f, "y", 1.05f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
		
		// RateUs and MoreGame rock toward opposite angles, 10 and -10 degrees.
		iTween.RotateTo(GameObject.Find("RateUs"), iTween.Hash("z", 10f, "speed", 35f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		
		iTween.RotateTo(GameObject.Find("MoreGame"), iTween.Hash("z", -10f, "speed", 35f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		
		
	}

    // Update is called once per frame
    void Update()
    {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
    }



	 public void OnPlay()
	{
			// Only shows the loading screen; no scene is loaded here.
			loadingSc.SetActive(true);
	}


	 public void OnRateUs()
	{
		
		 TsAdsManager.RateUs();
	}



	 public void OnMoreGames()
	 {

		 TsAdsManager.LoadMoreFun();
		
	 }

   

}
