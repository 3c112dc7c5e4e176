/*
 * Remembers the starting position in Awake and tweens the object over one second to posNew or back
 * to that start.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenManager : MonoBehaviour {

	public Vector3 posNew;
	private Vector3 posDf;
	/// <summary>
	/// Shared by both moves, so the flag of the latest call decides whether the finishing tween
	/// destroys the object.
	/// </summary>
	bool destroy = true;

	void Awake () {
		posDf = transform.position;
	}


	void Start () {
	
	}

	void Update () {
	
	}

	public void MoveToNewPosition(bool des){
		destroy = des;
		TweenParms parms = new TweenParms().Prop("position", posNew);
		HOTween.To(transform, 1, parms).ApplyCallback( CallbackType.OnComplete, Kill );
	}

	public void MoveToPositionDefault(bool des)
	{
		destroy = des;
		TweenParms parms = new TweenParms().Prop("position", posDf);
		HOTween.To(transform, 1, parms).ApplyCallback( CallbackType.OnComplete, Kill );
	}

	void Kill()
	{
		if(destroy)
			Destroy (gameObject);
	}


	/// <summary>
	/// Jumps back instantly without tweening or destroying.
	/// </summary>
	public void SetPositionDefault()
	{
		transform.position = posDf;
	}
}
