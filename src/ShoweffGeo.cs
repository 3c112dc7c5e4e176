/*
 * While the object is held it shows particles and, when IsSound is 0, loops soundeff. Release
 * hides the particles and stops playback.
 */
using UnityEngine;

public class ShoweffGeo : MonoBehaviour {
	public AudioClip soundeff;
	public GameObject particles;

	void OnMouseDown(){
		if(Time.timeScale == 0)
			return;
		particles.SetActive(true);
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(soundeff != null)
			{
				audio.clip = soundeff;
				audio.volume = 1f;
				audio.loop = true;
				audio.Play();
			}
		}
	}
	void OnMouseUp(){
		particles.SetActive(false);
		audio.Stop();
	}
}
