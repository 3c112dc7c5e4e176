/*
 * Runs xUnit checks of a care level's scripts from input to result. Each test builds its objects
 * through the Level helpers and drives them only through simulated pointer input and Host.Run,
 * which advances the game clock. It then judges the outcome by positions, active flags, component
 * state and the lines printed to Host.log. Delays are checked in pairs, just before and just after
 * the expected moment, so each test pins a timing to a small window. Most care tests end with
 * AssertHeart, which waits for the heart to land and for the level's single action to count.
 */
using UnityEngine;
using Xunit;

public class CareTests : Level
{
	/// <summary>
	/// xUnit makes a new instance for every fact, so each one runs after the base constructor's
	/// reset and gets its own camera, BGScreen sounds, one-action Control and hidden heart prefab.
	/// </summary>
	public CareTests ()
	{
		Care ();
	}

	[Fact]
	public void DragFollowsThePointerAtItsDepthAndReturnsOnRelease ()
	{
		DrapItem drap = Tool ("tool", 1, -3);
		// z is set to 2 after Tool saved the start point, so the drag can show that the item keeps
		// its own depth rather than the pointer's.
		drap.transform.position = new Vector3 (1, -3, 2);
		drap.ShowHelp = true;
		drap.Help1 = Make ("help1");
		drap.Help2 = Hidden ("help2");
		drap.layerDrap = 7;
		ItemUsing item = drap.GetComponent<ItemUsing> ();
		item.sprite_down = Picture ();
		item.sprite_up = Picture ();
		SpriteRenderer render = drap.GetComponent<SpriteRenderer> ();
		// Hovering without a press is expected to enlarge the item to 1.1.
		Point (1, -3);
		Assert.Equal (1.1f, drap.transform.localScale.x);
		Drag (drap, -1, 0);
		At (-1, 0, drap.transform);
		Assert.Equal (2, drap.transform.position.z);
		Assert.Equal (7, render.sortingOrder);
		Assert.Same (item.sprite_down, render.sprite);
		Assert.True (drap.Help2.activeSelf && !drap.Help1.activeSelf);
		Release ();
		// Only x and y are checked on return, since the saved start point has z 0.
		At (1, -3, drap.transform);
		Assert.Equal (0, render.sortingOrder);
		Assert.Same (item.sprite_up, render.sprite);
		Assert.True (drap.Help1.activeSelf && !drap.Help2.activeSelf);
	}

	[Fact]
	public void PressPlaysAnimationShowsItemOrTweensThenSoundDownFinishes ()
	{
		// Disabling BGScreen's SoundEffect keeps its own start sound out of the log, so the start
		// line checked at the end is the one SoundDown asks for.
		GameObject.Find ("BGScreen").GetComponent<SoundEffect> ().enabled = false;
		DrapItem anim = Tool ("anim", -2, 0), create = Tool ("create", 0, 0), tween = Tool ("tween", 2, 0);
		anim.typeAction = DrapItem.TypeAction.PlayAnimation;
		anim.stateActionToPlayAnimation = 3;
		create.typeAction = DrapItem.TypeAction.CreatItemToPlay;
		create.ItemToPlay = Hidden ("toy");
		tween.typeAction = DrapItem.TypeAction.AutoTween;
		tween.PosTarget_AutoTween = new Vector3 (0, 3, 0);
		tween.Scale_AutoTween = new Vector3 (2, 2, 1);
		SoundDown down = Box ("clean", 0, 3).AddComponent<SoundDown> ();
		down.gameObject.AddComponent<AudioSource> ();
		// The collider starts off, so its coming back shows that the tween's finish message
		// reached the SoundDown.
		down.collider2D.enabled = false;
		down.audio_action = Clip ("ding");
		down.StartAudioBeginScreen = true;
		tween.ObjectSendMess_AutoTween = down.gameObject;
		tween.SendMessFinish_AutoTween = "FinishItemEff";
		Click (-2, 0);
		Assert.Equal (3, anim.GetComponent<Animator> ().GetInteger ("state"));
		Click (0, 0);
		Assert.True (create.ItemToPlay.activeSelf);
		Click (2, 0);
		// Checking at 1.4 and then 1.6 seconds requires the tween to end, and send FinishItemEff,
		// inside that window.
		Host.Run (1.4f);
		Assert.False (down.collider2D.enabled);
		Host.Run (0.2f);
		At (0, 3, tween.transform);
		Assert.Equal (2, tween.transform.localScale.x);
		Assert.True (down.collider2D.enabled && Printed ("[sound] play ding on clean"));
		Assert.False (Printed ("[sound] play start on BGScreen"));
		// The start sound is expected about a second after the finish sound, not together with it.
		Host.Run (1.1f);
		Assert.True (Printed ("[sound] play start on BGScreen"));
	}

