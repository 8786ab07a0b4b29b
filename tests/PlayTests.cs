/*
 * Tests the level scenes. Each test builds a level, optionally with stored prefs, and drives the
 * vehicle with axis, key, move, ground and contact commands. It then checks the vehicle, prefs,
 * audio sources, GUI records and recorded events. Timed rules are checked from both sides, with
 * one wait just short of the limit and one just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class PlayTests {

	static Vehicle2D Vehicle() { return Find("Vehicles").GetComponent<Vehicle2D>(); }

	[Fact]
	public void HoldingTheThrottleDrivesTheVehicle() {
		Level("Level1");
		Do("axis Vertical 1", "wait 1");
		// 47 is the OldTruck torque from bases, the row every level vehicle is built from. The
		// vehicle starts at x = 2, so being past 2 shows it drove.
		Assert.Equal(47, Vehicle().currentTorgue);
		Assert.True(Vehicle().speed > 0);
		Assert.True(Find("Vehicles").transform.position.x > 2);
	}

	[Fact]
	public void FullReverseWhileMovingOrSpaceBrakes() {
		Level("Level1");
		// Half reverse while moving leaves the wheels unheld and the vehicle still moving. Full
		// reverse stops it, and so does holding space until the key is released.
		Do("axis Vertical 1", "wait 1", "axis Vertical -0.5", "wait 0.04");
		Assert.False(Vehicle().wheelsHeld);
		Assert.True(Vehicle().speed > 0);
		Do("axis Vertical -1", "wait 0.04");
		Assert.Equal(0, Vehicle().speed);
		Level("Level1");
		Do("axis Vertical 1", "wait 1", "key space", "wait 1");
		Assert.Equal(0, Vehicle().speed);
		Do("release space", "wait 0.04");
		Assert.True(Vehicle().speed > 0);
	}

	[Fact]
	public void DistanceIsShownEachSecondAndOnlyABetterOneIsSaved() {
		Level("Level1");
		// A run of 40 is saved as Level1's best. A later 12 is shown but leaves the saved 40 in
		// place.
		Do("move Vehicles 40 0 0", "wait 1.1");
		Assert.Equal("Distance: 40", Label("Distance"));
		Assert.Equal(40, Pref("1Distance"));
		Do("move Vehicles 12 0 0", "wait 1");
		Assert.Equal("Distance: 12", Label("Distance"));
		Assert.Equal(40, Pref("1Distance"));
	}

	[Theory]
	[InlineData("Level2", "2Distance", false)]
	[InlineData("Haul", "HaulDistance", true)]
	[InlineData("Wheelie", "WheelieDistance", true)]
	[InlineData("Baja", "BajaDistance", false)]
	public void TheBestIsSavedPerLevelAndPerMode(string scene, string key, bool levelKeyToo) {
		// The modes parse to level number 0, so Haul and Wheelie also write "0Distance", while
		// Baja and Level2 leave it unwritten at -1.
		Level(scene);
		Do("move Vehicles 40 0 0", "wait 1.1");
		Assert.Equal(40, Pref(key));
		Assert.Equal(levelKeyToo ? 40 : -1, Pref("0Distance"));
	}

	[Fact]
	public void ARunBeatingOnlyTheLevelBestKeepsTheLongerModeBest() {
		// A run of 40 beats the stored level best of 10 but not the Haul best of 500, so only
		// "0Distance" changes.
		Level("Haul", "HaulDistance=500", "0Distance=10");
		Do("move Vehicles 40 0 0", "wait 1.1");
		Assert.Equal(500, Pref("HaulDistance"));
		Assert.Equal(40, Pref("0Distance"));
	}

	[Theory]
	[InlineData("Haul", 500, false)]
	[InlineData("Haul", 700, true)]
	[InlineData("Wheelie", 250, false)]
	[InlineData("Wheelie", 400, true)]
	public void ModeAchievementsAreReportedAboveTheirThresholds(string mode, int best, bool reported) {
		// The rows bracket each threshold: Haul is reported at 700 but not at 500, and Wheelie at
		// 400 but not at 250.
		Level(mode, mode + "Distance=" + best);
		Do("wait 0.04");
		Assert.Equal(reported, Social.progress.ContainsKey("ACHIEVEMENT_ID_" + mode.ToUpper()));
	}

	[Fact]
	public void ASecondInTheDeathTriggerEndsTheRun() {
		Level("Level1");
		// Leaving after half a second resets the count. A fresh entry ends the run only after a
		// full second, which is checked at 0.9 and 1.1 seconds.
		Do("wait 0.04", "enter DeathZone Vehicles", "wait 0.5", "exit DeathZone Vehicles", "wait 1");
		Assert.False(Recorded("load Main_Menu"));
		Do("enter DeathZone Vehicles", "wait 0.9");
		Assert.False(Recorded("load Main_Menu"));
		Do("wait 0.2");
		Assert.True(Recorded("load Main_Menu"));
		Do("wait 0.04");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CargoBeyondItsLimitOrOutOfTheBedEndsTheRun() {
		Level("Level1");
		// Cargo at x 10.9 keeps the run going, while at 11.1 it ends the run. In the second run,
		// cargo touching Ground ends the run after about four seconds.
		Do("move Cargo 10.9 0.5 0", "wait 1.1");
		Assert.False(Recorded("load Main_Menu"));
		Do("move Cargo 11.1 0.5 0", "wait 1");
		Assert.True(Recorded("load Main_Menu"));
		Level("Level1");
		Do("wait 0.04", "enter Cargo Ground", "wait 3.9");
		Assert.False(Recorded("load Main_Menu"));
		Do("wait 0.2");
		Assert.True(Recorded("load Main_Menu"));
	}

	[Fact]
	public void TwoSecondsOfTheOldTrucksContactWithTheBoxEndTheRun() {
		Level("Level1");
		// After contacts with Ground and then Vehicles, the run ends two seconds later, which is
		// checked at 1.9 and 2.1 seconds.
		Do("wait 0.04", "hit Cargo Ground", "hit Cargo Vehicles", "wait 1.9");
		Assert.False(Recorded("load Main_Menu"));
		Do("wait 0.2");
		Assert.True(Recorded("load Main_Menu"));
	}

	[Fact]
	public void TheMineArmsTheBombWhichDestroysTheVehicle() {
		Level("Level1");
		// The mine ignores its own cube. The vehicle's entry arms the bomb and deactivates the
		// mine, and the vehicle is gone about ten seconds later.
		Do("wait 0.04", "enter Mine MineCube");
		Assert.False(Find("Bomb").activeSelf);
		Do("enter Mine Vehicles");
		Assert.True(Find("Bomb").activeSelf);
		Assert.False(Find("Mine").activeSelf);
		Do("wait 9.9");
		Assert.NotNull(GameObject.Find("Vehicles"));
		Do("wait 0.2");
		Assert.Null(GameObject.Find("Vehicles"));
	}

	[Fact]
	public void EscapePausesAndASecondEscapeQuits() {
		Level("Level1");
		// The first Escape stops time and sound; the second Escape records a quit.
		Do("wait 0.04", "key Escape", "wait 0.04");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Recorded("quit"));
		Do("key Escape", "wait 0.04");
		Assert.True(Recorded("quit"));
	}

	[Fact]
	public void ThePauseMenuTogglesMusicSoundAndGraphicsResumesAndQuits() {
		Level("Level1");
		Do("wait 0.04", "key Escape", "wait 0.04", "tap 200 100", "wait 0.04");
		Assert.False(Find("Music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Pref("MusicMuted"));
		Do("tap 200 200", "wait 0.04");
		Assert.Equal(1, Pref("SoundOff"));
		Do("tap 200 290", "wait 0.04", "tap 900 200", "wait 0.04");
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Do("tap 900 380", "wait 0.04");
		Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		Do("tap 600 480", "wait 0.04");
		Assert.True(Recorded("quit"));
		Do("tap 900 100", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Theory]
	[InlineData(0, 1, "Welcome!")]
	[InlineData(3, 4, "Im glad")]
	[InlineData(8, 9, "Back for more")]
	[InlineData(9, 1, "")]
	public void TheTipIsPickedByTimesPlayed(int timesPlayed, int stored, string tip) {
		// The tip is chosen by TimesPlayed, which is stored one higher, except that 9 wraps back
		// to 1 with an empty tip.
		Start("TimesPlayed=" + timesPlayed);
		Do("wait 0.04");
		Assert.StartsWith(tip, Label("Tip"));
		Assert.Equal(tip == "", Label("Tip") == "");
		Assert.Equal(stored, Pref("TimesPlayed"));
	}

	[Fact]
	public void EnginePitchFollowsTorqueAndSoundOffMutesIt() {
		Level("Level1");
		AudioSource engine = Find("Vehicles").GetComponent<AudioSource>();
		// Half throttle gives a pitch of 1.5, and reverse returns it to 1. With SoundOff stored,
		// the engine source is muted.
		Do("axis Vertical 0.5", "wait 0.1");
		Assert.Equal(1.5f, engine.pitch, 3);
		Do("axis Vertical -0.5", "wait 0.04");
		Assert.Equal(1, engine.pitch);
		Assert.False(engine.mute);
		Level("Level1", "SoundOff=1");
		Do("wait 0.04");
		Assert.True(Find("Vehicles").GetComponent<AudioSource>().mute);
	}

	[Theory]
	[InlineData(0.5, 0, true, "Bump", false)]
	[InlineData(0.11, 0, true, "Bump", false)]
	[InlineData(0.1, 0, false, "Bump", false)]
	[InlineData(0.95, 0, true, "Bump", true)]
	[InlineData(0, 0, false, "Rebound", false)]
	[InlineData(0.95, 1, false, "Bump", false)]
	public void WheelCompressionPlaysGravelBumpAndRebound(float ground, int soundOff, bool gravel, string bumpClip, bool bump) {
		// ground is a fraction of the stroke: gravel plays above 0.1 but not at 0.1, and the bump
		// plays at 0.95. Full extension swaps the clip to Rebound, and SoundOff silences all of
		// them.
		Level("Level1", "SoundOff=" + soundOff);
		Do("ground " + ground, "wait 1.1");
		Assert.Equal(gravel, Find("Gravel").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(bumpClip, Find("Bump").GetComponent<AudioSource>().clip.name);
		Assert.Equal(bump, Find("Bump").GetComponent<AudioSource>().isPlaying);
	}

	[Theory]
	[InlineData(1, 0.5, true)]
	[InlineData(1, 0.05, false)]
	[InlineData(0.9, 0.5, false)]
	public void MudSpraysOnlyAtFullThrottleOnTheGround(float throttle, float ground, bool spray) {
		// Mud clones appear only with full throttle and enough compression; a throttle of 0.9 or a
		// ground of 0.05 sprays nothing.
		Level("Level1");
		Do("axis Vertical " + throttle, "ground " + ground, "wait 1");
		Assert.Equal(spray, Engine.objects.Any(o => o.name == "Clump(Clone)"));
	}

	[Fact]
	public void TheTuningPanelStaysClosedWithoutItsUnlock() {
		Level("Level1");
		// Without ProTunerMode stored, the message and the tap draw no GUI at all.
		Do("wait 0.04", "send Vehicles TuneEnabled", "tap 1100 50", "wait 0.04");
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void WithItsUnlockTheTuningSlidersWriteTheVehicleAndEveryWheel() {
		Level("Level1");
		// The unlock is stored after the level loads. Slider taps change the mass and then every
		// wheel's size, and the compression readout is red at 95%, yellow at 60% and green at 20%.
		PlayerPrefs.SetInt("ProTunerMode", 1);
		Do("wait 0.04", "send Vehicles TuneEnabled", "tap 222.6 155", "wait 0.04");
		Assert.Equal(50.5f, Vehicle().mass, 2);
		Do("tap 383 50", "wait 0.04", "tap 222.6 155", "wait 0.04");
		Assert.All(Find("Vehicles").GetComponentsInChildren<Wheel2D>(), w => Assert.Equal(1.05f, w.size, 2));
		Do("tap 624 50", "ground 0.95", "wait 0.04");
		Assert.Equal(Color.red, GUI.drawn.First(r => r.text == "95%").color);
		Do("ground 0.6", "wait 0.04");
		Assert.Equal(Color.yellow, GUI.drawn.First(r => r.text == "60%").color);
		Do("ground 0.2", "wait 0.04");
		Assert.Equal(Color.green, GUI.drawn.First(r => r.text == "20%").color);
	}

	[Fact]
	public void EnteringTheAchievementTriggerReportsIt() {
		Level("Level1");
		Do("wait 0.04", "enter AchievementZone Vehicles");
		Assert.Equal(100.0, Social.progress["ACHIEVEMENT_ID_HIT"]);
	}

	[Fact]
	public void ATouchOnTheButtonSendsOnTouchBegan() {
		Level("Level1");
		Do("wait 0.04", "touch 50 50", "wait 0.04");
		// A touch away from the button records nothing. A touch on it logs the down, reports that
		// OnTouchBegan has no receiver, and logs the end on the next frame.
		Assert.DoesNotContain(Engine.records, r => r.Contains("Touch"));
		Do("touch 1150 100", "wait 0.04");
		Assert.True(Recorded("log The Touch Is Down on TouchButton"));
		Assert.True(Recorded("error SendMessage OnTouchBegan has no receiver!"));
		Do("wait 0.04");
		Assert.True(Recorded("log The Touch Is Has Ended on TouchButton"));
	}
}
