/*
 * A clickable button that scales to 1.1 on hover and calls item.ChangeItem on click, with sound
 * and particles. When isEnd is set, the first click may also hide the banner and open both end
 * menus.
 */
using UnityEngine;

public class dress : MonoBehaviour {

	public ItemManager item;
	public GameObject Particle;

	public bool isEnd;
	public GameObject menu1;
	public GameObject menu2;
	TestConnect Connect;
	bool showEndOnce = true;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnMouseEnter()
	{
		transform.localScale = new Vector3(1.1f,1.1f,1);
	}
	void OnMouseExit()
	{
		transform.localScale = new Vector3(1f,1f,1);
	}
	void OnMouseUpAsButton()
	{
		if(isEnd)
		{
			Debug.Log ("aaa");	
			// showEndOnce is cleared even when not connected, so the end menus are tried only on
			// the first click.
			if(showEndOnce)
			{
				showEndOnce = false;
				Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
				if(Connect.Connected)
				{
					MyAdsManager.HideBanner();
					GameObject.Find ("Main Camera").GetComponent<FullScreen> ().EnableBanner = false;
					menu1.SetActive(true);
					menu2.SetActive(true);
				}
			}
		}
		// The end-menu branch above runs even while paused, and only the item change after this
		// point waits for timeScale.
		if(Time.timeScale == 0)
			return;
		GameObject.Find ("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
		transform.localScale = new Vector3(1,1,1);
		if(Particle != null)
			Instantiate(Particle);
		if(GameObject.Find ("BG") !=null)
			GameObject.Find ("BG").GetComponent<Sound>().PlayAudioClick();
		
		item.ChangeItem();
	}
}
