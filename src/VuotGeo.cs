/*
 * Works like a fade-out remover for an object named "tocroi". Overlap fades that object and
 * destroys it at half alpha. When it is gone, Update plays this object's finish clip and resets
 * the parent item. It then spawns the heart for step 2, reports to the controller, and schedules
 * its own removal.
 */
using UnityEngine;

public class VuotGeo : MonoBehaviour {
	public GameObject parent;
	public GameObject Hearteff;
	public Control controler;
	public AudioClip soundeffFinish;
	bool check = false;

	// Use this for initialization
	void Start () {
	
	}

	public void PlaySoundFinish()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(soundeffFinish != null)
			{
				audio.clip = soundeffFinish;
				audio.volume = 1f;
				audio.loop = false;
				audio.Play();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
			return;
		if(check){
			if(GameObject.Find("tocroi") == null){
				
				PlaySoundFinish();
				// Clearing check stops the finish from repeating during the 3 seconds before Kill.
				check = false;
				parent.GetComponent<DrapItem>().StopMove();
				parent.GetComponent<ItemUsing>().SetSpriteUp();
				parent.GetComponent<DrapItem>().SetPosDefault(true);
				
				GameObject obj = Instantiate(Hearteff) as GameObject;
				obj.SetActive(true);
				obj.GetComponent<Hearteff>().SetTarget(2);
				obj.GetComponent<Hearteff>().Run();
				controler.SetFinishAction(2);
				// The delay keeps this object alive so the finish clip on its AudioSource can
				// play. Destroying it at once would end the clip.
				Invoke("Kill",3f);

			}
		}
	}


	void Kill()
	{
		Destroy(gameObject);
	}
	//tocroi
	void OnTriggerStay2D(Collider2D other){
		if(Time.timeScale == 0)
			return;
		if(other.gameObject.name == "tocroi"){
			check = true;
			Color cl = other.GetComponent<SpriteRenderer>().color;
			// Alpha falls 0.005 per physics step, reaching 0.5 from opaque after about 100 steps.
			cl = new Color(cl.r,cl.g,cl.b,cl.a - 0.005f);
			other.GetComponent<SpriteRenderer>().color = cl;
			if(cl.a <= 0.5f)
				Destroy(other.gameObject);
		}
	}
}
