using UnityEngine;
using Holoville.HOTween;

public class ItemFind : MonoBehaviour {

	public Sprite sprite_disactive;

	public int indexItem;
	public Control control;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetInVisible ()
	{
		// Changes the found slot to its inactive sprite and reports the item index as a finished
		// action.
		GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction ();
		this.GetComponent<SpriteRenderer> ().sprite = sprite_disactive;
		control.SetFinishAction (indexItem);
	}
}
