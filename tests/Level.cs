using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds a level's objects as its scene would, on a new engine each test, and feeds the input.
/// </summary>
public abstract class Level
{
	protected Camera camera;
	protected Control control;
	protected GameObject heart;
	protected readonly Transform[] slots = new Transform[6];

	protected Level ()
	{
		InterstitialAd.CloseShown ();
		Static (typeof (MyAdsManager), "bannerView", null);
		Static (typeof (MyAdsManager), "numAdsShow", 0);
		foreach (string zone in new[] { "AC", "ACEnd", "B" })
			Static (typeof (AppInAppGetter), "CountGameIDPush_Zone" + zone, 0);
		Host.Reset ();
	}

	protected static void Static (Type type, string field, object value)
	{
		type.GetField (field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue (null, value);
	}

	protected static string Server (string file)
	{
		return new Uri (Path.Combine (AppContext.BaseDirectory, "server", file)).AbsoluteUri;
	}

	protected static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	protected static GameObject Box (string name, float x = 0, float y = 0, GameObject parent = null, float size = 1)
	{
		GameObject g = Make (name, x, y, parent);
		g.AddComponent<BoxCollider2D> ().size = new Vector2 (size, size);
		return g;
	}

	protected static GameObject Hidden (string name, GameObject parent = null)
	{
		GameObject g = Make (name, 0, 0, parent);
		g.SetActive (false);
		return g;
	}

	protected static Sprite Picture (int size = 4)
	{
		return Sprite.Create (new Texture2D (size, size), new Rect (0, 0, size, size), new Vector2 (0.5f, 0.5f));
	}

	protected static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	protected static bool Printed (string line)
	{
		return Host.log.Contains (line);
	}

	protected static void At (float x, float y, Transform t)
	{
		Assert.True (Math.Abs (t.position.x - x) < 0.01f && Math.Abs (t.position.y - y) < 0.01f, t.name + " at " + t.position);
	}

	/// <summary>
	/// LoadAdsApp as the first level has it, with the promo server's files loaded.
	/// </summary>
	protected static TestConnect AdsApp (string policyUrl = null)
	{
		GameObject g = Make ("LoadAdsApp");
		TestConnect connect = g.AddComponent<TestConnect> ();
		connect.url = Server ("policy.xml");
		g.AddComponent<LoadRemotePolicy> ().url = policyUrl ?? Server ("policy.xml");
		g.AddComponent<LoadXmlImage> ().url = Server ("apps.xml");
		Host.Run (0.5f);
		return connect;
	}

	protected void Cam ()
	{
		GameObject g = Make ("Main Camera");
		g.transform.position = new Vector3 (0, 0, -10);
		camera = g.AddComponent<Camera> ();
	}

	/// <summary>
	/// A care level: the camera with its flash, BGScreen's sounds, a Control of one action and the
	/// Hearteff prefab with six slots.
	/// </summary>
	protected void Care ()
	{
		Cam ();
		CameraEff flash = camera.gameObject.AddComponent<CameraEff> ();
		flash.eff = Hidden ("flash");
		GameObject bg = Make ("BGScreen");
		bg.AddComponent<AudioSource> ();
		SoundEffect sounds = bg.AddComponent<SoundEffect> ();
		sounds.audio_start = Clip ("start");
		sounds.audio_Finish = Clip ("finish");
		sounds.audio_star = Clip ("star");
		sounds.audio_Drink = Clip ("drink");
		sounds.audio_launguoi = Clip ("wipe");
		sounds.audio_DoneAction = new[] { Clip ("done") };
		control = Make ("Control").AddComponent<Control> ();
		control.numAction = 1;
		control.finish = Hidden ("finish");
		heart = Make ("Hearteff");
		heart.AddComponent<Animator> ();
		Hearteff h = heart.AddComponent<Hearteff> ();
		for (int i = 0; i < 6; i++)
			slots[i] = Make ("slot", i - 3, 4).transform;
		h.posTarget = h.transformeffs = slots;
		h.Cameff = flash;
		h.eff = Make ("glow", 0, 0, heart);
		h.particles = Make ("sparkles");
		heart.SetActive (false);
	}

	/// <summary>
	/// A draggable item as the care steps use it.
	/// </summary>
	protected static DrapItem Tool (string name, float x, float y)
	{
		GameObject g = Box (name, x, y);
		g.AddComponent<SpriteRenderer> ();
		g.AddComponent<Animator> ();
		g.AddComponent<AudioSource> ();
		g.AddComponent<ItemUsing> ();
		DrapItem drap = g.AddComponent<DrapItem> ();
		drap.typeAction = DrapItem.TypeAction.Drap;
		drap.positionDefaultToUse = g.transform.position;
		return drap;
	}

	/// <summary>
	/// Adds a care step's script and sets its fields by name, as the scene's saved values are: the
	/// target, the heart prefab and index, the level's Control, the parent item and a help object.
	/// </summary>
	protected T Step<T> (GameObject on, GameObject target, int index) where T : MonoBehaviour
	{
		if (on.GetComponent<AudioSource> () == null)
			on.AddComponent<AudioSource> ();
		T step = on.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			object value = f.Name switch {
				"Target" or "target" => target,
				"Hearteff" => heart,
				"indexHeart" => index,
				"control" or "controler" => control,
				"parent" or "Parent" => on.transform.parent.gameObject,
				"Help" => Make ("help"),
				_ => null
			};
			if (value != null)
				f.SetValue (step, value);
		}
		return step;
	}

	/// <summary>
	/// A step on a small child at the tip of the item, 0.6 above its centre.
	/// </summary>
	protected T Checker<T> (DrapItem item, GameObject target, int index) where T : MonoBehaviour
	{
		Vector3 p = item.transform.position;
		return Step<T> (Box ("tip", p.x, p.y + 0.6f, item.gameObject, 0.2f), target, index);
	}

	protected void Point (float x, float y)
	{
		Host.pointer = camera.WorldToScreenPoint (new Vector3 (x, y, 0));
		Host.Frame ();
	}

	protected void Press (float x, float y)
	{
		Host.button = true;
		Point (x, y);
	}

	protected static void Release ()
	{
		Host.button = false;
		Host.Frame ();
	}

	protected void Click (float x, float y)
	{
		Press (x, y);
		Release ();
	}

	/// <summary>
	/// Presses on the item and moves it to (x, y) in ten frames, still held.
	/// </summary>
	protected void Drag (Component item, float x, float y)
	{
		Vector3 from = item.transform.position;
		Press (from.x, from.y);
		for (int i = 1; i <= 10; i++)
			Point (from.x + (x - from.x) * i / 10, from.y + (y - from.y) * i / 10);
	}

	/// <summary>
	/// A heart made now has flown to slot index-1, and the level has counted the action.
	/// </summary>
	protected void AssertHeart (int index)
	{
		Host.Run (2.1f);
		At (slots[index - 1].position.x, 4, GameObject.Find ("Hearteff(Clone)").transform);
		Assert.True (control.finish.activeSelf);
	}
}