	[Fact]
	public void UltrasoundSnapsOnTheTargetAndGivesTheHeartAfterFourSeconds ()
	{
		DrapItem probe = Tool ("probe", 2, -3);
		// The tip sits 0.6 above the probe, so dragging the probe to y 1.4 puts the tip at (0, 2),
		// inside the belly's box.
		CheckMaysieuam check = Checker<CheckMaysieuam> (probe, Box ("belly", 0, 2), 2);
		check.eff = Hidden ("waves");
		Drag (probe, 0, 1.4f);
		Release ();
		At (0, 2, probe.transform);
		Assert.True (check.eff.activeSelf);
		Host.Run (3.9f);
		Assert.False (control.finish.activeSelf);
		Host.Run (0.2f);
		Assert.False (check.eff.activeSelf);
		At (2, -3, probe.transform);
		// AssertHeart(n) looks for the heart at slots[n - 1], whose x is n - 4, here -2.
		AssertHeart (2);
	}

	[Fact]
	public void ThermometerSnapsToPosFixThenHeartAndBack ()
	{
		DrapItem tool = Tool ("thermometer", 2, -3);
		Checker<CheckNhietke> (tool, Box ("mouth", 0, 2), 1).PosFix = Make ("fix", 0.5f, 1.5f).transform;
		Drag (tool, 0, 1.4f);
		Release ();
		At (0.5f, 1.5f, tool.transform);
		Assert.Equal (1, tool.GetComponent<Animator> ().GetInteger ("state"));
		Host.Run (3);
		At (2, -3, tool.transform);
		AssertHeart (1);
	}

	[Fact]
	public void ContactWhilePausedIsIgnored ()
	{
		DrapItem tool = Tool ("thermometer", 2, -3);
		Checker<CheckNhietke> (tool, Box ("mouth", 0, 2), 1).PosFix = Make ("fix", 0.5f, 1.5f).transform;
		// With timeScale 0, putting the tip on the mouth without any input must start nothing,
		// even after four seconds.
		Time.timeScale = 0;
		tool.transform.position = new Vector3 (0, 1.4f, 0);
		Host.Run (4);
		At (0, 1.4f, tool.transform);
		Assert.Equal (0, tool.GetComponent<Animator> ().GetInteger ("state"));
		Assert.False (control.finish.activeSelf);
	}

	[Fact]
	public void SpoonSpawnsOnceGivesMedicineAtTheMouthAndReturns ()
	{
		DrapItem spoon = Tool ("spoon", 2, -3);
		GameObject medicine = Hidden ("medicine", spoon.gameObject), empty = Make ("empty", 2, -3, spoon.gameObject);
		CheckThuoc check = Checker<CheckThuoc> (spoon, Box ("mouth", 0, 2), 3);
		check.PosFix = Make ("fix", 0.5f, 1.5f).transform;
		check.thuoc = medicine;
		check.Thiaeff = empty;
		Thuoc thuoc = spoon.gameObject.AddComponent<Thuoc> ();
		thuoc.thiaeff = empty;
		thuoc.thuoc = medicine;
		thuoc.check = check;
		spoon.gameObject.SetActive (false);
		CreatThuoc bottle = Box ("bottle", -2, -3).AddComponent<CreatThuoc> ();
		bottle.ThuocDrap = spoon.gameObject;
		bottle.ThuocIMg = Hidden ("label");
		Click (-2, -3);
		Assert.True (spoon.gameObject.activeSelf && bottle.ThuocIMg.activeSelf);
		// The disabled collider keeps the bottle from bringing out the spoon a second time.
		Assert.False (bottle.collider2D.enabled);
		Drag (spoon, 0, 1.4f);
		Assert.True (medicine.activeSelf && !empty.activeSelf);
		Release ();
		At (0.5f, 1.5f, spoon.transform);
		Assert.Equal (15, spoon.transform.rotation.eulerAngles.z);
		Assert.True (Printed ("[sound] play drink on BGScreen"));
		Host.Run (3);
		// Destroyed objects compare equal to null, as Unity objects do, so this checks that the
		// medicine is gone at 3 seconds while the step is still alive.
		Assert.True (medicine == null && check != null);
		Host.Run (0.3f);
		// 0.3 seconds later the spoon has turned back from 15 degrees and gone home, and the step
		// has removed itself.
		Assert.Equal (0, spoon.transform.rotation.eulerAngles.z);
		At (2, -3, spoon.transform);
		Assert.True (check == null && empty.activeSelf);
		AssertHeart (3);
	}

