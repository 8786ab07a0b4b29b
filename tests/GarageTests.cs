/*
 * Tests the garage scene end to end. Each test starts the host with stored prefs given as
 * key=value text and drives it with the same commands the console accepts. It then checks label
 * text, prefs, recorded events and object state. Short waits between steps let the scene's scripts
 * run a frame or a refresh before anything is read. Prices appear in labels with "00" appended to
 * the cost, so a cost of 50 shows as "5000".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

public class GarageTests {

	[Fact]
	public void CoinBalanceAndScoreShowTheStoredValues() {
		// A stored balance of 12 is shown as " 1200", with a leading space and the two appended
		// zeros.
		Start("coinsFound=12", "Score=7");
		Do("wait 0.1");
		Assert.Equal(" 1200", Label("Coins"));
		Assert.Equal("Score: 7", Label("Score"));
	}

	/// <summary>
	/// The Show message of the vehicle's group, its buy button, its unlock flag and its Cost.
	/// </summary>
	public static readonly TheoryData<string, string, string, int> BuyButtons = new TheoryData<string, string, string, int> {
		{ "ShowOldTruck", "BuyOldTruck", "OldTruckUnlocked", 50 },
		{ "ShowBus", "BuyVeBus", "VeBusUnlocked", 100 },
		{ "ShowTruck", "BuyPickup", "PickupUnlocked", 75 },
		{ "ShowCoupe", "BuyCoupe", "SportCoupeUnlocked", 150 },
		{ "ShowBigFoot", "BuyBigFoot", "BigFootUnlocked", 200 },
		{ "ShowMoto", "BuyMoto", "MotoUnlocked", 120 },
		{ "ShowBike", "BuyBike", "BikeUnlocked", 30 },
	};

	[Theory]
	[MemberData(nameof(BuyButtons))]
	public void BuyingAVehicleTakesItsCostAndStoresTheUnlock(string show, string button, string flag, int cost) {
		// The balance is the cost plus 7, so a successful buy must leave exactly 7; for OldTruck,
		// 57 − 50 = 7.
		Start("coinsFound=" + (cost + 7));
		Do("wait 0.04", "send Garage " + show, "wait 0.1");
		Assert.Equal(cost + "00  Coins", Label(button));
		Do("click " + button);
		Assert.Equal("OWNED", Label(button));
		Assert.Equal(7, Pref("coinsFound"));
		Assert.Equal(1, Pref(flag));
		// Buying reloads Main_Menu. After one more wait, the rebuilt garage keeps the owned button
		// hidden.
		Assert.True(Recorded("load Main_Menu"));
		Do("wait 0.04");
		Assert.False(Find(button).activeInHierarchy);
	}

	[Theory]
	[MemberData(nameof(BuyButtons))]
	public void AVehicleCostingMoreThanTheBalanceStaysLocked(string show, string button, string flag, int cost) {
		Start("coinsFound=" + (cost - 1));
		Do("wait 0.04", "send Garage " + show, "wait 0.1", "click " + button);
		Assert.Equal("You Need More Coins!", Label(button));
		Assert.Equal(cost - 1, Pref("coinsFound"));
		// The flag reads -1, the same value these tests expect for LevelReached when it was never
		// stored.
		Assert.Equal(-1, Pref(flag));
		Assert.False(Recorded("load Main_Menu"));
	}

	[Fact]
	public void AnOwnedVeBusReportsItsAchievement() {
		Start("VeBusUnlocked=1");
		Do("wait 0.04", "send Garage ShowBus", "wait 0.1");
		Assert.Equal(100.0, Social.progress["ACHIEVEMENT_ID_PLACEHOLDER"]);
	}

	[Fact]
	public void AShowMessageChoosesTheVehicleAndShowsItsGroupAlone() {
		Start();
		// The choice sent to _Important is kept in the static VehicleChoose.v2D, while Garage
		// shows the matching group. A later Show must hide every other group.
		Do("wait 0.04", "send _Important ShowMoto", "send Garage ShowMoto");
		Assert.Equal("ShowMoto", VehicleChoose.v2D);
		Assert.True(Find("MotoCluster").activeSelf);
		Do("send _Important ShowVeBus", "send Garage ShowBus");
		Assert.Equal("ShowVeBus", VehicleChoose.v2D);
		Assert.True(Find("VeBusCluster").activeSelf);
		foreach (string group in new[] { "OldTruck", "Pickup", "Coupe", "BigFoot", "Moto", "Bike" }) {
			Assert.False(Find(group + "Cluster").activeSelf);
		}
	}

	[Fact]
	public void AnEngineUpgradeTakesItsCostAndRaisesTheChosenVehiclesTorque() {
		// With MotoTorgue at 1, the price is 50, shown as "5000 Coins  1 of 10", and torque is 85
		// + 1 = 86. The click takes 50 from 1000 and stores level 2, but torque reaches 87 only
		// after the wait lets a refresh run.
		Start("coinsFound=1000", "MotoTorgue=1");
		Do("send _Important ShowMoto", "wait 0.1");
		Assert.Equal("5000 Coins  1 of 10", Label("EngineUpgrade"));
		Assert.Equal(86, Find("MotorCycle").GetComponent<Vehicle2D>().torque);
		Do("click EngineUpgrade");
		Assert.Equal("Leveled Up!", Label("EngineUpgrade"));
		Assert.Equal(950, Pref("coinsFound"));
		Assert.Equal(2, Pref("MotoTorgue"));
		Do("wait 1");
		Assert.Equal(87, Find("MotorCycle").GetComponent<Vehicle2D>().torque);
	}

	static Vehicle2D Moto() { return GameObject.Find("MotorCycle").GetComponent<Vehicle2D>(); }

	static Wheel2D Wheel() { return GameObject.Find("MotorCycle").GetComponentsInChildren<Wheel2D>()[1]; }

	/// <summary>
	/// Each row gives the button, its pref key, the cap, the text at the cap, the MotorCycle base
	/// from bases, the change per level and a reader for the current value. Weight falls with each
	/// level, and grip's maxed text has no space before "!".
	/// </summary>
	public static IEnumerable<object[]> Upgrades() {
		yield return new object[] { "EngineUpgrade", "MotoTorgue", 10, "Maxed Out !", 85f, 1f, (Func<float>)(() => Moto().torque) };
		yield return new object[] { "TopSpeedUpgrade", "MotoMaxSpeed", 10, "Maxed Out !", 50f, 1f, (Func<float>)(() => Moto().maxSpeed) };
		yield return new object[] { "TiltUpgrade", "MotoTilt", 10, "Maxed Out !", 60f, 2f, (Func<float>)(() => Moto().tiltPower) };
		yield return new object[] { "WeightUpgrade", "MotoWeightReduction", 10, "Maxed Out !", 20f, -1f, (Func<float>)(() => Moto().mass) };
		yield return new object[] { "GripUpgrade", "MotoWheelGrip", 10, "Maxed Out!", 0.4f, 0.5f, (Func<float>)(() => Wheel().tenacity) };
		yield return new object[] { "WheelSizeUpgrade", "MotoWheelSize", 10, "Maxed Out !", 1f, 0.02f, (Func<float>)(() => Wheel().size) };
		yield return new object[] { "RideHeightUpgrade", "MotoSuspension", 10, "Maxed Out !", 0.205f, 0.1f, (Func<float>)(() => Wheel().suspension.Limit) };
		yield return new object[] { "DampeningUpgrade", "MotoDampening", 10, "Maxed Out !", 1f, 5f, (Func<float>)(() => Wheel().suspension.Damper) };
	}

	/// <summary>
	/// Price and level from the stored count, a level bought with the exact price and a second one before the
	/// refresh at the next price, applied at the next refresh; then the message once the coins are gone.
	/// </summary>
	[Theory]
	[MemberData(nameof(Upgrades))]
	public void EachUpgradeSellsOneLevelAndAppliesItOnRefresh(string button, string key, int cap, string maxed, float start, float step, Func<float> value) {
		// Worked for Tilt: at level 3 the price is 150 and the value is 60 + 3 × 2 = 66. The first
		// buy leaves 350 − 150 = 200. The second click, before any refresh, pays the level 4 price
		// of 200. After the wait the value is 70 and the label shows the level 5 price of 250.
		Start("coinsFound=350", key + "=3");
		Do("send _Important ShowMoto", "wait 0.1");
		Assert.Equal("15000 Coins  3 of 10", Label(button));
		Assert.Equal(start + 3 * step, value(), 4);
		Do("click " + button);
		Assert.Equal("Leveled Up!", Label(button));
		Assert.Equal(200, Pref("coinsFound"));
		Assert.Equal(4, Pref(key));
		Do("click " + button);
		Assert.Equal(0, Pref("coinsFound"));
		Assert.Equal(5, Pref(key));
		Do("wait 1");
		Assert.Equal(start + 5 * step, value(), 4);
		Assert.Equal("25000 Coins  5 of 10", Label(button));
		Do("click " + button);
		Assert.Equal("You Need More Coins!", Label(button));
		Assert.Equal(5, Pref(key));
	}

	[Fact]
	public void UpgradesBoughtOneAfterAnotherEachTakeTheirCost() {
		Start("coinsFound=1200");
		// All eight keys start at level 3, so each buy costs 150 and the eight buys use exactly 8
		// × 150 = 1200.
		foreach (object[] upgrade in Upgrades()) PlayerPrefs.SetInt((string)upgrade[1], 3);
		Do("send _Important ShowMoto", "wait 0.1");
		foreach (object[] upgrade in Upgrades()) Do("click " + upgrade[0]);
		Assert.Equal(0, Pref("coinsFound"));
	}

	[Theory]
	[MemberData(nameof(Upgrades))]
	public void AnUpgradeAtItsCapIsMaxedOutAndSellsNoMore(string button, string key, int cap, string maxed, float start, float step, Func<float> value) {
		// The label turns to the maxed text only after the key is raised to the cap and a refresh
		// runs. A click after that changes neither coins nor level.
		Start("coinsFound=100000", key + "=" + (cap - 1));
		Do("send _Important ShowMoto", "wait 0.1");
		Assert.NotEqual(maxed, Label(button));
		PlayerPrefs.SetInt(key, cap);
		Do("wait 1");
		Assert.Equal(maxed, Label(button));
		Do("click " + button);
		Assert.Equal(100000, Pref("coinsFound"));
		Assert.Equal(cap, Pref(key));
		// Choosing the bike refreshes the same button from the bike's own key, which was never
		// set, so it shows level 0 at price 0: "000 Coins  0 of 10".
		Do("send _Important ShowBike", "wait 1");
		Assert.Equal("000 Coins  0 of 10", Label(button));
	}

	[Fact]
	public void TheNextLevelIsBoughtWithCoinsAndAReachedLevelLoads() {
		// Level2 costs (2 − 1) × 25 = 25, so 40 coins leave 15 and LevelReached goes from 1 to 2.
		// A second click on the now reached level loads it.
		Start("coinsFound=40", "LevelReached=1");
		Do("wait 0.1", "click Level2");
		Assert.Equal("Purchased!!", Label("Level2"));
		Assert.Equal(15, Pref("coinsFound"));
		Assert.Equal(2, Pref("LevelReached"));
		Do("click Level2", "wait 0.04");
		Assert.Equal(1, Pref("HasPlayedLevelTwo"));
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsAreBoughtOnlyInOrderAndWithEnoughCoins() {
		// Without LevelReached at 1, the button only shows its price and stores nothing. With it
		// but only 10 coins against a cost of 25, the button reports it cannot unlock.
		Start("coinsFound=1000");
		Do("wait 0.1", "click Level2");
		Assert.Equal("2500 Coins", Label("Level2"));
		Assert.Equal(-1, Pref("LevelReached"));
		Start("coinsFound=10", "LevelReached=1");
		Do("wait 0.1", "click Level2");
		Assert.Equal("Cant Unlock yet!", Label("Level2"));
		Assert.Equal(1, Pref("LevelReached"));
	}

	[Fact]
	public void LevelsPastTwoNeedTheFullGamePurchase() {
		// Past level 2, coins alone are not enough, and the load command refuses Level3 too
		// because 3 exceeds the stored LevelReached of 2. FullGameUnlocked lifts the block.
		Start("coinsFound=1000", "LevelReached=2");
		Do("wait 0.1", "click Level3");
		Assert.Equal("Purchase Full", Label("Level3"));
		Assert.Equal(2, Pref("LevelReached"));
		Do("load Level3");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Start("coinsFound=1000", "LevelReached=2", "FullGameUnlocked=1");
		Do("wait 0.1", "click Level3");
		Assert.Equal("Purchased!!", Label("Level3"));
		Assert.Equal(3, Pref("LevelReached"));
	}

	[Theory]
	[InlineData(200, false, false, false)]
	[InlineData(300, true, false, false)]
	[InlineData(400, false, true, false)]
	[InlineData(700, false, true, false)]
	[InlineData(900, false, false, true)]
	public void MedalsFollowTheBestDistanceBands(int best, bool bronze, bool silver, bool gold) {
		// Level1's best is read from "1Distance". The rows put 300 in bronze, 400 and 700 in
		// silver and 900 in gold, while 200 earns no medal.
		Start("1Distance=" + best);
		Do("wait 0.1");
		Assert.Equal(bronze, Find("Level1Bronze").activeSelf);
		Assert.Equal(silver, Find("Level1Silver").activeSelf);
		Assert.Equal(gold, Find("Level1Gold").activeSelf);
	}

	[Fact]
	public void BestLabelsShowTheSavedModeDistances() {
		Start("HaulDistance=123", "WheelieDistance=45", "BajaDistance=6");
		Do("wait 0.1");
		Assert.Equal("Best: 123", Label("BestHaul"));
		Assert.Equal("Best: 45", Label("BestWheelie"));
		Assert.Equal("Best: 6", Label("BestBaja"));
	}

	[Fact]
	public void TheMusicButtonStopsAndStartsTheMusicAndRemembersIt() {
		Start();
		// The mute choice is stored in MusicMuted, so reloading the garage keeps the music stopped
		// until the next tap.
		Do("wait 0.04", "tap 1240 10", "wait 0.04");
		Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Pref("MusicMuted"));
		Do("load Main_Menu", "wait 0.04");
		Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
		Do("tap 1240 10", "wait 0.04");
		Assert.True(Find("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, Pref("MusicMuted"));
	}

	[Fact]
	public void TheSignInToggleShowsAndStoresItsState() {
		Start();
		Do("wait 0.04", "click SignIn");
		Assert.Equal("OFF", Label("SignIn"));
		Assert.Equal(Color.red, Find("SignIn").GetComponent<UILabel>().color);
		Assert.Equal(1, Pref("SignInOk"));
		Do("load Main_Menu", "wait 0.04");
		Assert.Equal("OFF", Label("SignIn"));
		Do("click SignIn");
		Assert.Equal("ON", Label("SignIn"));
		Assert.Equal(Color.green, Find("SignIn").GetComponent<UILabel>().color);
		Assert.Equal(0, Pref("SignInOk"));
	}

	[Fact]
	public void TheGarageReportsItsAchievementsOnStart() {
		Start();
		Do("wait 0.04");
		foreach (string id in new[] { "ACHIEVEMENT_ID_GARAGE", "ACHIEVEMENT_ID_WELCOME", "ACHIEVEMENT_ID_START" }) {
			Assert.Equal(100.0, Social.progress[id]);
		}
	}

	[Fact]
	public void MenuHelpersTurnTheCameraOpenTheSiteAndClearTheTip() {
		Start();
		Do("wait 0.04", "click Back", "click Website");
		// Back points the camera at Menu and Website records its url. The tip label is set at
		// first and clears within five seconds.
		Assert.Same(Find("Menu").transform, Find("Main Camera").GetComponent<SmoothLookAt>().target);
		Assert.True(Recorded("url http://localhost/"));
		Assert.NotEqual("", Label("Tip"));
		Do("wait 5");
		Assert.Equal("", Label("Tip"));
	}
}
