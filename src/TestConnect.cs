using UnityEngine;
using System.Collections;

/// <summary>
/// Lives on LoadAdsApp, which is kept across scene loads so every scene finds it. Connected is
/// whether url downloads; it is tested at start and again every 5 seconds.
/// </summary>
public class TestConnect : MonoBehaviour {

	public string url;
	public bool Connected = false;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		InvokeRepeating ("CheckConnect", 0f, 5f);
	}

	void CheckConnect ()
	{
		StartCoroutine (Check ());
	}

	IEnumerator Check ()
	{
		WWW www = new WWW (url);
		yield return www;
		Connected = www.error == null;
	}

	public bool InternetConnect ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
