/*
 * A held item that shows particles and loops soundeff while pressed. When it has overlapped "body"
 * long enough, it finishes the step with index 5 and plays soundeff2 once.
 */
using UnityEngine;

public class Sitnuochoa : MonoBehaviour {
	public GameObject Hearteff;
	public GameObject particles;
	public Control controler;
	public AudioClip soundeff,soundeff2;

	float time = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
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
		// The stop applies only while soundeff is the clip, so releasing after the finish does not
		// cut soundeff2.
		if(audio.clip == soundeff)
			audio.Stop();
		particles.SetActive(false);
	}
	

	
	void OnTriggerStay2D(Collider2D other){
		if(Time.timeScale == 0)
			return;
		if(other.gameObject.name == "body")
		{
			// time never resets, so separate contacts add up toward the 4-second limit.
			time += Time.deltaTime;
			if(time >= 4)
			{
				// Disabling the body collider ends this overlap, so the finish block runs once.
				other.collider2D.enabled = false;
				particles.SetActive(false);
				GetComponent<DrapItem>().StopMove();
				GetComponent<ItemUsing>().SetSpriteUp();
				GetComponent<DrapItem>().SetPosDefault(true);
				
				GameObject obj = Instantiate(Hearteff) as GameObject;
				obj.SetActive(true);
				obj.GetComponent<Hearteff>().SetTarget(5);
				controler.SetFinishAction(5);
				obj.GetComponent<Hearteff>().Run();
				if(PlayerPrefs.GetInt("IsSound") == 0){
					if(soundeff2 != null)
					{
						audio.clip = soundeff2;
						audio.volume = 1f;
						audio.loop = false;
						audio.Play();
					}
				}
			}
		}
	}
}
