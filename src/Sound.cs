using UnityEngine;

/// <summary>
/// Menu audio holder that survives scene loads.
/// </summary>
public class Sound : MonoBehaviour {
	public AudioSource  audioBG;//Nhac nen cua Menu
	public AudioClip[] soundBG;
	public AudioSource audioClick;//Click
	public AudioSource audio_NPT;//Nuoc mat full
	public AudioSource audio_beatuful;//khi bam vao buoi
	public GameObject particlesTouch;//effect khi cham vao man hinh

	void Awake()
	{
		// Kept across scene loads, so the background music continues after the scene changes to
		// Home.
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt ("IsSound") == 0)
			audio_NPT.Play();

		// After 5 s the background music starts and the Home scene loads.
		Invoke("NextScreen",5);
	}

	void NextScreen()
	{
		PlayAudioBG ();
		Application.LoadLevel ("Home");
	}

	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			// The particle is placed at z 0 so it is not drawn at the camera depth.
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(particlesTouch != null){
				Instantiate(particlesTouch,new Vector3(pos.x,pos.y,0),Quaternion.identity);
			}
		}
	}

	public void PlayAudioClick(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		if (audioClick != null) {
			audioClick.Play ();
		}
	}

	public void PlayAudioBeautyful(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
			if(!audio_beatuful.isPlaying)
				audio_beatuful.Play ();
	}
	/// <summary>
	/// Goi ham vao scene sau 
	/// </summary>
	public void PlayAudioBG(){
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audioBG != null)
				audioBG.Play();
		}
	}
	/// <summary>
	/// set nhac nen duoc dat truoc
	/// </summary>
	/// <param name="index">Index.</param>
	public void SetMusicBG(int index){
		// index must be inside soundBG. The clip is assigned even when sound is off, so it plays
		// later when sound is turned on.
		audioBG.clip = soundBG [index];
		if(PlayerPrefs.GetInt ("IsSound") == 0){
			if(audioBG != null)
				audioBG.Play();
		}
	}

	public void TurnoffSoundBG(){
		if(audioBG != null)
			audioBG.Stop();
	}

}
