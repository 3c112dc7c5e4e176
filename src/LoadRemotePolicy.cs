using UnityEngine;
using System.Collections;
using System.Xml;

/// <summary>
/// The loading screen's ad policy, read from the XML at url:
/// &lt;policy loadTime="5" showTime="2" caseToUse="2"/&gt;. The defaults stay when it does not load.
/// </summary>
public class LoadRemotePolicy : MonoBehaviour {

	public string url;
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;

	void Start () {
		StartCoroutine (LoadPolicy ());
	}

	IEnumerator LoadPolicy ()
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.error != null)
			yield break;
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (www.text);
		XmlElement policy = doc.DocumentElement;
		int load = int.Parse (policy.GetAttribute ("loadTime"));
		int show = int.Parse (policy.GetAttribute ("showTime"));
		caseToUse = int.Parse (policy.GetAttribute ("caseToUse"));
		loadTime = load;
		showTime = show;
	}
}
