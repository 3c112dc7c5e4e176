/*
 * Shows a promotional image from the LoadAdsApp object. isFirst selects one of two slots: mySprite
 * and GooglePlayId, or mySpriteEnd and GooglePlayIdEnd. Awake hides the object when there is no
 * connection or the slot lacks a sprite or id. Otherwise it shows the slot's sprite. gotoLink
 * opens the store page for the slot's id and removes the image.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;
	public bool isFirst;
	private TestConnect Testconnect;
	private LoadXmlImage loadXmlImage;

	void Awake () {
		if (isFirst) {
			loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
			Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
			
			if (!Testconnect.InternetConnect () || !Testconnect.Connected) {
				// SetActive(false) does not end Awake, so the following checks still run.
				gameObject.SetActive(false);
			}
			if (Testconnect.Connected) {
				// An id that is empty or null hides the image just as a missing sprite does.
				if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null) {
					gameObject.SetActive (false);
				} else {
					myXmlImage.sprite = loadXmlImage.mySprite;
				}
			}
		} else {
			loadXmlImage = GameObject.Find ("LoadAdsApp").GetComponent<LoadXmlImage> ();
			Testconnect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
			
			if (!Testconnect.InternetConnect () || !Testconnect.Connected) {
				gameObject.SetActive(false);
			}
			if (Testconnect.Connected) {
				if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null) {
					gameObject.SetActive (false);
				} else {
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}
	}

	/// <summary>
	/// Depends on loadXmlImage having been found in Awake.
	/// </summary>
	void gotoLink()
	{
		if (isFirst) {
			if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null) {
				Destroy (gameObject);
				Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayId);
			}
		} else if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null) {
			Destroy (gameObject);
			Application.OpenURL ("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
		}
	}
	

	
	void DestroyXmlImage(){
		Destroy (gameObject);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
