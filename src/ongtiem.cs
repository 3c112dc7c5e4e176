/*
 * On a 2D trigger contact with an object named like Target, unless time is paused, plays an
 * optional sound, snaps the parent onto Target and sets its Animator state to 1; Next runs 3.5
 * seconds later to spawn a Hearteff for indexHeart, report indexHeart to control and reset the
 * parent's position.
 */
using UnityEngine;

public class ongtiem : MonoBehaviour {

	public GameObject parent; //game object cha
	public GameObject Target; //target
	public GameObject Hearteff;
	public int indexHeart; //index vi tri trai tim
	public Control control;
	public GameObject Help;
	public AudioClip soundeff;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (Time.timeScale == 0)
			return;
		
		// Colliders are matched by name, so any object sharing Target's name counts as a hit.
		if(other.gameObject.name==Target.name && Target.gameObject!=null){
			if(PlayerPrefs.GetInt("IsSound")==0 && soundeff!=null){
				audio.clip = soundeff;
				audio.volume = 1f;
				audio.loop = false;
				audio.Play();
			}
			if(Help!=null)
				Destroy(Help);
			Target.collider2D.enabled = false;
			parent.GetComponent<DrapItem>().StopMove();
			parent.transform.position = Target.transform.position;
			parent.GetComponent<Animator>().SetInteger("state",1);
			Invoke("Next",3.5f);
		}
	}
	
	void Next(){
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		
		GameObject obj = Instantiate(Hearteff) as GameObject;
		obj.SetActive(true);
		obj.GetComponent<Hearteff>().SetTarget(indexHeart);
		obj.GetComponent<Hearteff>().Run();
		control.SetFinishAction(indexHeart);
		parent.GetComponent<DrapItem>().SetPosDefault(true);
		
	}
}
