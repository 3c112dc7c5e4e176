using UnityEngine;

/// <summary>
/// The flash shown when a heart lands or an item is found: the star sound and eff, hidden again
/// after 1 s.
/// </summary>
public class CameraEff : MonoBehaviour {

	public GameObject eff;

	public void Run ()
	{
		GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().PlayAudioStar ();
		eff.SetActive (true);
		Invoke ("HideEff", 1f);
	}

	void HideEff ()
	{
		eff.SetActive (false);
	}
}