	[Fact]
	public void MedicineOnEverySpotFadesThemAndGivesOneHeart ()
	{
		DrapItem tube = Tool ("tube", 2, -3);
		// The step sits on the tube itself with no target; the spots are found by the name
		// Vetbenh, and each hides a cream child.
		CheckThuocBaby check = Step<CheckThuocBaby> (tube.gameObject, null, 4);
		GameObject[] spots = { Box ("Vetbenh", -1, 2), Box ("Vetbenh", 1, 2) };
		foreach (GameObject spot in spots) {
			spot.AddComponent<SpriteRenderer> ();
			spot.AddComponent<vetbenhbaby> ().thuoc = Hidden ("cream", spot);
			spot.GetComponent<vetbenhbaby> ().thuoc.AddComponent<SpriteRenderer> ();
		}
		Drag (tube, -1, 2);
		Release ();
		At (2, -3, tube.transform);
		Assert.True (spots[0].GetComponent<vetbenhbaby> ().thuoc.activeSelf);
		// Help has moved to (1.4, 2.2), 0.4 right of and 0.2 above the spot still untreated.
		At (1.4f, 2.2f, check.Help.transform);
		Assert.False (control.finish.activeSelf);
		Drag (tube, 1, 2);
		Release ();
		AssertHeart (4);
		Host.Run (4);
		// Four seconds on, both spots are gone and only one heart exists for the two of them.
		Assert.True (spots[0] == null && spots[1] == null);
		Assert.Single (Object.FindObjectsOfType (typeof (Hearteff)));
	}

	[Fact]
	public void WipingASpotFadesItThenHeart ()
	{
		DrapItem cloth = Tool ("cloth", 2, -3);
		cloth.gameObject.AddComponent<SoundEffect> ().audio_launguoi = Clip ("rub");
		// No Release follows, so the cloth stays pressed on the spot the whole time.
		Chuavetbot wipe = Step<Chuavetbot> (cloth.gameObject, null, 2);
		wipe.eff = Hidden ("bubbles");
		GameObject spot = Box ("vetbot", 0, 2);
		spot.AddComponent<SpriteRenderer> ();
		Drag (cloth, 0, 2);
		Assert.True (wipe.eff.activeSelf && Printed ("[sound] play rub on cloth"));
		Host.Run (2.8f);
		Assert.True (spot != null);
		Host.Run (0.3f);
		Assert.True (spot == null);
		Assert.False (wipe.eff.activeSelf);
		At (2, -3, cloth.transform);
		AssertHeart (2);
	}

	[Fact]
	public void CleaningEverySpotGivesTheHeart ()
	{
		DrapItem sponge = Tool ("sponge", 2, -3);
		sponge.gameObject.AddComponent<SoundEffect> ();
		Cleanvetban clean = Step<Cleanvetban> (sponge.gameObject, null, 3);
		clean.nameTarget = "vetban";
		GameObject a = Box ("vetban", -1, 2), b = Box ("vetban", 1, 2);
		a.AddComponent<SpriteRenderer> ();
		b.AddComponent<SpriteRenderer> ();
		// Each spot needs about three seconds of contact; the pointer then moves on to the second
		// spot while still pressed.
		Drag (sponge, -1, 2);
		Host.Run (3.1f);
		Assert.True (a == null && b != null);
		Assert.False (control.finish.activeSelf);
		At (1.4f, 2.25f, clean.Help.transform);
		Point (1, 2);
		Host.Run (3.1f);
		Assert.True (b == null);
		At (2, -3, sponge.transform);
		AssertHeart (3);
	}

