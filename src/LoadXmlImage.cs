using UnityEngine;
using System;
using System.Collections;
using System.Xml;

/// <summary>
/// Downloads the promo list at url: the image and imageEnd entries for XmlImage, and the entries of
/// zones AC, ACEnd and B for AppInAppGetter. Each entry has an id and an image src, relative to url.
/// </summary>
public class LoadXmlImage : MonoBehaviour {

	public string url;
	public string GooglePlayId;
	public Sprite mySprite;
	public string GooglePlayIdEnd;
	public Sprite mySpriteEnd;

	void Start () {
		StartCoroutine (LoadXml ());
	}

	IEnumerator LoadXml ()
	{
		WWW www = new WWW (url);
		yield return www;
		if (www.error != null)
			yield break;
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (www.text);
		XmlElement apps = doc.DocumentElement;

		WWW img = new WWW (ImageUrl (apps ["image"]));
		yield return img;
		mySprite = ToSprite (img);
		GooglePlayId = apps ["image"].GetAttribute ("id");

		img = new WWW (ImageUrl (apps ["imageEnd"]));
		yield return img;
		mySpriteEnd = ToSprite (img);
		GooglePlayIdEnd = apps ["imageEnd"].GetAttribute ("id");

		yield return StartCoroutine (LoadZone (apps, "zoneAC", AppInAppGetter.SetLengthGameZoneAC, AppInAppGetter.PushGame_ZoneAC));
		AppInAppGetter.LoadAdsDone_ZoneAC = true;
		yield return StartCoroutine (LoadZone (apps, "zoneACEnd", AppInAppGetter.SetLengthGameZoneACEnd, AppInAppGetter.PushGame_ZoneACEnd));
		yield return StartCoroutine (LoadZone (apps, "zoneB", AppInAppGetter.SetLengthGameZoneB, AppInAppGetter.PushGame_ZoneB));
		AppInAppGetter.LoadAdsDone_ZoneB = true;
	}

	IEnumerator LoadZone (XmlElement apps, string zone, Action<int> setLength, Action<string, Sprite> push)
	{
		XmlNodeList games = apps.GetElementsByTagName (zone);
		setLength (games.Count);
		foreach (XmlElement game in games) {
			WWW img = new WWW (ImageUrl (game));
			yield return img;
			push (game.GetAttribute ("id"), ToSprite (img));
		}
	}

	string ImageUrl (XmlElement entry)
	{
		return new Uri (new Uri (url), entry.GetAttribute ("src")).AbsoluteUri;
	}

	/// <summary>
	/// An image that fails to load gives no sprite.
	/// </summary>
	Sprite ToSprite (WWW img)
	{
		if (img.error != null)
			return null;
		Texture2D texture = img.texture;
		return Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
	}
}
