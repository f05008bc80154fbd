/*
 * Keeps the last instance to run Awake in a static field and plays clips through one AudioSource:
 * one-shots that overlap, or a clip set on the source and later stopped and cleared.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	
	public static SoundManager instance;
	
	[Header("Audio Source")]
	public AudioSource ManagerAudio;
	public AudioClip CraneSound;
	public AudioClip ExplosionSound;
	public AudioClip DrillSound;
	public AudioClip ScrewDriverSound;
	public AudioClip MixerSound;
    public AudioClip idletruck;


	public AudioClip[] CharSound;
	
	void Awake()
	{
		
		instance =  this;
	}
	
	public void PlaySound(AudioClip clip)
	{
		ManagerAudio.PlayOneShot(clip);
		
	}
	
	
	public void PlayLoop(AudioClip clip)
	{
		ManagerAudio.clip = clip;
		ManagerAudio.Play();
	}
	
	public void StopLoop(AudioClip clip)
	{		
		ManagerAudio.Stop ();
		
		
		ManagerAudio.clip = null;
	}
	

}
