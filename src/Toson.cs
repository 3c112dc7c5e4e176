/*
 * While overlapping the object named like target, raises its alpha each physics step. Once the
 * alpha reaches full, it completes step 2: it plays a finish sound, disables the other collider,
 * and returns the parent item to rest. It then spawns the heart effect, tells Control, and
 * destroys itself.
 */
using UnityEngine;

public class Toson : MonoBehaviour {
	public GameObject target;
	public GameObject parent;
	public GameObject Hearteff;
	public Control control;
	public GameObject Help;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerStay2D(Collider2D other){
		if(Time.timeScale == 0)
			return;
		if(other.gameObject.name == target.name){
			if(Help != null)
				Help.SetActive(false);
			Color cl = other.GetComponent<SpriteRenderer>().color;
			// Adding 0.004 per step takes an invisible object to full alpha in about 250 steps.
			cl = new Color(cl.r,cl.g,cl.b,cl.a + 0.004f);
			other.GetComponent<SpriteRenderer>().color = cl;
			if(cl.a >= 1)
			{	
				GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
				if(Help != null)
					Destroy(Help);
				other.collider2D.enabled = false;
				parent.GetComponent<DrapItem>().StopMove();
				parent.GetComponent<ItemUsing>().SetSpriteUp();
				parent.GetComponent<DrapItem>().SetPosDefault(true);
				
				GameObject obj = Instantiate(Hearteff) as GameObject;
				obj.SetActive(true);
				obj.GetComponent<Hearteff>().SetTarget(2);
				obj.GetComponent<Hearteff>().Run();
				control.SetFinishAction(2);
				Destroy(gameObject);
			}
		}
	}
}
