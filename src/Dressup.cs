/*
 * Finishes a dress-up step when the item's trigger meets an object named like Target. The drag
 * stops and the item tweens onto the target for one second. Finish then plays the sound, shows the
 * target's sprite, launches a heart effect, returns the item and reports to controler.
 */
using UnityEngine;
using Holoville.HOTween;

public class Dressup : MonoBehaviour {

	public GameObject Target;
	public GameObject Hearteff;
	public int indexHeart;
	public Control controler;
	public AudioClip soundeff;

	public void PlaySoundFinish()
	{
		// Plays only when the IsSound preference reads 0, which is also what an unset key returns.
		if (PlayerPrefs.GetInt("IsSound") == 0 && soundeff != null) {
			audio.clip = soundeff;
			audio.volume = 1;
			audio.loop = false;
			audio.Play ();
		}

	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (Time.timeScale == 0)
			return;

		if(other.gameObject.name == this.Target.name)
		{
			// With no own clip the shared finish sound plays now; otherwise soundeff plays after
			// the tween.
			if(soundeff == null)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction ();
			this.GetComponent<ItemUsing>().enabled = false;
			this.GetComponent<DrapItem>().StopMove();
			other.collider2D.enabled = false;
			TweenParms tweenparms = new TweenParms().Prop("position",Target.transform.position);

			HOTween.To(transform, 1f, tweenparms).ApplyCallback(CallbackType.OnComplete, Finish);
		}
	}

	void Finish ()
	{
		PlaySoundFinish ();
		this.Target.GetComponent<SpriteRenderer> ().enabled = true;

		GameObject obj = Instantiate (Hearteff) as GameObject;
		obj.SetActive (true);
		obj.GetComponent<Hearteff> ().SetTarget (indexHeart);
		obj.GetComponent<Hearteff> ().Run ();
		// Passing false keeps the collider that StopMove turned off, so the item cannot be dragged
		// again.
		this.GetComponent<DrapItem> ().SetPosDefault (false);
		this.GetComponent<ItemUsing>().enabled = true;
		this.GetComponent<ItemUsing>().SetSpriteUp();
		controler.SetFinishAction (indexHeart);
	}
}
