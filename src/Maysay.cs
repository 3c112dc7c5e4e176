/*
 * Handles a drag item that clears an object named "mohoi". While the item overlaps it, the physics
 * callback fades that object and destroys it once it is half transparent. On the next unpaused
 * frame after it is gone, Update plays a finish sound, returns the parent item to rest, and spawns
 * the heart effect for indexHeart. It then reports the step to Control and removes this object.
 */
using UnityEngine;

public class Maysay : MonoBehaviour {
	public GameObject parent;
	public GameObject Hearteff;
	public Control control;
	public int indexHeart;
	public GameObject Help;

	bool check = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0)
			return;
		// check stays false until the trigger has touched "mohoi", so the finish cannot fire
		// before any contact.
		if(check){
			if(GameObject.Find("mohoi") == null){
				GameObject.Find ("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
				if(Help != null)
					Destroy(Help);
				check = false;
				parent.GetComponent<DrapItem>().StopMove();
				parent.GetComponent<Animator>().SetInteger("state",0);
				parent.GetComponent<DrapItem>().SetPosDefault(true);
				
				GameObject obj = Instantiate(Hearteff) as GameObject;
				obj.SetActive(true);
				obj.GetComponent<Hearteff>().SetTarget(indexHeart);
				obj.GetComponent<Hearteff>().Run();
				control.SetFinishAction(indexHeart);
				Destroy(gameObject);
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D other){
		if(Time.timeScale == 0)
			return;
		if(other.gameObject.name == "mohoi"){
			if(Help != null)
				Help.SetActive(false);
			check = true;
			Color cl = other.GetComponent<SpriteRenderer>().color;
			// Alpha drops 0.005 per physics step, so an opaque object reaches 0.5 after about 100
			// steps.
			cl = new Color(cl.r,cl.g,cl.b,cl.a - 0.005f);
			other.GetComponent<SpriteRenderer>().color = cl;
			if(cl.a <= 0.5f)
				Destroy(other.gameObject);
		}
	}
}
