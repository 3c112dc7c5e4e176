/*
 * Runs the loading screen: it reads loadTime, showTime and caseToUse from LoadRemotePolicy,
 * follows one of three paths, then loads the scene saved under the Scene preference. Case 1 hides
 * the canvas, may show an interstitial first, then counts seconds to loadTime. Case 2 counts
 * seconds and tries the interstitial from showTime on. Case 3 may show it and leaves at once. An
 * ad is attempted only while fewer than four have been shown and one is loaded.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	
	private GameObject canvasPause;
	private int loadTime = 5;
	private int showTime = 2;
	private int caseToUse =  2;
	/// <summary>
	/// Starting at -1 lets the immediate first doLoadingCount call in case 2 bring it to 0.
	/// </summary>
	private int timeSpend = -1;
	
	void Start () {
		MyAdsManager.HideBanner ();
		loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = false;
		switch(caseToUse)
		{
		case 1:
			timeSpend = 0;
			docase1();		
			break;
		case 2:
			timeSpend = -1;
			docase2();	
			break;
		case 3:
			timeSpend = -1;
			docase3();
			break;
		}
	}

	void loadingCase ()
	{
		timeSpend ++;
		Debug.Log("timer "+ timeSpend);
		if(timeSpend >= loadTime){
			CancelInvoke();
			Next();
		}
	}

	public void startCaseone()
	{
		canvasPause.SetActive (true);
		// The animator speed is 2/loadTime, so with loadTime 5 it runs at 0.4.
		float animationShow = 2f/loadTime;
		Debug.Log("animationShow "+ animationShow);
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
		
		// From timeSpend 0, one tick per second reaches a loadTime of 5 after five seconds and
		// then calls Next.
		InvokeRepeating("loadingCase", 1f ,1f);
	}

	private void docase1()
	{
		canvasPause = GameObject.Find("Canvas");
		canvasPause.SetActive(false);
		if(MyAdsManager.GetNumAdsShow () < 4)
		{
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded()); 
			if(MyAdsManager.interstitial.IsLoaded())
			{ 
				Invoke("startCaseone", 0.5f);
				MyAdsManager.ShowInterStitial ();
			}else
			{
				startCaseone ();
			}
		}else
		{
			startCaseone ();
		}
	}

	private void docase2()
	{
		float animationShow = 2f/loadTime;
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
		
		// Counts once right away. With loadTime 5 and showTime 2, the ad is first tried at the
		// third count, two seconds in, and every second after that. Next runs by five seconds if
		// no ad shows.
		doLoadingCount ();
		if(loadTime == 0)
		{
			if(MyAdsManager.GetNumAdsShow () < 4)
			{
				if(MyAdsManager.interstitial.IsLoaded()){
					CancelInvoke ();
					MyAdsManager.ShowInterStitial ();
				}else{
					Next ();
				}
			}else
			{
				Next ();
			}
		}else
		{
			InvokeRepeating("doLoadingCount", 1f ,1f);
		}
	}

	private void docase3()
	{
		GameObject.Find ("Canvas").SetActive (false);
		if(MyAdsManager.GetNumAdsShow () < 4)
		{
			if(MyAdsManager.interstitial.IsLoaded()){

				MyAdsManager.ShowInterStitial ();
			}
		}
		Next ();
	}

	private void ShowInterStitial ()
	{
		if(MyAdsManager.GetNumAdsShow () < 4)
		{
			if(MyAdsManager.interstitial.IsLoaded()){
				// Stops the repeating count before leaving, so Next is not called again.
				CancelInvoke ();
				Next ();
				MyAdsManager.ShowInterStitial ();
			}
		}
	}

	// Update is called once per frame
	void Update () {

	}

	void doLoadingCount()
	{
		timeSpend ++;
		if(timeSpend >= loadTime){
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();
		}

		if(timeSpend >= showTime)
		{
			ShowInterStitial();
		}
	}

	/// <summary>
	/// Scene preference 0 loads the selection screen, and 1 to 8 load Play1 to Play8; any other
	/// value loads nothing.
	/// </summary>
	public void Next()
	{

		if(PlayerPrefs.GetInt("Scene") == 0)
		{
			Application.LoadLevel ("SelectScreen");
		}else if(PlayerPrefs.GetInt("Scene") == 1)
		{
			Application.LoadLevel("Play1");
		}else if(PlayerPrefs.GetInt("Scene") == 2)
		{
			Application.LoadLevel("Play2");
		}else if(PlayerPrefs.GetInt("Scene") == 3)
		{
			Application.LoadLevel("Play3");
		}else if(PlayerPrefs.GetInt("Scene") == 4)
		{
			Application.LoadLevel("Play4");
		}else if(PlayerPrefs.GetInt("Scene") == 5)
		{
			Application.LoadLevel("Play5");
		}else if(PlayerPrefs.GetInt("Scene") == 6)
		{
			Application.LoadLevel("Play6");
		}else if(PlayerPrefs.GetInt("Scene") == 7)
		{
			Application.LoadLevel("Play7");
		}else if(PlayerPrefs.GetInt("Scene") == 8)
		{
			Application.LoadLevel("Play8");
		}
	}
	void OnDestroy ()
	{
	}
}
