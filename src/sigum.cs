/*
 * When this item enters the trigger of the object named like Target, it stops dragging, snaps onto
 * Target and shrinks to nothing over 3 seconds. The tween completion then calls Next. Next
 * restores the item and finishes step 6.
 */
using UnityEngine;
using Holoville.HOTween;
public class sigum : MonoBehaviour {
	public GameObject Target;
	public GameObject Hearteff;
	public Control controler;
	public AudioClip soundeff,soundeff2;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(Time.timeScale == 0)
			return;
		if(other.gameObject.name == Target.name){
			if(PlayerPrefs.GetInt("IsSound") == 0){
				if(soundeff != null)
				{
					audio.clip = soundeff;
					audio.volume = 1f;
					audio.loop = true;
					// The looping clip keeps playing through the shrink until Next replaces it.
					audio.Play();
				}
			}
			GetComponent<DrapItem>().StopMove();
			transform.position = Target.transform.position;
			TweenParms parms = new TweenParms().Prop("localScale", new Vector3(0,0,0));
			HOTween.To(transform, 3, parms).ApplyCallback( CallbackType.OnComplete, Next);
			// Disabling the collider stops further trigger entries from restarting the tween.
			collider2D.enabled = false;	
			
		}
	}
	void Next()
	{
		if(PlayerPrefs.GetInt("IsSound") == 0){
			if(soundeff2 != null)
			{
				audio.clip = soundeff2;
				audio.volume = 1f;
				audio.loop = false;
				audio.Play();
			}
		}
		GetComponent<ItemUsing>().SetSpriteUp();
		// The false flag is passed on to DrapItem.SetPosDefault for the return to rest.
		GetComponent<DrapItem>().SetPosDefault(false);

		// Scale returns to 1 because the tween left it at zero.
		transform.localScale = new Vector3(1,1,1);
		GameObject obj = Instantiate(Hearteff) as GameObject;
		obj.SetActive(true);
		obj.GetComponent<Hearteff>().SetTarget(6);
		obj.GetComponent<Hearteff>().Run();
		controler.SetFinishAction(6);
	}
	
}
