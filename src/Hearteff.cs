/*
 * Plays a heart that scales to 1 and tilts 30 degrees for half a second. It then flies to
 * posTarget[target] while shrinking to 0.3 and spinning 720 degrees. After 1.5 seconds it spawns
 * particles at the matching transformeffs entry, destroys eff and runs the camera effect.
 * RorateLeft sets the turning direction.
 */
using UnityEngine;
using Holoville.HOTween;

public class Hearteff : MonoBehaviour {

	public Transform[] posTarget;
	public CameraEff Cameff;
	public GameObject eff;
	public bool RorateLeft;

	public GameObject particles;
	public Transform[] transformeffs;

	private int target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetTarget (int t)
	{
		// Targets count from 1, so an indexHeart of 1 selects entry 0 of both arrays.
		target = t-1;
	}

	public void Run ()
	{
		GetComponent<Animator> ().enabled = true;
		TweenParms tweenparms = new TweenParms().Prop("localScale", new Vector3(1,1,1));

		if (RorateLeft)
						tweenparms.Prop ("rotation", new Vector3 (0f, 0f, 30), true);
				else
						tweenparms.Prop ("rotation", new Vector3 (0f, 0f, -30), true);
		
		HOTween.To(transform, 0.5f, tweenparms);
		Invoke ("MoveEff", 0.5f);
	}

	void MoveEff ()
	{
		TweenParms tweenparms = new TweenParms().
			Prop("position", posTarget[target].transform.position).
				Prop ("localScale", new Vector3 (0.3f, 0.3f, 1));
		if (RorateLeft)
						tweenparms.
								Prop ("rotation", new Vector3 (0f, 0f, 720), true);
				else
						tweenparms.
								Prop ("rotation", new Vector3 (0f, 0f, -720), true);
		HOTween.To(transform, 1.5f, tweenparms);
		Invoke ("RunCameff",1.5f);
	}

	void RunCameff ()
	{
		Instantiate (particles, transformeffs[target].position, Quaternion.identity);		
		Destroy (eff);
		Cameff.Run ();
	}
}
