/*
 * Swaps between the pressed and released sprites as the item is pressed and released, shows
 * boxcheck while it is held, and enlarges the item slightly on hover.
 */
using UnityEngine;

public class ItemUsing : MonoBehaviour {
	public Sprite sprite_down;
	public Sprite sprite_up;
	public GameObject boxcheck;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter ()
	{
		this.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		
	}
	void OnMouseDown ()
	{
		if (Time.timeScale == 0)
			return;

		this.transform.localScale = new Vector3(1f, 1f, 1f);

		// With the collider off, as after StopMove, the sprite and boxcheck stay unchanged; other
		// scripts call SetSpriteUp directly instead.
		if (!this.collider2D.enabled)
			return;
		this.GetComponent<SpriteRenderer> ().sprite = sprite_down;
		if(boxcheck != null)
		{
			boxcheck.SetActive(true);
		}
	}
	void OnMouseExit ()
	{
		this.transform.localScale = new Vector3(1f, 1f, 1f);

	}
	void OnMouseUp ()
	{
		this.transform.localScale = new Vector3(1f, 1f, 1f);
		if (!this.collider2D.enabled)
						return;
		SetSpriteUp ();
		if(boxcheck != null)
		{
			boxcheck.SetActive(false);
		}
	}

	public void SetSpriteUp()
	{
		this.GetComponent<SpriteRenderer> ().sprite = sprite_up;
	}
}
