using UnityEngine;

public class SoundDown : MonoBehaviour {
	public AudioClip audio_action;		// Su kien sinh ra tien hanh play
	public bool StartAudioBeginScreen;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Show hieu ung lam sach 
	/// </summary>
	void FinishItemEff()
	{
		if(collider2D != null){
			collider2D.enabled = true;
		}
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audio_action != null)
			{
				audio.clip = audio_action;
				audio.volume = 1;
				audio.loop = false;
				audio.Play ();
			}	
		}
		// Starts the screen's SoundEffect 1 s later. That component's Start then plays the start
		// sound.
		if(StartAudioBeginScreen)
			Invoke("PlayAudio",1f);
	}
	

	void PlayAudio()
	{
		GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().enabled = true;
	}

}
