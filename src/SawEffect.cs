using UnityEngine;

/// <summary>
/// Switched on on the cut line whose saw starts moving: keeps "SawSound" playing until the saw is
/// destroyed at the end of its path.
/// </summary>
public class SawEffect : MonoBehaviour {

	AudioSource sawSound;

	// Use this for initialization
	void Start () {
		sawSound = GameObject.Find("SawSound").GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
		if (!sawSound.isPlaying)
			sawSound.Play();
	}

	void OnDestroy () {
		if (sawSound)
			sawSound.Stop();
	}
}
