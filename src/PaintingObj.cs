/*
 * Sets up the painting scene by showing the chosen item and, on Next, carries that item into the
 * packing scene.
 */
using UnityEngine;
using DG.Tweening;

public class PaintingObj : MonoBehaviour {

    public static int PaintNmbr;
    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 17f / 9.6f;

        GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);

        PaintNmbr = 0;

    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

    }

    void OnNextBtn()
    {
        // DontDestroyOnLoad only applies to root objects, so PlacedObj is detached first.
        GameObject.Find("PlacedObj").transform.parent = null;
        DontDestroyOnLoad(GameObject.Find("PlacedObj"));
        Application.LoadLevel("12Packing");

    }
}
