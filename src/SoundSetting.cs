/*
 * A sound toggle button: IsSound 0 means on and 1 means off. Start picks the matching sprite,
 * hovering scales it to 1.1, and a click while unpaused flips the setting.
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {
	
	public Sprite sprite_music;
	public Sprite sprite_nomusic;
	private SpriteRenderer render;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer> ();
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			render.sprite = sprite_music;
		}
		else{
			render.sprite = sprite_nomusic;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseExit()
	{
		transform.localScale = new Vector3(1f,1f,1f);
	}
	void OnMouseEnter()
	{
		transform.localScale = new Vector3(1.1f,1.1f,1f);
	}
	
	void OnMouseUpAsButton()
	{
		if(Time.timeScale == 0)
			return;
		Setting();
	}
	
	void Setting()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			// The click sound plays before IsSound becomes 1, because PlayAudioClick stays silent
			// once it is set.
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();

			render.sprite = sprite_nomusic;
			PlayerPrefs.SetInt("IsSound",1);

			GameObject.Find("BG").GetComponent<Sound>().TurnoffSoundBG();
		}
		else
		{
			render.sprite = sprite_music;
			PlayerPrefs.SetInt("IsSound",0);
			// The pref is set to 0 first because PlayAudioBG only plays when IsSound is 0.
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioBG();
		}
	}
}
