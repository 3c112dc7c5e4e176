/*
 * Runs the feeding step from a child of the dragged bottle. When it touches an object named like
 * Target, the drink sound plays, and Parent stops dragging and snaps to MilkFix. Five seconds
 * later FinishDrink stops that sound and plays the finish sound. It also resets the bottle with
 * its collider on, launches a heart effect and reports to control.
 */
using UnityEngine;

public class DrinkMilk : MonoBehaviour {

	public GameObject Target;
	public GameObject Parent;
	public GameObject Hearteff;
	public Control control;
	public int indexHeart;
	public Transform MilkFix;
	public GameObject Help;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (Time.timeScale == 0)
			return;
		
		if(other.gameObject.name == this.Target.name)
		{
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioDrink();
			if(Help != null)
			{
				Destroy (Help);
			}

			// Turning off the target's collider stops a second trigger during the five-second
			// wait.
			other.collider2D.enabled = false;
			Parent.GetComponent<DrapItem>().StopMove();
			Parent.transform.position = MilkFix.position;
			Invoke("FinishDrink",5);
		}
	}
	
	void FinishDrink ()
	{
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().StopAudioEffect();
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction ();
		Parent.GetComponent<ItemUsing>().SetSpriteUp();
		Parent.GetComponent<DrapItem>().SetPosDefault(true);
		GameObject obj = Instantiate(Hearteff) as GameObject;
		obj.SetActive(true);
		obj.GetComponent<Hearteff>().SetTarget(indexHeart);
		obj.GetComponent<Hearteff>().Run();
		control.SetFinishAction(indexHeart);
	}
}
