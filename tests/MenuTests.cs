/*
 * Drives the menu (scene 0) and track selection (scene 1) through GameTest's Load and Tap,
 * checking stored preferences, which screens are active, the loaded scene index and what the game
 * logged. Each test starts from cleared preferences, and most call Installed first so loads skip
 * first-run setup.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstRunSetsUpWithoutInterstitialAndCountsMenuStarts()
	{
		// With no Installed call the preferences are empty, so this load takes the first-run path.
		Load(0);
		Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
		Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads", true));
		Assert.False(Game.IsFirstTime);
		Assert.DoesNotContain("interstitial shown", Logged());

		// The first-run load is not counted in rating_dialog; the second start stores 1 and the
		// third 2.
		Load(0);
		Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
		Assert.Contains("[Heyzap] interstitial shown", Logged());
		Load(0);
		Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
	}

	[Fact]
	public void SeventhMenuStartAsksForRatingAndBlocksMenu()
	{
		Installed();
		// Six starts are already recorded, so this load is the seventh, which brings up the rating
		// dialog.
		PlayerPrefs.SetInt("rating_dialog", 6);
		Load(0);
		Assert.True(Obj("RateUs").activeSelf);
		// While the rating dialog is up, the race button must not open mode selection.
		Tap("MainMenu", "RaceBtnUp");
		Assert.False(Obj("ModeSelect").activeSelf);

		Tap("MainMenu", "RateUsBtn");
		Assert.False(Obj("RateUs").activeSelf);
		Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Logged());

		Tap("MainMenu", "SendEmail");
		Assert.Contains("OpenURL: mailto:feedback@studio.example?subject=Feeback&body=", Logged());
	}

	[Fact]
	public void MenuOpensAndClosesScreensAndSelectsMode()
	{
		Installed();
		Load(0);
		Tap("MainMenu", "RaceBtnUp");
		Assert.True(Obj("ModeSelect").activeSelf);
		Tap("MainMenu", "HideModeScreen");
		Assert.False(Obj("ModeSelect").activeSelf);
		Tap("MainMenu", "HelpBtnUp");
		Assert.True(Obj("HelpScreen").activeSelf);
		Tap("MainMenu", "HideHelpScreen");
		Assert.False(Obj("HelpScreen").activeSelf);

		// Choosing a mode stores it and moves on to scene 1, the track selection.
		Tap("MainMenu", "SelectMode", 2);
		Assert.Equal(2, Game.selectedMode);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		Installed();
		Load(0);
		// Holding Escape for one frame step opens the exit dialog, and the help button is then
		// ignored.
		Engine.HoldKey(KeyCode.Escape);
		Engine.Step(Scenes.Frame);
		Assert.True(Obj("ExitDialog").activeSelf);
		Tap("MainMenu", "HelpBtnUp");
		Assert.False(Obj("HelpScreen").activeSelf);

		Tap("MainMenu", "NoButtonUp");
		Assert.False(Obj("ExitDialog").activeSelf);
		// QuitRequested is reset by the GameTest constructor, so only the Yes tap can set it here.
		Assert.False(Engine.QuitRequested);
		Tap("MainMenu", "YesButtonUp");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void RemovingAdsOnAndroidNeedsAPaidPurchase()
	{
		Installed();
		Load(0);
		// Without a paid answer from the store the purchase fails and the flag stays false.
		Tap("MainMenu", "RemoveAdsUp");
		Assert.Contains("purchaseFailedEvent", Logged());
		Assert.False(PlayerPrefsX.GetBool("sms_unlock_remove_ads"));

		// The store's answer for a paid purchase.
		var paid = (System.Action<GooglePurchase>)typeof(GoogleIABManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		// The success event's delegate is read from its non-public static field and invoked with
		// the removal product's id.
		paid(new GooglePurchase { productId = "sms_unlock_remove_ads" });
		Assert.True(PlayerPrefsX.GetBool("sms_unlock_remove_ads"));
		Assert.Contains("[AdMob] banner hidden", Logged());

		// After the purchase, neither the menu nor the track selection shows an interstitial.
		Load(0);
		Load(1);
		string log = Logged();
		Assert.DoesNotContain("[Heyzap] interstitial shown", log);
		Assert.DoesNotContain("[AdMob] interstitial shown", log);

		// The next start, with the ads removed before it: the alert scene shows no alert.
		AdsHandler.Instance.FirstTimeFlag = false;
		// Resetting FirstTimeFlag and obj makes this scene-1 load behave like the first of a new
		// run.
		AdsHandler.Instance.obj = null;
		Load(1);
		log = Logged();
		Assert.DoesNotContain("showAlert", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void StoreKitEventsRemoveAdsAndEndRestore()
	{
		Installed();
		Load(0);
		// The purchase event arrives through SendMessage with the product id as its argument.
		GameObject.Find("StoreKitManager").SendMessage("productsPurchaseSuccessEvent", "sms_unlock_remove_ads");
		Assert.True(PlayerPrefsX.GetBool("sms_unlock_remove_ads"));
		Assert.Contains("[AdMob] banner hidden", Logged());

		Game.restoreButtonClicked = true;
		GameObject.Find("StoreKitManager").SendMessage("productsRestoredEvent", "sms_unlock_remove_ads");
		Assert.False(Game.restoreButtonClicked);
	}

	[Fact]
	public void MusicSurvivesSceneLoadsAndReloadedCopyGoes()
	{
		Installed();
		Load(0);
		var music = BgSoundController.Instance;
		Load(1);
		Assert.True(music.gameObject.activeInHierarchy);
		Load(0);
		Assert.Same(music, BgSoundController.Instance);
		// FindObjectsOfTypeAll also finds inactive objects, so this proves the copy brought in by
		// reloading scene 0 is gone, not just disabled.
		Assert.Single(Resources.FindObjectsOfTypeAll<BgSoundController>());
		Assert.True(music.audio.isPlaying);
	}

	[Fact]
	public void LockedTracksShowLockAndDoNothing()
	{
		// With trackcounter 2, tracks 1 and 2 are open; the loop records a track once per child
		// sprite, so {3, 4, 5} means tracks 1 and 2 have no children and 3 to 5 have exactly one
		// lock each.
		Installed(trackcounter: 2);
		Load(1);
		var locks = new List<int>();
		for (int i = 1; i <= 5; i++)
			foreach (Transform child in Obj("Track" + i).transform)
			{
				var sprite = child.GetComponent<tk2dSprite>();
				Assert.Equal("level_lock", sprite.Collection.spriteNames[sprite.spriteId]);
				locks.Add(i);
			}
		Assert.Equal(new[] { 3, 4, 5 }, locks);

		// Track 3 is locked, so the scene stays at 1; track 2 sets the level and loads the race
		// scene.
		Tap("Selection", "SelectTrack", 3);
		Assert.Equal(1, Application.loadedLevel);
		Tap("Selection", "SelectTrack", 2);
		Assert.Equal(2, Game.currentLevel);
		Assert.Equal(2, Application.loadedLevel);

		Load(1);
		Tap("Selection", "BackButton");
		Assert.Equal(0, Application.loadedLevel);
	}
}
