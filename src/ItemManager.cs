using UnityEngine;

public class ItemManager : MonoBehaviour {
	public Sprite[] imgs;
	private SpriteRenderer render;
	private int choice;
	// Use this for initialization
	void Awake () {
		// A saved index of 0 leaves the scene's sprite as it is; any other index selects that
		// entry in imgs.
		if (PlayerPrefs.GetInt (gameObject.name) != 0) {
			render = this.GetComponent<SpriteRenderer>();
			if(imgs[PlayerPrefs.GetInt (gameObject.name)] != null)
			{
				render.sprite = imgs[PlayerPrefs.GetInt (gameObject.name)];
			}
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeItem ()
	{
		if (Time.timeScale == 0)
						return;
		
		gameObject.SetActive (true);
		render = this.GetComponent<SpriteRenderer>();
		// choice counts from 1 and wraps back to 1 after imgs.Length; with three images it goes
		// 1,2,3,1. A null entry hides the object as the empty choice.
		if(choice < imgs.Length)
		{
			choice ++;
		}else
		{
			choice = 1;
		}

		if(imgs[choice-1] != null)
		{
			render.sprite = imgs[choice-1];
		}else
		{
			gameObject.SetActive (false);
		}

		PlayerPrefs.SetInt (gameObject.name, choice-1);

	}
}
