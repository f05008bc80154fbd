using UnityEngine;

public class TimberMarkObj : MonoBehaviour {
    /// <summary>
    /// Static, so Start clears it each time the scene opens.
    /// </summary>
    public static int Woodcount;

	// Use this for initialization
	void Start () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 1.7708334f;
        Woodcount = 0;
    }
	
	// Update is called once per frame
	void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    void OnNextBtn()
    {
        Application.LoadLevel("7TimberCutting");
    }

}
