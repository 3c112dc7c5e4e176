/*
 * On an unpaused click, the found object rises to sorting order 4, loses its collider and grows to
 * 1.3 over one second. MoveEff then flies it to item while spinning 720 degrees and shrinking. On
 * completion the camera effect runs, item is marked found and this object is destroyed.
 */
using UnityEngine;
using Holoville.HOTween;

public class FindItem : MonoBehaviour {

	public ItemFind item;
	public CameraEff cameff;
	public GameObject eff;

	void OnMouseEnter ()
	{
		this.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		
	}
	void OnMouseExit ()
	{
		this.transform.localScale = new Vector3(1f, 1f, 1f);
		
	}
	void OnMouseUpAsButton ()
	{
		if (Time.timeScale == 0)
			return;	

		renderer.sortingOrder = 4;
		this.transform.localScale = new Vector3(1f, 1f, 1f);
		this.collider2D.enabled = false;

		TweenParms tweenparms = new TweenParms().Prop("localScale", new Vector3(1.3f,1.3f,1));
		
		HOTween.To(transform, 1f, tweenparms);
		Invoke ("MoveEff",1);
	}

	void MoveEff ()
	{
		eff.SetActive (true);
		TweenParms tweenparms = new TweenParms().
			Prop("position", item.gameObject.transform.position).
				Prop("rotation", new Vector3(0f,0f,720), true).Prop ("localScale", new Vector3 (0.5f, 0.5f, 1));
		HOTween.To (transform, 1.5f, tweenparms).ApplyCallback(CallbackType.OnComplete, InvisibleItem);
	}

	void InvisibleItem ()
	{
		cameff.Run();
		item.SetInVisible ();
		Destroy (this.gameObject);
	}
}
