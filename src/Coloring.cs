using UnityEngine;

public class Coloring : MonoBehaviour
{
	public Color[] Colors;
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// While the brush stays inside, the colour drifts toward the chosen entry a little each frame;
	/// PaintNmbr must index Colors.
	/// </summary>
	void OnTriggerStay(Collider col){

		if (col.gameObject.name == "ColBrush"){
			GetComponent<SpriteRenderer> ().color = Color.Lerp (GetComponent<SpriteRenderer> ().color, Colors [PaintingObj.PaintNmbr], 1f * Time.deltaTime);
		}

	}
}
