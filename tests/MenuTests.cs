/*
 * Drives the menu scenes through the Level base in xUnit scenarios: each test builds a small scene
 * of game objects, advances the clock with Host.Frame or Host.Run, then checks printed log lines,
 * the loaded level name and object state. The scenarios cover the splash, the sound toggle, the
 * banner and the interstitial limit, the three Loading policy cases, the policy and promo XML
 * loaders, promo tiles, the quit dialog and back key, and the zone rings in AppInAppGetter. Some
 * tests set static fields of MyAdsManager or AppInAppGetter first, because static state persists
 * from one test instance to the next.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Level
{
	/// <summary>
	/// Names both the child object and its clip after name, so a sound log line such as "[sound]
	/// play menu on menu" shows which clip played on which source.
	/// </summary>
	static AudioSource Source (string name, GameObject parent)
	{
		AudioSource source = Make (name, 0, 0, parent).AddComponent<AudioSource> ();
		source.clip = Clip (name);
		return source;
	}

	/// <summary>
	/// Builds BG with its three sources; the splash scenario later expects BG to survive the load
	/// of Home while intro does not.
	/// </summary>
	static Sound Bg ()
	{
		Sound sound = Make ("BG").AddComponent<Sound> ();
		sound.audioBG = Source ("menu", sound.gameObject);
		sound.audioClick = Source ("click", sound.gameObject);
		sound.audio_NPT = Source ("npt", sound.gameObject);
		return sound;
	}

	[Fact]
	public void SplashPlaysIntroThenLoadsHomeKeepingBG ()
	{
		Cam ();
		// particlesTouch is what a press spawns; the clone must end up under the press point with
		// z at 0.
		Bg ().particlesTouch = Make ("touch");
		GameObject intro = Make ("intro");
		intro.AddComponent<intro> ();
		intro.AddComponent<AudioSource> ().clip = Clip ("intro");
		Press (1, 2);
		Assert.True (Printed ("[sound] play npt on npt"));
		At (1, 2, GameObject.Find ("touch(Clone)").transform);
		Assert.Equal (0, GameObject.Find ("touch(Clone)").transform.position.z);
		// The intro sound must start between 1.4 and 1.6 seconds: nothing is printed at 1.4 s, and
		// it is printed by 1.6 s.
		Host.Run (1.4f);
		Assert.False (Printed ("[sound] play intro on intro"));
		Host.Run (0.2f);
		Assert.True (Printed ("[sound] play intro on intro"));
		// After another 3.5 s, 5.1 s in all, the menu music plays and Home has been loaded.
		Host.Run (3.5f);
		Assert.True (Printed ("[sound] play menu on menu"));
		Assert.Equal ("Home", Application.loadedLevelName);
		Assert.NotNull (GameObject.Find ("BG"));
		Assert.Null (GameObject.Find ("intro"));
	}

	[Fact]
	public void SoundSwitchFollowsAndTogglesIsSound ()
	{
		Cam ();
		Bg ();
		PlayerPrefs.SetInt ("IsSound", 1);
		SoundSetting setting = Box ("sound button", 1, 1).AddComponent<SoundSetting> ();
		setting.sprite_music = Picture ();
		setting.sprite_nomusic = Picture ();
		SpriteRenderer icon = setting.gameObject.AddComponent<SpriteRenderer> ();
		// One frame lets SoundSetting read IsSound. With IsSound at 1 the icon shows
		// sprite_nomusic. The first click sets it to 0, shows sprite_music and plays the menu
		// music, so 0 here goes with music playing.
		Host.Frame ();
		Assert.Same (setting.sprite_nomusic, icon.sprite);
		Click (1, 1);
		Assert.Same (setting.sprite_music, icon.sprite);
		Assert.Equal (0, PlayerPrefs.GetInt ("IsSound"));
		Assert.True (Printed ("[sound] play menu on menu"));
		Click (1, 1);
		Assert.Same (setting.sprite_nomusic, icon.sprite);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsSound"));
		// On the second click the click sound must be logged before the menu music stops;
		// comparing the first index of each line checks that order.
		Assert.True (Host.log.IndexOf ("[sound] play click on click") < Host.log.IndexOf ("[sound] stop menu"));
	}

	[Fact]
	public void AdsBannerInterstitialAndPublisherPage ()
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		Host.Frame ();
		// The first frame must hide the banner before anything else is logged.
		Assert.Equal ("[ad] banner hidden", Host.log[0]);
		MyAdsManager.ShowBanner ();
		Assert.True (Printed ("[ad] banner shown"));
		// Keeps the old reference, because closing the shown interstitial must replace it with a
		// new one that is already loaded.
		InterstitialAd first = MyAdsManager.interstitial;
		MyAdsManager.ShowInterStitial ();
		Assert.True (Printed ("[ad] interstitial shown"));
		InterstitialAd.CloseShown ();
		Assert.NotSame (first, MyAdsManager.interstitial);
		Assert.True (MyAdsManager.interstitial.IsLoaded ());
		MyAdsManager.ShowMoreGame ();
		Assert.True (Printed ("[url] " + MyAdsManager.myURL));
	}

	[Fact]
	public void AdsStopAfterFourInterstitials ()
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		Host.Frame ();
		// There are five show and close rounds, but only four interstitials are shown and counted;
		// the fifth request is dropped once the count is 4.
		for (int i = 0; i < 5; i++) {
			MyAdsManager.ShowInterStitial ();
			InterstitialAd.CloseShown ();
		}
		Assert.Equal (4, Host.log.FindAll (l => l == "[ad] interstitial shown").Count);
		Assert.Equal (4, MyAdsManager.GetNumAdsShow ());
	}

	/// <summary>
	/// The Loading level after the first one, whose LoadAdsApp and ads are still there.
	/// </summary>
	void Loading (int scene, string policy = null)
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		// Writes the policy to a temp file and passes it as a file URL, so the policy loader reads
		// it without a server. The default gives loadTime 5, showTime 2 and caseToUse 2.
		string file = Path.GetTempFileName ();
		File.WriteAllText (file, policy ?? "<policy loadTime=\"5\" showTime=\"2\" caseToUse=\"2\"/>");
		AdsApp ("file://" + file);
		// Scene picks the target level: 0 leads to SelectScreen, and other numbers lead to PlayN,
		// as the scenarios below check.
		PlayerPrefs.SetInt ("Scene", scene);
		Make ("Loading").AddComponent<Loading> ();
		Make ("Canvas");
		Make ("ImageLoad").AddComponent<Animator> ();
		Host.Frame ();
	}

	[Fact]
	public void LoadingCountsThenShowsTheAdAndMovesOn ()
	{
		// Case 2 with showTime 2 shows no ad at 1.9 s and the ad by 2.1 s, and the next frame
		// loads Play3.
		Loading (3);
		Host.Run (1.9f);
		Assert.False (Printed ("[ad] interstitial shown"));
		Host.Run (0.2f);
		Assert.True (Printed ("[ad] interstitial shown"));
		Host.Frame ();
		Assert.Equal ("Play3", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingCaseOneHidesCanvasShowsAdAndCountsLoadTime ()
	{
		// Case 1 hides Canvas and shows the ad within the first frame. No level is loaded at 3.4
		// s, and SelectScreen is loaded by 3.6 s, since Scene is 0.
		Loading (0, "<policy loadTime=\"3\" showTime=\"1\" caseToUse=\"1\"/>");
		Assert.Null (GameObject.Find ("Canvas"));
		Assert.True (Printed ("[ad] interstitial shown"));
		Host.Run (3.4f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("SelectScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingCaseThreeMovesOnAtOnce ()
	{
		// Case 3 shows the ad and loads Play8 within the first frame, with no waiting.
		Loading (8, "<policy loadTime=\"5\" showTime=\"2\" caseToUse=\"3\"/>");
		Assert.True (Printed ("[ad] interstitial shown"));
		Assert.Equal ("Play8", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingShowsNoAdAfterFourAndWaitsLoadTime ()
	{
		// Starting numAdsShow at 4, the limit seen in AdsStopAfterFourInterstitials, makes Loading
		// skip the ad and wait loadTime 5 instead: nothing is loaded at 4.9 s, and Play2 is loaded
		// by 5.1 s.
		Static (typeof (MyAdsManager), "numAdsShow", 4);
		Loading (2);
		Host.Run (4.9f);
		Assert.Equal ("", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("Play2", Application.loadedLevelName);
		Assert.False (Printed ("[ad] interstitial shown"));
	}

	[Fact]
	public void PolicyKeepsDefaultsWhenItsUrlFails ()
	{
		// A failed download leaves the fields as they were: caseToUse keeps the 3 set here and
		// loadTime keeps 5.
		LoadRemotePolicy policy = Make ("LoadAdsApp").AddComponent<LoadRemotePolicy> ();
		policy.url = Server ("missing.xml");
		policy.caseToUse = 3;
		Host.Run (0.1f);
		Assert.Equal (3, policy.caseToUse);
		Assert.Equal (5, policy.loadTime);
	}

	[Fact]
	public void ConnectionFollowsItsUrl ()
	{
		// AdsApp without an argument starts connected. Pointing url at a missing file turns
		// Connected false within 5 s, while InternetConnect still returns true.
		TestConnect connect = AdsApp ();
		Assert.True (connect.Connected);
		connect.url = Server ("missing.xml");
		Host.Run (5);
		Assert.False (connect.Connected);
		Assert.True (connect.InternetConnect ());
	}

	[Fact]
	public void PromoDataFillsXmlImageAndZones ()
	{
		// After AdsApp the loader holds the first and end ids and sprites, the first sprite 256
		// pixels wide. The AC and ACEnd links begin with their id and a comma, zone B has four
		// entries b1 to b4, and both done flags are set.
		LoadXmlImage xml = AdsApp ().GetComponent<LoadXmlImage> ();
		Assert.Equal ("com.example.first", xml.GooglePlayId);
		Assert.Equal (256, xml.mySprite.texture.width);
		Assert.Equal ("com.example.end", xml.GooglePlayIdEnd);
		Assert.NotNull (xml.mySpriteEnd);
		Assert.StartsWith ("com.example.a,", AppInAppGetter.GetGame_ZoneAC ().GetLink ());
		Assert.StartsWith ("com.example.e,", AppInAppGetter.GetGame_ZoneACEnd ().GetLink ());
		Assert.Equal (4, AppInAppGetter.LengthZoneB);
		Assert.All (AppInAppGetter.games_zoneB, g => Assert.Matches ("com.example.b[1-4]", g.GetLink ()));
		Assert.True (AppInAppGetter.LoadAdsDone_ZoneAC && AppInAppGetter.LoadAdsDone_ZoneB);
	}

	[Fact]
	public void PromoDataStaysEmptyWhenItsUrlFails ()
	{
		// A failing URL leaves GooglePlayId and mySprite null.
		LoadXmlImage xml = Make ("LoadAdsApp").AddComponent<LoadXmlImage> ();
		xml.url = Server ("missing.xml");
		Host.Run (0.1f);
		Assert.Null (xml.GooglePlayId);
		Assert.Null (xml.mySprite);
	}

	/// <summary>
	/// Builds a clickable 1x1 tile with its own renderer and a separate background renderer;
	/// isFirst chooses zone AC over the end zone.
	/// </summary>
	AppInAppAds Tile (bool isFirst)
	{
		GameObject tile = Box ("tile", 1, 1);
		tile.AddComponent<SpriteRenderer> ();
		AppInAppAds ads = tile.AddComponent<AppInAppAds> ();
		ads.renderBG = Make ("tileBG").AddComponent<SpriteRenderer> ();
		ads.isFirst = isFirst;
		return ads;
	}

	[Fact]
	public void PromoTileCyclesQuartersAndOpensItsId ()
	{
		Cam ();
		TestConnect connect = AdsApp ();
		AppInAppAds ads = Tile (true);
		SpriteRenderer render = ads.GetComponent<SpriteRenderer> ();
		string links = "";
		for (int i = 0; i < 5; i++) {
			Host.Frame ();
			// Substring(12) drops the 12-character "com.example." prefix, so each round records
			// just the letter plus the sprite rect origin.
			links += ads.linkConnect.Substring (12) + render.sprite.rect.x + render.sprite.rect.y + " ";
			Host.Run (0.98f);
		}
		// Five rounds about 0.98 s apart step through c, d, a, b and back to c. The rect origin
		// moves through (0,0), (256,0), (0,256) and (256,256), one 256-pixel cell per link.
		Assert.Equal ("c00 d2560 a0256 b256256 c00 ", links);
		string shown = ads.linkConnect;
		Click (1, 1);
		Assert.True (Printed ("[url] market://details?id=" + shown));
		// Going offline must, within 5 s, clear the sprite and disable both the collider and the
		// background.
		connect.url = Server ("missing.xml");
		Host.Run (5);
		Assert.Null (render.sprite);
		Assert.False (ads.GetComponent<BoxCollider2D> ().enabled);
		Assert.False (ads.renderBG.enabled);
	}

	[Fact]
	public void PromoTileWithoutIsFirstUsesTheEndZone ()
	{
		// Emptying the end zone before AdsApp fills it checks that a tile created earlier waits
		// without throwing, then takes com.example.g.
		AppInAppGetter.games_zoneACEnd = null;
		AppInAppGetter.LengthZoneACEnd = 0;
		AppInAppAds ads = Tile (false);
		AdsApp ();
		Host.Run (1);
		Assert.DoesNotContain (Host.log, l => l.StartsWith ("[exception]"));
		Assert.Equal ("com.example.g", ads.linkConnect);
	}

	/// <summary>
	/// Builds the quit dialog inactive with two layouts, the 1 set and the 2 set. The two zone B
	/// tiles sit at x -1 and 1, so Click can hit each one.
	/// </summary>
	DialogQuit Dialog ()
	{
		GameObject g = Hidden ("DialogQuit");
		DialogQuit dialog = g.AddComponent<DialogQuit> ();
		dialog.rateButt = Make ("rate", 0, 0, g);
		dialog.bg1 = Make ("bg1", 0, 0, g);
		dialog.bg2 = Make ("bg2", 0, 0, g);
		dialog.frames = Make ("frames", 0, 0, g);
		dialog.no1 = Make ("no1", 0, 0, g);
		dialog.no2 = Make ("no2", 0, 0, g);
		dialog.yes1 = Make ("yes1", 0, 0, g);
		dialog.yes2 = Make ("yes2", 0, 0, g);
		dialog.img1 = Box ("img1", -1, 0, g);
		dialog.img2 = Box ("img2", 1, 0, g);
		foreach (GameObject img in new[] { dialog.img1, dialog.img2 }) {
			img.AddComponent<SpriteRenderer> ();
			img.AddComponent<AppInAppAdsZoneB> ();
		}
		return dialog;
	}

	[Fact]
	public void QuitDialogShowsTwoZoneBTilesOnline ()
	{
		Cam ();
		AdsApp ();
		DialogQuit dialog = Dialog ();
		// Online with zone B entries, activation uses layout 1, gives each tile a zone B link, and
		// a click at (1,0) opens img2's page.
		dialog.gameObject.SetActive (true);
		Host.Frame ();
		AppInAppAdsZoneB tile = dialog.img2.GetComponent<AppInAppAdsZoneB> ();
		Assert.Matches ("com.example.b[1-4]", dialog.img1.GetComponent<AppInAppAdsZoneB> ().linkConnect);
		Assert.Matches ("com.example.b[1-4]", tile.linkConnect);
		Assert.NotNull (dialog.img2.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (dialog.bg1.activeSelf && !dialog.bg2.activeSelf);
		Click (1, 0);
		Assert.True (Printed ("[url] market://details?id=" + tile.linkConnect));
	}

	[Fact]
	public void QuitDialogWithoutEntriesTurnsToPlainButtonsWithTilesOpeningNothing ()
	{
		Cam ();
		AdsApp ();
		// With zone B empty, the dialog falls back to layout 2, and clicks on either tile open no
		// store page.
		AppInAppGetter.LengthZoneB = 0;
		DialogQuit dialog = Dialog ();
		dialog.gameObject.SetActive (true);
		Host.Frame ();
		Assert.True (dialog.bg2.activeSelf && dialog.no2.activeSelf && dialog.yes2.activeSelf);
		Assert.False (dialog.bg1.activeSelf || dialog.rateButt.activeSelf || dialog.yes1.activeSelf);
		Click (-1, 0);
		Click (1, 0);
		Assert.False (Printed ("[url] market://details?id="));
	}

	[Fact]
	public void QuitDialogReopenedOfflineUsesThePlainLayoutWithoutTiles ()
	{
		TestConnect connect = AdsApp ();
		DialogQuit dialog = Dialog ();
		dialog.gameObject.SetActive (true);
		Host.Frame ();
		// The second activation happens offline, and the checks run right after SetActive with no
		// frame. So the switch to layout 2 and the hiding of the tiles happen on enable.
		dialog.gameObject.SetActive (false);
		connect.Connected = false;
		dialog.gameObject.SetActive (true);
		Assert.True (dialog.bg2.activeSelf && dialog.yes2.activeSelf);
		Assert.False (dialog.img1.activeSelf || dialog.img2.activeSelf || dialog.frames.activeSelf);
		Assert.False (dialog.img1.GetComponent<BoxCollider2D> ().enabled || dialog.img2.GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void BackKeyClosesPopupsInOrderThenTogglesTheDialog ()
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		AdsApp ();
		Cam ();
		FullScreen full = camera.gameObject.AddComponent<FullScreen> ();
		full.EnableBanner = true;
		full.DialogQuit = Dialog ().gameObject;
		GraphicRaycaster raycaster = Make ("Canvas").AddComponent<GraphicRaycaster> ();
		GameObject term1 = Make ("TermOfUse1"), term2 = Make ("TermOfUse2"), xml = Make ("xmlTems");
		term1.AddComponent<TermOfUse> ();
		term2.AddComponent<TermOfUse> ();
		Host.Frame ();
		// The first frame of FullScreen sets aspect 0.6, makes the raycaster block on all objects
		// and shows the banner.
		Assert.Equal (0.6f, camera.aspect);
		Assert.Equal (GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
		Assert.Equal ("[ad] banner shown", Host.log[Host.log.Count - 1]);
		// Escape closes one popup per press in the order TermOfUse2, TermOfUse1, xmlTems, and the
		// dialog stays closed meanwhile.
		foreach (GameObject popup in new[] { term2, term1, xml }) {
			Host.PressKey (KeyCode.Escape);
			Host.Frame ();
			Assert.False (popup.activeSelf);
			Assert.False (full.DialogQuit.activeSelf);
		}
		// With no popup left, Escape opens the dialog, pauses audio, sets timeScale to 0 and hides
		// the banner; the next Escape undoes all of it.
		Host.PressKey (KeyCode.Escape);
		Host.Frame ();
		Assert.True (full.DialogQuit.activeSelf && AudioListener.pause);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("[ad] banner hidden", Host.log[Host.log.Count - 1]);
		Host.PressKey (KeyCode.Escape);
		Host.Frame ();
		Assert.False (full.DialogQuit.activeSelf || AudioListener.pause);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void QuitDialogButtons ()
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		AdsApp ();
		Cam ();
		camera.gameObject.AddComponent<FullScreen> ().EnableBanner = true;
		DialogQuit dialog = Dialog ();
		dialog.gameObject.SetActive (true);
		Host.Frame ();
		// Sets the paused state by hand, so ContinueGame must close the dialog, unpause audio and
		// show the banner again.
		Time.timeScale = 0;
		AudioListener.pause = true;
		dialog.ContinueGame ();
		Assert.False (dialog.gameObject.activeSelf || AudioListener.pause);
		Assert.Equal ("[ad] banner shown", Host.log[Host.log.Count - 1]);
		Time.timeScale = 0;
		// QuitGame must restore timeScale to 1 as well as quit.
		dialog.QuitGame ();
		Assert.True (Printed ("[quit]"));
		Assert.Equal (1, Time.timeScale);
		dialog.MoreGame ();
		Assert.True (Printed ("[url] market://details?id=" + DialogQuit.myURL));
		// OtherGame opens MyAdsManager.myURL as a plain URL, while MoreGame builds a store link
		// from DialogQuit.myURL.
		dialog.OtherGame ();
		Assert.Equal ("[url] " + MyAdsManager.myURL, Host.log[Host.log.Count - 1]);
	}

	/// <summary>
	/// Creates the object inactive and wires it up before activating, so XmlImage reacts on enable
	/// and in the next frame with whatever data is loaded.
	/// </summary>
	XmlImage Promo (bool isFirst)
	{
		GameObject g = Hidden ("xml");
		XmlImage image = g.AddComponent<XmlImage> ();
		image.isFirst = isFirst;
		image.myXmlImage = g.AddComponent<SpriteRenderer> ();
		g.SetActive (true);
		Host.Frame ();
		return image;
	}

	[Fact]
	public void XmlImageShowsTheLoadedSpriteAndOpensItsPage ()
	{
		LoadXmlImage xml = AdsApp ().GetComponent<LoadXmlImage> ();
		XmlImage image = Promo (true);
		Assert.True (image.gameObject.activeSelf);
		Assert.Same (xml.mySprite, image.myXmlImage.sprite);
		// gotoLink is sent by name. After opening the first id's page the object is destroyed,
		// which Unity's overloaded == reports as null.
		image.gameObject.SendMessage ("gotoLink", SendMessageOptions.DontRequireReceiver);
		Host.Frame ();
		Assert.True (Printed ("[url] market://details?id=com.example.first"));
		Assert.True (image == null);
		Assert.Same (xml.mySpriteEnd, Promo (false).myXmlImage.sprite);
	}

	[Fact]
	public void XmlImageHidesOfflineOrWithNothingLoaded ()
	{
		TestConnect connect = AdsApp ();
		// With no first sprite, or when offline, the promo image deactivates itself.
		connect.GetComponent<LoadXmlImage> ().mySprite = null;
		Assert.False (Promo (true).gameObject.activeSelf);
		connect.Connected = false;
		Assert.False (Promo (false).gameObject.activeSelf);
	}

	[Fact]
	public void ZoneBPushWrapsAndTwoDrawsInARowDiffer ()
	{
		// With length 3, pushing a to e ends as "e b c". The first three fill slots 0 to 2 and
		// both later pushes land in slot 0, and the draw then returns e.
		Static (typeof (AppInAppGetter), "CountGameIDPush_ZoneACEnd", 0);
		AppInAppGetter.SetLengthGameZoneACEnd (3);
		foreach (string id in new[] { "a", "b", "c", "d", "e" })
			AppInAppGetter.PushGame_ZoneACEnd (id, null);
		Assert.Equal ("e b c", string.Join (" ", System.Array.ConvertAll (AppInAppGetter.games_zoneACEnd, g => g.GetLink ())));
		Assert.Equal ("e", AppInAppGetter.GetGame_ZoneACEnd ().GetLink ());

		// With four entries, 200 pairs of back-to-back draws never return the same object twice in
		// a row, and with length 0 the draw returns null.
		Static (typeof (AppInAppGetter), "checkForRepeat", 0);
		AppInAppGetter.SetLengthGameZoneB (4);
		for (int i = 0; i < 4; i++)
			AppInAppGetter.games_zoneB[i] = new GameInit ("b" + i, null);
		for (int i = 0; i < 200; i++)
			Assert.NotSame (AppInAppGetter.GetGame_ZoneB (), AppInAppGetter.GetGame_ZoneB ());
		AppInAppGetter.SetLengthGameZoneB (0);
		Assert.Null (AppInAppGetter.GetGame_ZoneB ());
	}
}