	[Fact]
	public void RubbingOintmentGrowsItThenFadesItToTheHeart ()
	{
		// The step sits on the ointment box itself, so pressing it starts the rub with no drag.
		DrapThuoc rub = Step<DrapThuoc> (Box ("ointment", 0, 0), null, 2);
		rub.ThuocImg = Make ("cream");
		SpriteRenderer cream = rub.ThuocImg.AddComponent<SpriteRenderer> ();
		rub.ThuocImg.transform.localScale = new Vector3 (0.3f, 0.3f, 1);
		Press (0, 0);
		Host.Run (2.1f);
		// After 2.1 seconds held, the cream has grown to full size and begun to fade.
		Assert.True (rub.ThuocImg.transform.localScale.x >= 1 && cream.color.a < 1);
		Host.Run (6.1f);
		Assert.True (rub == null && cream == null);
		AssertHeart (2);
	}

	[Fact]
	public void DressingTweensTheItemOntoTheTargetAndShowsIt ()
	{
		DrapItem hat = Tool ("hat", 2, -3);
		// Dropping the hat at y 1.6 makes its unit box overlap the head's.
		Dressup dress = Step<Dressup> (hat.gameObject, Box ("head", 0, 2), 5);
		SpriteRenderer worn = dress.Target.AddComponent<SpriteRenderer> ();
		worn.enabled = false;
		Drag (hat, 0, 1.6f);
		Release ();
		// Right after the drop the head stops taking hits, and the worn sprite stays hidden until
		// the tween ends within a second.
		Assert.False (dress.Target.collider2D.enabled || worn.enabled);
		Host.Run (1);
		Assert.True (worn.enabled);
		At (2, -3, hat.transform);
		AssertHeart (5);
	}

	[Fact]
	public void MilkSnapsWithTheDrinkSoundThenHeartAfterFiveSeconds ()
	{
		DrapItem bottle = Tool ("bottle", 2, -3);
		Checker<DrinkMilk> (bottle, Box ("mouth", 0, 2), 2).MilkFix = Make ("fix", 0.5f, 1.5f).transform;
		Drag (bottle, 0, 1.4f);
		Release ();
		At (0.5f, 1.5f, bottle.transform);
		Assert.True (Printed ("[sound] play drink on BGScreen"));
		Host.Run (5);
		Assert.True (Printed ("[sound] stop BGScreen"));
		At (2, -3, bottle.transform);
		AssertHeart (2);
	}

	[Fact]
	public void MusicPlayerPlaysSevenSecondsThenHeart ()
	{
		DrapItem player = Tool ("player", 2, -3);
		// The step sits on the player itself, and the drop places the player on the ear's centre.
		Maynghenhac music = Step<Maynghenhac> (player.gameObject, Box ("ear", 0, 2), 3);
		music.effNhac = Hidden ("notes");
		music.HelpItem5 = Make ("hint");
		Drag (player, 0, 1.6f);
		Release ();
		At (0, 2, player.transform);
		Assert.True (music.effNhac.activeSelf);
		Host.Run (7);
		Assert.False (music.effNhac.activeSelf);
		At (2, -3, player.transform);
		AssertHeart (3);
	}

	[Fact]
	public void DryerFadesTheWetSpotAwayThenHeart ()
	{
		DrapItem dryer = Tool ("dryer", 2, -3);
		// No target is given: the wet spot is known only by its name, mohoi, and the dryer is
		// expected to act on it through contact.
		Maysay dry = Checker<Maysay> (dryer, null, 4);
		GameObject wet = Box ("mohoi", 0, 2);
		SpriteRenderer render = wet.AddComponent<SpriteRenderer> ();
		Drag (dryer, 0, 1.4f);
		Host.Run (1);
		// One second of contact fades the spot below 0.9 alpha; by 2.1 seconds the spot and the
		// step are both destroyed.
		Assert.True (render.color.a < 0.9f && wet != null);
		Host.Run (1.1f);
		Assert.True (wet == null && dry == null);
		At (2, -3, dryer.transform);
		AssertHeart (4);
	}

