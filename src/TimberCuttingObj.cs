using UnityEngine;

public class TimberCuttingObj : MonoBehaviour {
    /// <summary>
    /// Static counters last across scene loads, so Start sets them back to zero on each entry.
    /// </summary>
    public static int Woodcount;
    public static int count;
    // Use this for initialization
    void Start () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 1.7708334f;
        Woodcount = 0;

        count = 0;
        
    }
	
	// Update is called once per frame
	void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    void OnNextBtn()
    {
        Application.LoadLevel("8Nailed");
    }

}
