/*
 * Locks landscape and a fixed camera aspect, shows the PlacedObj child chosen by
 * GameManager.Instance.ThinkNmbr, and spawns nails or screws that jump to their spawn points
 * before becoming draggable. ScrewsFitDrag reports each seated piece through NextOk; the sixth
 * report hides both grids, brings in NextBtn and plays a random particle effect with sound.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ScrewsFitObj : MonoBehaviour
{

    public GameObject NailPrefab;
    public GameObject ScrewPrefab;
    public GameObject grid1, grid2;
    private int countNext;
    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Camera.main.aspect = 1.7708334f;
        GameObject.Find("PlacedObj").transform.GetChild(GameManager.Instance.ThinkNmbr).gameObject.SetActive(true);

        countNext = 0;      
    }

    IEnumerator NailClick()
    {
        yield return new WaitForSeconds(0.0f);
        GameObject nail = Instantiate(NailPrefab);
        // Instantiate adds (Clone) to the name; resetting it lets name tests such as
        // ScrewsFitDrag's Gun check match.
        nail.name = NailPrefab.name;
		nail.transform.DOLocalJump(GameObject.Find("NailLoc").transform.position, 2f,1,0.4f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(()=>{
		}); 
        // Waits past the 0.4 s jump so the drag added next records the landing spot as its home.
        yield return new WaitForSeconds(0.45f);

		nail.AddComponent<ScrewsFitDrag>();
		nail.AddComponent<selectEffect>();
    }

    IEnumerator ScrewClick()
    {
        yield return new WaitForSeconds(0.0f);
        GameObject screw = Instantiate(ScrewPrefab);
        screw.name = ScrewPrefab.name;
		screw.transform.DOLocalJump(GameObject.Find("ScrewLoc").transform.position, 2f,1,0.4f).SetDelay(0f).SetEase(Ease.Linear).OnComplete(()=>{
		});
        yield return new WaitForSeconds(0.45f);

        screw.AddComponent<ScrewsFitDrag>();
		screw.AddComponent<selectEffect>();
    }

    public void NextOk()
    {
        countNext++;
        
        // Equality, not >=, so the finish runs once; Random.Range(0, 4) on ints picks child 0 to
        // 3.
        if (countNext == 6)
        {
            grid1.SetActive(false);
            grid2.SetActive(false);
			GameObject.Find("NextBtn").transform.DOLocalJump(new Vector3(3.62f, -2.47f, 0f), 2f,1,0.5f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(()=>{
			}); 

			GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
		}


         
    }

	// Update is called once per frame
	void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void OnNextBtn()
	{
		Application.LoadLevel("10SandPaper");
		TsAdsManager.VisibleAdmob();
	}
}