	[Fact]
	public void InjectionSnapsAndGivesTheHeartAfterThreeAndAHalfSeconds ()
	{
		DrapItem syringe = Tool ("syringe", 2, -3);
		ongtiem shot = Checker<ongtiem> (syringe, Box ("arm", 0, 2), 5);
		Drag (syringe, 0, 1.4f);
		Release ();
		// Unlike the thermometer, the syringe itself snaps to the target's centre.
		At (0, 2, syringe.transform);
		Assert.Equal (1, syringe.GetComponent<Animator> ().GetInteger ("state"));
		Assert.False (shot.Target.collider2D.enabled);
		Host.Run (3.5f);
		At (2, -3, syringe.transform);
		AssertHeart (5);
	}

	[Fact]
	public void ShrinkingOntoTheTargetGivesHeartSix ()
	{
		DrapItem gum = Tool ("gum", 2, -3);
		// indexHeart is 0 here, yet the heart is expected in the sixth slot, so sigum picks its
		// slot itself; the later steps passed 0 work the same way.
		Step<sigum> (gum.gameObject, Box ("plate", 0, 2), 0);
		Drag (gum, 0, 1.6f);
		Release ();
		At (0, 2, gum.transform);
		Host.Run (1.5f);
		// At 1.5 seconds the gum is about half size, and by 3.1 seconds it is back to 1.
		Assert.InRange (gum.transform.localScale.x, 0.4f, 0.6f);
		Host.Run (1.6f);
		Assert.Equal (1, gum.transform.localScale.x);
		At (2, -3, gum.transform);
		AssertHeart (6);
	}

	[Fact]
	public void PerfumeAddsUpFourSecondsOnTheBodyForHeartFive ()
	{
		DrapItem perfume = Tool ("perfume", 2, -3);
		Sitnuochoa spray = Step<Sitnuochoa> (perfume.gameObject, null, 0);
		spray.particles = Hidden ("mist");
		spray.soundeff = Clip ("spray");
		Box ("body", 0, 2);
		// Contact time adds up across drags: 2 seconds, then a release that stops the mist without
		// finishing, then 2.1 more seconds pass the four needed.
		Drag (perfume, 0, 2);
		Assert.True (spray.particles.activeSelf && perfume.audio.loop && Printed ("[sound] play spray on perfume"));
		Host.Run (2);
		Release ();
		Assert.False (spray.particles.activeSelf || control.finish.activeSelf);
		Drag (perfume, 0, 2);
		Host.Run (2.1f);
		AssertHeart (5);
		Release ();
		// ShoweffGeo is checked in passing: pressing shows the foam and loops its sound, and
		// releasing stops both.
		ShoweffGeo geo = Box ("geo", -2, -3).AddComponent<ShoweffGeo> ();
		geo.gameObject.AddComponent<AudioSource> ();
		geo.particles = Hidden ("foam");
		geo.soundeff = Clip ("foam");
		Press (-2, -3);
		Assert.True (geo.particles.activeSelf && geo.audio.isPlaying && geo.audio.loop);
		Release ();
		Assert.False (geo.particles.activeSelf || geo.audio.isPlaying);
	}

	[Fact]
	public void FillingTheTargetInGivesHeartTwo ()
	{
		DrapItem brush = Tool ("brush", 2, -3);
		Toson fill = Checker<Toson> (brush, Box ("cheek", 0, 2), 0);
		SpriteRenderer cheek = fill.target.AddComponent<SpriteRenderer> ();
		// The cheek starts fully transparent; it is about half filled at 2.5 seconds and full by
		// 5.1, when the step removes itself.
		cheek.color = new Color (1, 1, 1, 0);
		Drag (brush, 0, 1.4f);
		Host.Run (2.5f);
		Assert.InRange (cheek.color.a, 0.4f, 0.6f);
		Host.Run (2.6f);
		Assert.True (cheek.color.a >= 1 && fill == null);
		At (2, -3, brush.transform);
		AssertHeart (2);
	}

