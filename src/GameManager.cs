using UnityEngine;

/// <summary>
/// One instance for the whole run, kept across scene loads: the chosen toy and customer.
/// </summary>
public class GameManager : MonoBehaviour {

	private static GameManager instance;

	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("GameManager").AddComponent<GameManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public int ThinkNmbr;
	public int ChrctrNmbr;
}
