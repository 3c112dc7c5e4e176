/*
 * Plays every effect through this object's single AudioSource, so each Play method replaces the
 * clip already playing. Star, Launguoi and FinishAction start only when nothing is playing, so
 * they cannot interrupt another sound. The other methods cut in at once. Most methods stay silent
 * unless IsSound is 0, while PlayAudioStep plays regardless. Drink, Eat and Xanuoc loop until
 * StopAudioEffect or another clip replaces them.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
	//Dat array truong hop hoan thanh
	public AudioClip audio_start;
	public AudioClip audio_Finish;
	public AudioClip audio_xanuoc;
	public AudioClip audio_launguoi;
	public AudioClip audio_Drink;
	public AudioClip audio_Eat;
	public AudioClip audio_star;
	public AudioClip[] audio_DoneAction;
	public bool ShowBanner = false;
	void Awake()
	{

	}

	/// <summary>
	/// The caller chooses the clip and the loop flag, and the IsSound setting is not checked.
	/// </summary>
	public void PlayAudioStep(AudioClip a,bool loop){
		audio.clip = a;
		audio.volume = 1;
		audio.loop = loop;
		audio.Play();

	}
	
	void Start () {
		PlayAudioStart();
	}
	// Update is called once per frame
	void Update () {
	}

	public void PlayAudioStart(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_start != null)
			{
				audio.clip = audio_start;
				audio.volume = 1;
				audio.loop = false;
				audio.Play();
			}	
		}
	}
	public void PlayAudioDrink(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_Drink != null)
			{
				audio.clip = audio_Drink;
				audio.volume = 1;
				audio.loop = true;
				audio.Play();
			}	
		}
	}
	public void PlayAudioStar(){
		
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_star != null && audio.isPlaying == false)
			{
				audio.clip = audio_star;
				audio.volume = 1;
				audio.loop = false;
				audio.Play();
			}	
		}
	}
	public void PlayAudioEat(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_Eat != null)
			{
				audio.clip = audio_Eat;
				audio.volume = 1;
				audio.loop = true;
				audio.Play ();
			}	
		}
	}

	public void PlayAudioXanuoc(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_xanuoc != null)
			{
				audio.clip = audio_xanuoc;
				audio.volume = 1;
				audio.loop = true;
				audio.Play ();
			}	
		}
	}

	public void PlayAudioLaunguoi(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_launguoi != null && audio.isPlaying == false)
			{
				audio.clip = audio_launguoi;
				audio.volume = 1;
				audio.loop = false;
				audio.Play ();
			}	
		}
	}
	public void PlayAudioFinishScreen(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_Finish != null)
			{
				audio.clip = audio_Finish;
				audio.volume = 1;
				audio.loop = false;
				audio.Play ();
			}	
		}
	}
	
	public void PlayAudioFinishAction(){
		// The integer Random.Range excludes its upper bound, so with three clips index is 0, 1 or
		// 2. The array needs at least one entry.
		int index = Random.Range (0, audio_DoneAction.Length);
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_DoneAction[index] != null && audio.isPlaying == false)
			{
				audio.clip = audio_DoneAction[index];
				audio.volume = 1;
				audio.loop = false;
				audio.Play ();
			}	
		}
	}

	public void StopAudioEffect(){
		audio.Stop();
	}
}