	[Fact]
	public void BrushingOffHairGivesHeartTwo ()
	{
		DrapItem comb = Tool ("comb", 2, -3);
		Checker<VuotGeo> (comb, null, 0).soundeffFinish = Clip ("swish");
		GameObject hair = Box ("tocroi", 0, 2);
		hair.AddComponent<SpriteRenderer> ();
		Drag (comb, 0, 1.4f);
		Host.Run (2.1f);
		// The finish sound plays on the tip, the child that carries the step and its AudioSource.
		Assert.True (hair == null && Printed ("[sound] play swish on tip"));
		At (2, -3, comb.transform);
		AssertHeart (2);
	}

	[Fact]
	public void HeartFliesToItsSlotAndTheLevelFinishesWhenEveryActionIsDone ()
	{
		// Two actions are needed, so the first completion can be checked as not finishing the
		// level.
		control.numAction = 2;
		GameObject flash = camera.GetComponent<CameraEff> ().eff;
		Host.Frame ();
		GameObject copy = (GameObject)Object.Instantiate (heart);
		copy.SetActive (true);
		// SetTarget(2) aims the copy at slots[1], at (-2, 4).
		copy.GetComponent<Hearteff> ().SetTarget (2);
		copy.GetComponent<Hearteff> ().Run ();
		control.SetFinishAction (1);
		// Reporting the same action twice still counts once, so the level does not finish.
		control.SetFinishAction (1);
		Assert.False (control.finish.activeSelf);
		// Up to 1.9 seconds the heart is still flying, with its glow and no flash; by 2.1 it has
		// landed, dropped the glow, left sparkles at the slot, flashed the camera and played the
		// star sound.
		Host.Run (1.9f);
		Assert.False (flash.activeSelf);
		Assert.NotNull (GameObject.Find ("glow"));
		Host.Run (0.2f);
		At (-2, 4, copy.transform);
		At (-2, 4, GameObject.Find ("sparkles(Clone)").transform);
		Assert.Null (GameObject.Find ("glow"));
		Assert.True (flash.activeSelf && Printed ("[sound] play star on BGScreen"));
		Host.Run (1.1f);
		Assert.False (flash.activeSelf);
		control.SetFinishAction (2);
		Assert.True (control.finish.activeSelf && Printed ("[sound] play finish on BGScreen"));
	}

