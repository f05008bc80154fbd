using UnityEngine;

/// <summary>
/// Press effect of a button: it shrinks while pressed and comes back on release.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour {

	Vector3 scale;

	void OnMouseDown () {
		scale = transform.localScale;
		transform.localScale = scale * 0.9f;
	}

	void OnMouseUp () {
		transform.localScale = scale;
	}
}
