using UnityEngine;

/// <summary>
/// Pulses a piece that can be picked up; the drag handlers pause it while the piece is held.
/// Removing the component ends the pulse.
/// </summary>
public class selectEffect : MonoBehaviour {

	Vector3 scale;
	bool pulsing;

	// Use this for initialization
	void Start () {
		scale = transform.localScale;
		pulsing = true;
		iTween.ScaleTo(gameObject, iTween.Hash("x", scale.x * 1.1f, "y", scale.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}

	void OnDestroy () {
		if (pulsing) {
			iTween.Stop(gameObject);
			transform.localScale = scale;
		}
	}
}