	[Fact]
	public void FoundItemFliesToItsSlotAndIsReported ()
	{
		ItemFind slot = Make ("slot", 2, 4).AddComponent<ItemFind> ();
		slot.gameObject.AddComponent<SpriteRenderer> ();
		slot.sprite_disactive = Picture ();
		slot.indexItem = 1;
		slot.control = control;
		FindItem item = Box ("duck", -1, -2).AddComponent<FindItem> ();
		item.gameObject.AddComponent<SpriteRenderer> ();
		item.item = slot;
		item.cameff = camera.GetComponent<CameraEff> ();
		item.eff = Hidden ("trail");
		Click (-1, -2);
		Host.Run (1);
		// One second into the flight the item has grown to between 1.25 and 1.3 times its size.
		Assert.InRange (item.transform.localScale.x, 1.25f, 1.3f);
		Host.Run (1.6f);
		// By 2.6 seconds the item is destroyed, the one-action level is finished and the camera
		// flash is on.
		Assert.True (item == null && control.finish.activeSelf && item.cameff.eff.activeSelf);
		Assert.Same (slot.sprite_disactive, slot.GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void DressUpCyclesPicturesSavesTheChoiceAndOpensTheEndMenus ()
	{
		Make ("ads").AddComponent<MyAdsManager> ();
		// AdsApp waits half a second for the promo server's files, so the banner has been shown
		// before the first click.
		AdsApp ();
		FullScreen full = camera.gameObject.AddComponent<FullScreen> ();
		full.EnableBanner = true;
		ItemManager shirt = Make ("shirt").AddComponent<ItemManager> ();
		SpriteRenderer render = shirt.gameObject.AddComponent<SpriteRenderer> ();
		// The null middle picture hides the item instead of showing a sprite.
		shirt.imgs = new[] { Picture (), null, Picture () };
		dress button = Box ("next", 0, -3).AddComponent<dress> ();
		button.item = shirt;
		button.isEnd = true;
		button.menu1 = Hidden ("menu1");
		button.menu2 = Hidden ("menu2");
		Click (0, -3);
		Assert.Same (shirt.imgs[0], render.sprite);
		Assert.True (button.menu1.activeSelf && button.menu2.activeSelf && !full.EnableBanner);
		Assert.True (Host.log.LastIndexOf ("[ad] banner hidden") > Host.log.IndexOf ("[ad] banner shown"));
		Click (0, -3);
		Assert.False (shirt.gameObject.activeSelf);
		Click (0, -3);
		Assert.Same (shirt.imgs[2], render.sprite);
		// The choice is saved under the item's object name, shirt.
		Assert.Equal (2, PlayerPrefs.GetInt ("shirt"));
		// A new item with the same name reads the saved index 2 when it starts.
		ItemManager again = Make ("shirt").AddComponent<ItemManager> ();
		again.imgs = shirt.imgs;
		again.gameObject.AddComponent<SpriteRenderer> ();
		Host.Frame ();
		Assert.Same (shirt.imgs[2], again.GetComponent<SpriteRenderer> ().sprite);
		// A fourth click wraps back to the first picture and saves 0.
		Click (0, -3);
		Assert.Same (shirt.imgs[0], render.sprite);
		Assert.Equal (0, PlayerPrefs.GetInt ("shirt"));
	}

	[Fact]
	public void SortingLayerAndTweenManagerMoveAndDestroyAsAsked ()
	{
		GameObject spark = Make ("spark");
		spark.AddComponent<SpriteRenderer> ();
		SortingLayer layer = spark.AddComponent<SortingLayer> ();
		layer.IsSortLayer = layer.IsDestroy = true;
		layer.layer = 5;
		layer.timeLife = 1;
		TweenManager a = Make ("a", 1, 1).AddComponent<TweenManager> (), b = Make ("b", 2, 2).AddComponent<TweenManager> ();
		a.posNew = b.posNew = new Vector3 (0, 3, 0);
		Host.Frame ();
		Assert.Equal (5, spark.GetComponent<SpriteRenderer> ().sortingOrder);
		// true destroys a when it arrives; false leaves b at the new position so it can be sent
		// back.
		a.MoveToNewPosition (true);
		b.MoveToNewPosition (false);
		Host.Run (1.1f);
		Assert.True (a == null && spark == null);
		At (0, 3, b.transform);
		b.MoveToPositionDefault (false);
		Host.Run (1.1f);
		At (2, 2, b.transform);
	}

	[Fact]
	public void SoundEffectLoopsDrinkingAndWaitsForSilenceBeforeStarAndWipe ()
	{
		SoundEffect sounds = GameObject.Find ("BGScreen").GetComponent<SoundEffect> ();
		Host.Frame ();
		Assert.True (Printed ("[sound] play start on BGScreen"));
		// Right after start the star is not played; 1.1 seconds later it is.
		sounds.PlayAudioStar ();
		Assert.False (Printed ("[sound] play star on BGScreen"));
		Host.Run (1.1f);
		sounds.PlayAudioStar ();
		Assert.True (Printed ("[sound] play star on BGScreen"));
		// Drinking loops, and while it plays neither the wipe nor the done sound starts.
		sounds.PlayAudioDrink ();
		Assert.True (sounds.audio.loop);
		Host.Run (2);
		sounds.PlayAudioLaunguoi ();
		sounds.PlayAudioFinishAction ();
		Assert.False (Printed ("[sound] play wipe on BGScreen") || Printed ("[sound] play done on BGScreen"));
		sounds.StopAudioEffect ();
		// After StopAudioEffect the done sound plays, from the only clip in audio_DoneAction.
		sounds.PlayAudioFinishAction ();
		Assert.True (Printed ("[sound] play done on BGScreen"));
	}
}
