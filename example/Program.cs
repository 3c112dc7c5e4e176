// The host's part, as Unity's player would do it from the scenes: builds the opening level, the
// loading level and one care level (the thermometer) with the game's own scripts, feeds frames and
// the pointer, and prints what the stand-ins print.
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;

static class Program
{
	static string Server (string file)
	{
		return new Uri (Path.Combine (AppContext.BaseDirectory, "server", file)).AbsoluteUri;
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static AudioSource Source (string name, GameObject parent, string clip)
	{
		AudioSource source = Make (name, 0, 0, parent).AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static void RunUntil (Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done (); t += 0.02f)
			Host.Frame ();
	}

	static void Main ()
	{
		// The opening level.
		Sound sound = Make ("BG").AddComponent<Sound> ();
		sound.audioBG = Source ("audioBG", sound.gameObject, "menu music");
		sound.audioClick = Source ("audioClick", sound.gameObject, "click");
		sound.audio_NPT = Source ("audio_NPT", sound.gameObject, "logo");
		sound.audio_beatuful = Source ("audio_beatuful", sound.gameObject, "beautiful");
		GameObject intro = Make ("intro");
		intro.AddComponent<intro> ();
		intro.AddComponent<AudioSource> ().clip = new AudioClip { name = "intro" };
		GameObject ads = Make ("LoadAdsApp");
		ads.AddComponent<TestConnect> ().url = Server ("policy.xml");
		ads.AddComponent<LoadRemotePolicy> ().url = Server ("policy.xml");
		ads.AddComponent<LoadXmlImage> ().url = Server ("apps.xml");
		Make ("AdsManager").AddComponent<MyAdsManager> ();
		RunUntil (() => Application.loadedLevelName == "Home", 10);

		// The loading level, on its way to Play1.
		PlayerPrefs.SetInt ("Scene", 1);
		Make ("Loading").AddComponent<Loading> ();
		Make ("Canvas");
		Make ("ImageLoad").AddComponent<Animator> ();
		RunUntil (() => Application.loadedLevelName == "Play1", 10);
		InterstitialAd.CloseShown ();

		// Play1: the thermometer goes to the mouth.
		GameObject cam = Make ("Main Camera");
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<FullScreen> ();
		CameraEff cameff = cam.AddComponent<CameraEff> ();
		cameff.eff = Make ("flash", 0, 0, cam);
		cameff.eff.SetActive (false);
		GameObject bgScreen = Make ("BGScreen");
		SoundEffect effects = bgScreen.AddComponent<SoundEffect> ();
		bgScreen.AddComponent<AudioSource> ();
		effects.audio_start = new AudioClip { name = "start" };
		effects.audio_Finish = new AudioClip { name = "level finished" };
		effects.audio_star = new AudioClip { name = "star" };
		effects.audio_DoneAction = new[] { new AudioClip { name = "well done" } };
		Control control = Make ("Control").AddComponent<Control> ();
		control.numAction = 1;
		control.finish = Make ("finish");
		control.finish.SetActive (false);

		GameObject slot = Make ("heart slot", -2, 4);
		GameObject heart = Make ("Hearteff");
		heart.AddComponent<Animator> ();
		Hearteff hearteff = heart.AddComponent<Hearteff> ();
		hearteff.posTarget = new[] { slot.transform };
		hearteff.transformeffs = new[] { slot.transform };
		hearteff.Cameff = cameff;
		hearteff.eff = Make ("glow", 0, 0, heart);
		hearteff.particles = Make ("sparkles");
		hearteff.particles.SetActive (false);
		heart.SetActive (false);

		GameObject mouth = Make ("mouth", 0, 2);
		mouth.AddComponent<BoxCollider2D> ();
		GameObject thermometer = Make ("thermometer", 1, -3);
		DrapItem drap = thermometer.AddComponent<DrapItem> ();
		drap.typeAction = DrapItem.TypeAction.Drap;
		drap.positionDefaultToUse = thermometer.transform.position;
		drap.layerDrap = 10;
		thermometer.AddComponent<ItemUsing> ();
		thermometer.AddComponent<Animator> ();
		thermometer.AddComponent<BoxCollider2D> ();
		thermometer.AddComponent<SpriteRenderer> ();
		GameObject tip = Make ("tip", 1, -2.4f, thermometer);
		tip.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 0.2f);
		tip.AddComponent<AudioSource> ();
		CheckNhietke check = tip.AddComponent<CheckNhietke> ();
		check.Target = mouth;
		check.PosFix = Make ("PosFix", 0.3f, 1.5f).transform;
		check.parent = thermometer;
		check.Hearteff = heart;
		check.indexHeart = 1;
		check.control = control;
		Host.Frame ();

		Camera camera = cam.GetComponent<Camera> ();
		Host.pointer = camera.WorldToScreenPoint (thermometer.transform.position);
		Host.button = true;
		for (int i = 0; i <= 50; i++)
		{
			Host.pointer = camera.WorldToScreenPoint (Vector3.Lerp (new Vector3 (1, -3, 0), new Vector3 (0, 1.4f, 0), i / 50f));
			Host.Frame ();
		}
		Host.button = false;
		RunUntil (() => control.finish.activeSelf && cameff.eff.activeSelf, 10);
		Console.WriteLine ("Level finished: " + (control.finish.activeSelf ? "yes" : "no") + ", heart landed at " + GameObject.Find ("Hearteff(Clone)").transform.position);
	}
}
