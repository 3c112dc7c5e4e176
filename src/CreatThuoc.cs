/*
 * Grows the object slightly on hover and, on an unpaused click, plays the click sound and reveals
 * the draggable medicine and its image.
 */
using UnityEngine;

public class CreatThuoc : MonoBehaviour {
	public GameObject ThuocDrap;
	public GameObject ThuocIMg;

	void OnMouseEnter () {
		this.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
	}
	void OnMouseExit () {
		this.transform.localScale = new Vector3(1f, 1f, 1f);
	}
	void OnMouseUpAsButton ()
	{
		if (Time.timeScale == 0)
			return;
		
		this.transform.localScale = new Vector3(1f, 1f, 1f);

		if (GameObject.Find("BG") != null)
			GameObject.Find ("BG").GetComponent<Sound> ().PlayAudioClick ();

		// Turning off the collider makes the click one-shot.
		this.collider2D.enabled = false;
		ThuocDrap.SetActive (true);
		ThuocIMg.SetActive (true);
	}
}
