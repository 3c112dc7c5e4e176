/*
 * Handles a music player item. When it is dropped so its trigger meets an object named like
 * Target, it stops dragging, snaps onto the target and shows the music effect. Seven seconds later
 * FinishMusic hides the effect, returns the item without its collider, launches a heart effect and
 * reports to control.
 */
using UnityEngine;

public class Maynghenhac : MonoBehaviour {
	public GameObject Target;
	public GameObject effNhac;
	public GameObject Hearteff;
	public Control control;
	public int indexHeart;
	public GameObject Help;
	public GameObject HelpItem5;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown ()
	{
		if (Time.timeScale == 0)
			return;
	
		// The check is on Help, which is destroyed on success, so after that HelpItem5 is no
		// longer toggled while pressing.
		if (Help != null) {
			HelpItem5.SetActive(false);
		}
	}

	void OnMouseUp ()
	{
		if (Help != null) {
			HelpItem5.SetActive (true);
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (Time.timeScale == 0)
			return;
		
		if(other.gameObject.name == this.Target.name)
		{
			other.collider2D.enabled = false;
			if(Help != null)
			{
				Destroy(Help);
			}
			this.GetComponent<DrapItem>().StopMove();
			transform.position = Target.transform.position;
			if(effNhac != null)
			{
				effNhac.SetActive(true);
			}
			Invoke("FinishMusic",7);
		}
	}

	void FinishMusic ()
	{
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction ();
		if(effNhac != null)
		{
			effNhac.SetActive(false);
		}
		this.GetComponent<ItemUsing>().SetSpriteUp();
		this.GetComponent<DrapItem>().SetPosDefault(false);
		GameObject obj = Instantiate(Hearteff) as GameObject;
		obj.SetActive(true);
		obj.GetComponent<Hearteff>().SetTarget(indexHeart);
		obj.GetComponent<Hearteff>().Run();
		control.SetFinishAction(indexHeart);
	}
}
