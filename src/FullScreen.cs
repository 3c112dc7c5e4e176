/*
 * Sets the main camera aspect, makes every GraphicRaycaster blocked by all objects, and shows or
 * hides the banner. Escape closes the first open popup in a fixed order: TermOfUse2, then
 * TermOfUse1, then xmlTems. Only when none of these is open does it toggle the quit dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
	public GameObject DialogQuit;
	GraphicRaycaster[] raycasters;
	public bool EnableBanner = false;
	void Start () {
		GameObject.Find ("Main Camera").GetComponent<Camera> ().aspect = 0.6f;
		
		raycasters = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		
		if (raycasters != null)
		{
			foreach (GraphicRaycaster r in raycasters)
			{    
				r.blockingObjects = GraphicRaycaster.BlockingObjects.All;
			}
		}

		if (EnableBanner)

			MyAdsManager.ShowBanner ();
		else
			MyAdsManager.HideBanner ();
	}


	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(GameObject.Find("TermOfUse2") != null && GameObject.Find("TermOfUse2").activeSelf)
			{
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
				return;
			}

			if(GameObject.Find("TermOfUse1") != null && GameObject.Find("TermOfUse1").activeSelf)
			{
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
				return;
			}


			if(GameObject.Find("xmlTems") != null && GameObject.Find("xmlTems").activeSelf)
			{
				GameObject.Find("xmlTems").SetActive(false);
				return;
			}
			
			if(DialogQuit != null)
				showQuitDialog();
		}
	}
	
	/// <summary>
	/// Opening the dialog pauses audio and sets timeScale to 0, which the game's input handlers
	/// check so they ignore clicks. Closing it restores both, along with the banner.
	/// </summary>
	public void showQuitDialog ()
	{
		if(!DialogQuit.activeInHierarchy){
			AudioListener.pause = true;
			Time.timeScale = 0;
			if(EnableBanner)
			{				
			MyAdsManager.HideBanner ();
			}
			DialogQuit.SetActive(true);
					

		}else{			
			AudioListener.pause = false;
			Time.timeScale = 1;
			if(EnableBanner)
			{						
			MyAdsManager.ShowBanner ();
			}
			DialogQuit.SetActive(false);
	
	
		}
	}
}
