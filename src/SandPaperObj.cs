/*
 * Sets up the sanding scene. It fixes landscape orientation and aspect, shows the chosen item, and
 * on Next loads the painting scene.
 */
using UnityEngine;
using DG.Tweening;

public class SandPaperObj : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 17f / 9.6f;

        GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);
        

	}
	
	// Update is called once per frame
	void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

	}

    void OnNextBtn()
    {
        Application.LoadLevel("11Painting");
        

    }
}
