/*
 * Drives a tree-chopping scene in which the left and right buttons each start a coroutine that
 * swings the cutter, plays effects, and disables every button in Btns until the swing ends.
 * BeatCount, shared by both sides, makes hits alternate: odd hits pop the cut marker in, even hits
 * knock a piece off, lower the tree and grow the Fill bar. When Fill has reached its limit, the
 * next even hit hides the canvas and brings in NextBtn with celebration effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ForestObj : MonoBehaviour {
	public GameObject[] Btns;
	public bool SideLeft;
	/// <summary>
	/// Two-hit cycle counter shared by both sides; it is 0 only before the first hit, then runs 1,
	/// 2, 1, 2.
	/// </summary>
	int BeatCount =0;
	public GameObject cutt;
	public GameObject particleWood;
	public GameObject PiecePrefab;
	public GameObject Fill;
	public GameObject canvas;
	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Forces a fixed 1.7708334 width-to-height ratio on the camera whatever the device screen
		// is.
		Camera.main.aspect = 1.7708334f;
		SideLeft = true;
		BeatCount =0;
		TsAdsManager.InitializeAdmobInterstitial();
	}
	
	// Update is called once per frame


	void Update () 
	{
		// Reapplied every frame so the scene stays in landscape-left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	public IEnumerator StartBtnClick()
	{	
		yield return new WaitForSeconds(0.0f);
		// GameObject.Find returns only active objects, so a second call after StartBtn is hidden
		// would get null.
		GameObject.Find("StartBtn").SetActive(false);
			foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = true;
			}
	}

	public void leftBtnC()
	{
		StartCoroutine(LeftBtnClick());
	}

	public IEnumerator LeftBtnClick()
	{	
		yield return new WaitForSeconds(0.0f);
		
			// Locking all buttons for the whole swing stops a second tap from starting an
			// overlapping coroutine that would advance BeatCount twice.
			foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = false;
			}
		SideLeft = true;
		// Example: BeatCount 0 becomes 1, 1 becomes 2, and 2 wraps back to 1.
		if (BeatCount < 2) {
			BeatCount++;
		} else {
			BeatCount = 1;
		}
		GameObject.Find("CutterMan").GetComponent<SpriteRenderer>().flipX = false;
		// The left-side spot; RightBtnClick flips the sprite and uses x 0.93 instead.
		GameObject.Find("CutterMan").transform.localPosition = new Vector3(-1.16f, -2.35f, 0f);
		GameObject.Find("CutterMan").GetComponent<Animator>().SetBool("Playing", true);

		particleWood.GetComponent<ParticleSystem>().Play();

		yield return new WaitForSeconds(0.2f);
		GameObject.Find("AxeHit").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.1f);
		if(BeatCount == 1)
		{
		// Odd hit: grows the cut marker from its zeroed scale to 0.8.
		iTween.ScaleTo(cutt, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.05f, "easetype", iTween.EaseType.easeOutElastic));
		}

		if(BeatCount == 2)
		{

			// Fill grows 0.2 per even hit while under 2.14; e.g. at 2.0 it grows to 2.2, so the
			// following even hit takes the finishing branch.
			if(Fill.GetComponent<SpriteRenderer>().size.y < 2.14f)
			{
				Fill.GetComponent<SpriteRenderer>().size = new Vector2(Fill.GetComponent<SpriteRenderer>().size.x , Fill.GetComponent<SpriteRenderer>().size.y + 0.2f);
				
			}else{
				canvas.SetActive(false);
				GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2.0f, 1, 0.5f,false).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(() =>
				{  
				
				});
				// The int overload of Random.Range excludes the upper bound, so one of children 0
				// to 3 plays.
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				
		    }

				GameObject Piece = Instantiate(PiecePrefab);
				// Instantiate without a parent makes the piece a root object, so localPosition
				// here equals the cut marker's world position.
				Piece.transform.localPosition = cutt.transform.position;

				// Positive x pushes the piece to the right, away from a cutter on the left.
				Piece.GetComponent<Rigidbody2D>().AddForce(new Vector2(UnityEngine.Random.Range(150f, 402f) , UnityEngine.Random.Range(200f,300f)));
				Piece.GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(100f, 250f);

				// Hides the marker until the next odd hit scales it back up.
				cutt.transform.localScale = new Vector3(0f, 0f, 0f);
				// Lowers the tree by 1.308 and, once the move ends, destroys its first child so
				// the next segment drops into place.
				GameObject.Find("Tree").transform.DOLocalMoveY(GameObject.Find("Tree").transform.localPosition.y - 1.308f, 0.2f, false).SetEase(Ease.Linear).OnComplete(() =>
				{  
				
					Destroy(GameObject.Find("Tree").transform.GetChild(0).gameObject);
				});
			
		}

		GameObject.Find("CutterMan").GetComponent<Animator>().SetBool("Playing", false);
		
		// Together with the earlier waits, the buttons stay locked about 0.8 seconds per hit.
		yield return new WaitForSeconds(0.5f);
			foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = true;
			}
	}

	public void RightBtnC()
	{
		StartCoroutine(RightBtnClick());
	}

	/// <summary>
	/// Mirrors LeftBtnClick with the cutter flipped to the right and the piece thrown left.
	/// </summary>
	public IEnumerator RightBtnClick()
	{	
		yield return new WaitForSeconds(0.0f);
		
			foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = false;
			}

		SideLeft = false;
		if (BeatCount < 2) {
			BeatCount++;
		} else {
			BeatCount = 1;
		}
		GameObject.Find("CutterMan").GetComponent<SpriteRenderer>().flipX = true;
		GameObject.Find("CutterMan").transform.localPosition = new Vector3(0.93f, -2.35f, 0f);
		GameObject.Find("CutterMan").GetComponent<Animator>().SetBool("Playing", true);

		particleWood.GetComponent<ParticleSystem>().Play();

		yield return new WaitForSeconds(0.2f);
		GameObject.Find("AxeHit").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.1f);
		if(BeatCount == 1)
		{
		iTween.ScaleTo(cutt, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.05f, "easetype", iTween.EaseType.easeOutElastic));
		}

		if(BeatCount == 2)
		{

			if(Fill.GetComponent<SpriteRenderer>().size.y < 2.14f)
			{
				Fill.GetComponent<SpriteRenderer>().size = new Vector2(Fill.GetComponent<SpriteRenderer>().size.x , Fill.GetComponent<SpriteRenderer>().size.y + 0.2f);
				
			}else{
				canvas.SetActive(false);
				GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2.0f, 1, 0.5f, false).SetDelay(0.1f).SetEase(Ease.Linear).OnComplete(() =>
				{  
				
				});
				GameObject.Find("FinalParticles").transform.GetChild(UnityEngine.Random.Range(0,4)).gameObject.GetComponent<ParticleSystem>().Play();
				GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				
		    }

				GameObject Piece = Instantiate(PiecePrefab);
				Piece.transform.localPosition = cutt.transform.position;

				// Both bounds are negative, so the piece always flies left.
				Piece.GetComponent<Rigidbody2D>().AddForce(new Vector2( UnityEngine.Random.Range(-150f, -402f) , UnityEngine.Random.Range(200f,300f)));
				Piece.GetComponent<Rigidbody2D>().angularVelocity = UnityEngine.Random.Range(100f, 250f);
				
				cutt.transform.localScale = new Vector3(0f, 0f, 0f);
				
				GameObject.Find("Tree").transform.DOLocalMoveY(GameObject.Find("Tree").transform.localPosition.y - 1.308f, 0.2f, false).SetEase(Ease.Linear).OnComplete(() =>
				{  
				
					Destroy(GameObject.Find("Tree").transform.GetChild(0).gameObject);
				});
			
		}

		GameObject.Find("CutterMan").GetComponent<Animator>().SetBool("Playing", false);
		
		yield return new WaitForSeconds(0.5f);

			foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = true;
			}
	}
	public void UpC()
	{
		StartCoroutine(Up());
	}

	/// <summary>
	/// Releases the cutter animation and button lock after half a second, without touching
	/// BeatCount.
	/// </summary>
	public IEnumerator Up()
	{
		yield return new WaitForSeconds(0.5f);


		GameObject.Find("CutterMan").GetComponent<Animator>().SetBool("Playing", false);

		foreach(GameObject bt in Btns)
			{
				bt.GetComponent<Button>().interactable = true;
			}
	}

	void OnReplayBtn()
	{
		// Reloads the scene by name, which resets BeatCount, Fill and the tree.
		Application.LoadLevel("3Forest");
	}

	void OnNextBtn()
	{
		Application.LoadLevel("4Deliver");
	}

} 
