// Each test boots the game through host/'s scenes, types the lines a player types, and asserts on
// what the scripts computed. PlayerPrefs go to a fresh file for each test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for each test, so the constructor, the prefs file and the log are
/// fresh per test, while every Play call inside one test shares them.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Reaches the car screen of map 1 in the _Police mode; chase then picks the first car and
	/// starts, and race opens the race scene.
	/// </summary>
	static readonly string[] carScreen = { "click Menu.Single", "click Single.Police", "click Challenge_Map.SelectMap1" };
	static readonly string[] chase = [.. carScreen, "click Challenge_Car.SelectCar1", "click Challenge_Car.Play"];
	static readonly string[] race = { "click Menu.Single", "click Single.Race" };
	/// <summary>
	/// One lap, touched in order and ending at Finish; the race tests count laps from this
	/// sequence.
	/// </summary>
	static readonly string[] lap = { "touch CheckPoint1", "touch CheckPoint2", "touch CheckPoint3", "touch Finish" };
	/// <summary>
	/// Fifteen hits, the target of the destroy challenge; one test uses fourteen of them to stay
	/// just under a cost target.
	/// </summary>
	static readonly string[] destroy15 = Enumerable.Repeat("hit ThingsToDestroy", 15).ToArray();
	/// <summary>
	/// Kept exactly as the scripts write it, because the assertions compare the whole string.
	/// </summary>
	const string complete = "Challenge complet. You can finish your chase.";
	/// <summary>
	/// Never cleared, so it holds all console output of the test across every Play call.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// The variable is process-wide, so the assembly attribute that turns off parallel tests
		// keeps two tests from sharing one prefs file; values set before or between Play calls
		// survive the reboot.
		Environment.SetEnvironmentVariable("CHASEGAME_PREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		Console.SetOut(log);
	}

	/// <summary>
	/// Returns the whole log of the test so far, not only the output of these lines, so a Contains
	/// check can also match output from an earlier Play.
	/// </summary>
	string Play(params string[] lines)
	{
		Game.Boot();
		Type(lines);
		return log.ToString();
	}

	/// <summary>
	/// Runs the lines in order on the current state without booting again, so it continues whatever
	/// Play left.
	/// </summary>
	static void Type(params string[] lines)
	{
		foreach (var line in lines)
			Game.Run(line);
	}

	static T Find<T>() where T : Object => (T) Object.FindObjectOfType(typeof(T));
	static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
	/// <summary>
	/// Relies on the found object's implicit bool conversion, so a missing or hidden name gives
	/// false.
	/// </summary>
	static bool Shown(string name) => GameObject.Find(name);
	static int Saved(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// Scans every scene object for a CarPolice component, so the count includes all police cars
	/// present.
	/// </summary>
	static CarPolice[] Police() => SceneManager.objects.Select(g => g.GetComponent<CarPolice>()).Where(c => c != null).ToArray();

	[Fact]
	public void BootFillsBothTablesAndTheManagerOutlivesSceneLoads()
	{
		// A Manager and a Single found after the load show that both ten-entry tables were filled
		// at boot: index 0 of the first and index 9 of the second.
		Assert.Contains("Loaded scene Menu", Play("click Menu.Single"));
		var manager = Find<Manager>();
		Assert.Equal("1/10. Survive 15 s.", manager.textOfChallenge[0]);
		Assert.Equal("10/10. Collect every pack of money (9).", manager.textOfChallenge_Map2[9]);
		Assert.NotNull(Find<Single>());
	}

	[Fact]
	public void MainMenuOpensTheStoreAndQuits()
	{
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.chasegame", Play("click Menu.RateThisGame"));
		Assert.False(Application.ended);
		Play("click Menu.Exit");
		Assert.True(Application.ended);
		// A second boot followed by escape on the menu must also leave the application ended.
		Play("key escape");
		Assert.True(Application.ended);
	}

	[Fact]
	public void ModeSelectSetsTheGameTypeAndOpensItsScene()
	{
		Play("click Menu.Single", "click Single.Free");
		Assert.Equal("_Free", Find<Manager>().typeGame);
		Assert.NotNull(Find<Challenge_Map>());
		Play("click Menu.Single", "click Single.Police");
		Assert.Equal("_Police", Find<Manager>().typeGame);
		Play("click Menu.Single", "click Single.Race");
		Assert.NotNull(Find<RaceManager>());
		Play("click Menu.Single", "click Single.Back");
		Assert.NotNull(Find<Menu>());
		Play("click Menu.Single", "key escape");
		Assert.NotNull(Find<Menu>());
		// A scene name that doesn't exist logs a load error and leaves the Single screen in place.
		Assert.Contains("'Chellange' couldn't be loaded", Play("click Menu.Single", "click Single.Chellange"));
		Assert.NotNull(Find<Single>());
	}

	[Fact]
	public void MapSelectShowsSavedProgressAndPicksTheMap()
	{
		// Saved progress is read by the map screen and shown as "n / 10" for each map.
		PlayerPrefs.SetInt("NumberOfChallenge", 3);
		PlayerPrefs.SetInt("NumberOfChallenge_Map2", 7);
		Play("click Menu.Single", "click Single.Police");
		Assert.Equal("3 / 10", Text("Map1Progress"));
		Assert.Equal("7 / 10", Text("Map2Progress"));
		Type("click Challenge_Map.SelectMap2");
		// Map 2 is stored as sc2; together with the mode this names the scene loaded on Play.
		Assert.Equal("sc2", Find<Manager>().currentMap);
		Assert.NotNull(Find<Challenge_Car>());
		Play("click Menu.Single", "click Single.Police", "key escape");
		Assert.NotNull(Find<Menu>());
	}

	[Fact]
	public void LockedCarIsBoughtOnlyWithEnoughScore()
	{
		// The locked car costs the 10000 shown in LockedText, so buying it leaves 12000 − 10000 =
		// 2000.
		PlayerPrefs.SetInt("Score", 12000);
		Play([.. carScreen, "click Challenge_Car.SelectCar3"]);
		Assert.Equal("You have to unlocked this car.\nYou need some money:\n$ 10000\nThis car has health point: 5", Text("LockedText"));
		Type("click Challenge_Car.BuyCar");
		Assert.Equal(2000, Saved("Score"));
		Assert.Equal(1, Saved("car3"));
		Assert.Equal("Samochod_3", GameObject.Find("Car3").GetComponent<Image>().sprite.name);
		Assert.False(Shown("LockedPanel"));
		// With 2000 left, buying car 4 is refused: score, the car4 flag and the Locked tag stay
		// unchanged.
		Type("click Challenge_Car.SelectCar4", "click Challenge_Car.BuyCar");
		Assert.Equal(2000, Saved("Score"));
		Assert.Equal(0, Saved("car4"));
		Assert.Equal("Locked", GameObject.Find("Car4").tag);
		// A bought car opens straight into tuning without the locked panel and becomes the current
		// car.
		Type("click Challenge_Car.BackBuy", "click Challenge_Car.SelectCar3");
		Assert.False(Shown("LockedPanel"));
		Assert.Equal("Samochod_3", Find<Manager>().currentCar.name);
		Assert.Equal("SCORE: 2000", Text("TuningScore"));
		Type("click Challenge_Car.Back");
		Assert.False(Shown("Tuning"));
	}

	[Fact]
	public void TuningRaisesEachLevelForItsPriceUpToTen()
	{
		PlayerPrefs.SetInt("Score", 8000);
		// 8000 pays for two speed levels and one acceleration level, leaving 0, so the fourth
		// click is refused and speed stays at 2; the next speed price is then shown as " 6000".
		Play([.. carScreen, "click Challenge_Car.SelectCar1", "click Challenge_Car.Speed", "click Challenge_Car.Speed", "click Challenge_Car.Acceleration", "click Challenge_Car.Speed"]);
		Assert.Equal(2, Saved("SpeedLevelSamochod_1"));
		Assert.Equal(1, Saved("AccelerationLevelSamochod_1"));
		Assert.Equal(0, Saved("Score"));
		Assert.Equal("2", Text("SpeedLevel"));
		Assert.Equal(" 6000", Text("SpeedPrice"));
		Assert.Equal(2, GameObject.Find("SpeedSlider").GetComponent<Slider>().value);
		PlayerPrefs.SetInt("Score", 100000);
		PlayerPrefs.SetInt("ControlLevelSamochod_1", 9);
		// From level 9 the first click raises Control to 10 for 100000 − 80000 = 20000, and the
		// test expects the click at 10 to cost nothing.
		Play([.. carScreen, "click Challenge_Car.SelectCar1", "click Challenge_Car.Control", "click Challenge_Car.Control"]);
		Assert.Equal(10, Saved("ControlLevelSamochod_1"));
		Assert.Equal(80000, Saved("Score"));
		// Holding the key in Input.keys for one short wait simulates a held escape: it closes the
		// Tuning panel but stays on the car screen. Removing it keeps later waits from seeing it
		// still held.
		Input.keys.Add("escape");
		Type("wait 0.04");
		Input.keys.Remove("escape");
		Assert.False(Shown("Tuning"));
		Assert.NotNull(Find<Challenge_Car>());
		// A second escape from the car screen returns to the menu instead of quitting.
		Type("wait 0.02", "key escape");
		Assert.NotNull(Find<Menu>());
		Assert.False(Application.ended);
	}

	[Fact]
	public void PlayOpensTheMapAndModeWithTheChosenCarAtTheSpawnPoint()
	{
		Play(chase);
		// The scene name joins the map and the mode, e.g. sc1 + _Police, as sc2_Free does in free
		// ride.
		Assert.Equal("sc1_Police", SceneManager.scenes[Application.loadedLevel].name);
		var car = GameObject.FindWithTag("Player");
		// The chosen car prefab is cloned and placed at the Spawn point.
		Assert.Equal("Samochod_1(Clone)", car.name);
		Assert.Equal(GameObject.Find("Spawn").transform.position, car.transform.position);
	}

	[Fact]
	public void KeysAndOnScreenButtonsDriveTheCar()
	{
		// Full throttle sets motor torque 200 and full left steer sets −7, and one second of
		// driving carries the car past z 20.
		Play([.. chase, "axis Vertical 1", "axis Horizontal -1", "wait 1"]);
		var car = Find<CarControlJS>();
		Assert.Equal(200, car.wheels[3].motorTorque);
		Assert.Equal(-7, car.wheels[1].steerAngle);
		Assert.True(car.transform.position.z > 20);
		// The tire visuals are moved onto the wheel positions.
		Assert.Equal(car.wheels[2].transform.position, car.tires[2].transform.position);
		// With both buttons of each pair held, the assertions expect HamulecPush to win over
		// GazPush (−200) and PrawoPush to win over LewoPush (7).
		Type("axis Vertical 0", "axis Horizontal 0", "click SM.HamulecPush", "click SM.GazPush", "click SM.PrawoPush", "click SM.LewoPush", "wait 0.1");
		Assert.Equal(-200, car.wheels[0].motorTorque);
		Assert.Equal(7, car.wheels[0].steerAngle);
		// Releasing those two leaves Gaz and Lewo in effect, so torque becomes 200 and steer −7.
		Type("click SM.HamulecPop", "click SM.PrawoPop", "click SM.GazPush", "click SM.LewoPush", "wait 0.1");
		Assert.Equal(200, car.wheels[0].motorTorque);
		Assert.Equal(-7, car.wheels[0].steerAngle);
		// After long throttle the speed is expected to level off between 39 and 41.
		Type("wait 15");
		Assert.InRange(car.currentSpeed, 39, 41);
	}

	[Fact]
	public void EnginePitchFollowsTheGears()
	{
		Play([.. chase, "axis Vertical 1", "wait 1"]);
		var car = Find<CarControlJS>();
		// Pitch is 0.8 + speed / 20 in the low range and restarts from the speed of 20 above it.
		// For example, at speed 25 it is 0.8 + 5 / 20 = 1.05.
		Assert.Equal(0.8 + car.currentSpeed / 20, car.GetComponent<AudioSource>().pitch, 0.01);
		Type("wait 4");
		Assert.Equal(0.8 + (car.currentSpeed - 20) / 20, car.GetComponent<AudioSource>().pitch, 0.01);
	}

	[Fact]
	public void PoliceSpawnEverySevenSecondsChaseBlinkAndExplode()
	{
		// No police car exists at 6.9 s and one exists at 7.1 s.
		Play([.. chase, "wait 6.9"]);
		Assert.Empty(Police());
		Type("wait 0.2");
		var cop = Assert.Single(Police());
		int red = 0;
		// Fifty steps of 0.02 s cover one second; the lights must always be opposite, and red is
		// on about half the steps (24 to 26).
		for (int i = 0; i < 50; i++)
		{
			Type("wait 0.02");
			Assert.NotEqual(cop.redLight.activeSelf, cop.blueLight.activeSelf);
			red += cop.redLight.activeSelf ? 1 : 0;
		}
		Assert.InRange(red, 24, 26);
		// About 14 s in, a second car exists and the first one sits 3 units from the player.
		Type("wait 6");
		Assert.Equal(2, Police().Length);
		Assert.Equal(3, (cop.transform.position - GameObject.FindWithTag("Player").transform.position).magnitude, 0.01);
		Type("hit Police");
		Assert.True(cop.explode && cop.explosion.activeSelf);
		// The explosion object is gone after 3 s, and the test expects ten police cars after the
		// long wait.
		Type("wait 3", "wait 70");
		Assert.False(cop.explosion);
		Assert.Equal(10, Police().Length);
	}

	[Fact]
	public void PoliceContactsCostHealthUntilTheCarExplodesAndTheChaseEnds()
	{
		// A contact takes health from 3 to 2. The text and slider show 2, and the fill colour is
		// 2/3 of the way from red to green.
		Play([.. chase, "wait 7.1", "hit Police"]);
		var car = Find<CarControlJS>();
		Assert.Equal(2, car.carHealth.health);
		Assert.Equal("2", Text("LifeText"));
		Assert.Equal(2, GameObject.Find("HealthSlider").GetComponent<Slider>().value);
		Assert.Equal(Color.Lerp(Color.red, Color.green, 2f / 3), GameObject.Find("Fill").GetComponent<Image>().color);
		Assert.False(Shown("NewLife"));
		// At 0 health the chase finishes: a later GazPush still leaves brake torque 500 and motor
		// torque 0.
		Type("hit Police", "hit Police", "click SM.GazPush", "wait 0.1");
		Assert.True(car.finished && car.explosion.activeSelf && Find<PoliceManager>().finish);
		Assert.Equal(500, car.wheels[3].brakeTorque);
		Assert.Equal(0, car.wheels[0].motorTorque);
		Assert.False(Shown("EndMenu"));
		// The end menu appears 3 s after the explosion, and the saved score then lies between 710
		// and 730.
		Type("wait 3");
		Assert.True(Shown("EndMenu"));
		Assert.InRange(Saved("Score"), 710, 730);
		Type("wait 1");
		Assert.Equal(Find<PoliceManager>().score, Saved("Score"));
		// Hits spaced 3.1 s apart must also end the chase, with no Error anywhere in the log.
		Play([.. chase, "wait 7.1", "hit Police", "wait 3.1", "hit Police", "wait 3.1", "hit Police", "wait 3.1"]);
		Assert.True(Shown("EndMenu"));
		Assert.DoesNotContain("Error", log.ToString());
	}

	[Fact]
	public void TimeChallengeCompletesAndNextSavesItAndLoadsTheNextOne()
	{
		// Challenge 1 shows the elapsed time in the corner and is complete once 15 s have passed.
		Play([.. chase, "wait 14.9"]);
		Assert.Equal("1/10. Survive 15 s.", Text("InfoText"));
		Assert.StartsWith("Time:14.9", Text("CornerText"));
		Assert.False(Shown("MoneyPacks"));
		Type("wait 0.2");
		Assert.Equal(complete, Text("InfoText"));
		Type("wait 3");
		// After completion the end menu offers Next instead of Restart; Next saves progress 1 and
		// starts challenge 2 with the counter at 0 / 15.
		Assert.True(Shown("Next"));
		Assert.False(Shown("Restart"));
		Type("click PoliceManager.NextBut");
		Assert.Equal(1, Saved("NumberOfChallenge"));
		Assert.Equal("2/10. Destroy 15 things.", Text("InfoText"));
		Assert.Equal("0 / 15", Text("CornerText"));
		// Progress 10 is past the last table index (9), and booting a chase then must log no
		// Error.
		PlayerPrefs.SetInt("NumberOfChallenge", 10);
		Assert.DoesNotContain("Error", Play([.. chase, "wait 0.1"]));
	}

	[Fact]
	public void CostAndCollectChallengesCountTowardTheirTargets()
	{
		// Progress 3 selects the cost challenge; fourteen hits total 4900, under the 5000 target,
		// and the fifteenth completes it.
		PlayerPrefs.SetInt("NumberOfChallenge", 3);
		Play([.. chase, .. destroy15.Skip(1), "wait 0.1"]);
		Assert.Equal("Costs: 4900", Text("CornerText"));
		Assert.Equal("4/10. Cost chase > 5000$.", Text("InfoText"));
		Type("hit ThingsToDestroy", "wait 0.1");
		Assert.Equal(complete, Text("InfoText"));
		PlayerPrefs.SetInt("NumberOfChallenge_Map2", 4);
		// Challenge index 4 on map 2: four packs are counted, five Money objects remain, and the
		// fifth touch completes it.
		Play("click Menu.Single", "click Single.Police", "click Challenge_Map.SelectMap2", "click Challenge_Car.SelectCar1", "click Challenge_Car.Play", "touch Money", "touch Money", "touch Money", "touch Money", "wait 0.1");
		Assert.Equal("Pack: 4", Text("CornerText"));
		Assert.Equal(5, SceneManager.objects.Count(g => g.tag == "Money"));
		Assert.Equal("5/10. Collect every pack of money (5).", Text("InfoText"));
		Type("touch Money", "wait 0.1");
		Assert.Equal(complete, Text("InfoText"));
	}

	[Fact]
	public void EndMenuButtonsAdvanceOnlyACompletedChallenge()
	{
		// Restart resets the timer, and Menu from an unfinished chase saves no progress.
		Play([.. chase, "wait 1", "click PoliceManager.Restart"]);
		Assert.True(Find<PoliceManager>().timer < 0.1);
		Type("click PoliceManager.Menu");
		Assert.NotNull(Find<Menu>());
		Assert.Equal(0, Saved("NumberOfChallenge"));
		// Challenge 1 completes at 15 s and the end menu appears 3 s later. Continue hides it, and
		// CheckNewCar saves progress 1 and opens the car screen.
		Play([.. chase, "wait 18.1", "click PoliceManager.ContinueButton", "wait 1"]);
		Assert.False(Shown("EndMenu"));
		Type("click PoliceManager.CheckNewCar");
		Assert.NotNull(Find<Challenge_Car>());
		Assert.Equal(1, Saved("NumberOfChallenge"));
		// With progress 1 saved, the next chase is the destroy challenge, and Menu after
		// completing it saves 2.
		Play([.. chase, .. destroy15, "wait 0.1", "click PoliceManager.Menu"]);
		Assert.NotNull(Find<Menu>());
		Assert.Equal(2, Saved("NumberOfChallenge"));
	}

	[Fact]
	public void FreeRideHasNoChallengeAndScoresItsTime()
	{
		// Free ride shows no challenge and is never complete; ending it by three hits after about
		// 50 s saves a score of 5000 to 5010.
		Play("click Menu.Single", "click Single.Free", "click Challenge_Map.SelectMap2", "click Challenge_Car.SelectCar1", "click Challenge_Car.Play", "wait 50");
		Assert.Equal("sc2_Free", SceneManager.scenes[Application.loadedLevel].name);
		Assert.Null(Text("InfoText"));
		Assert.False(Find<PoliceManager>().complet);
		Type("hit Police", "hit Police", "hit Police", "wait 3.1");
		Assert.InRange(Saved("Score"), 5000, 5010);
	}

	[Fact]
	public void RaceTakesCheckpointsInOrderAndCountsLapsUpToMaxLap()
	{
		// Touching a checkpoint out of order and then Finish counts no lap and logs a message.
		Assert.Contains("Oszust", Play([.. race, "touch CheckPoint2", "touch Finish"]));
		Assert.Equal("Lap 0 / 2", Text("LapText"));
		Type(lap);
		Assert.Equal("Lap 1 / 2", Text("LapText"));
		// Laps beyond maxLap don't count past 2, and the time text shows the final timer.
		Type([.. lap, .. lap, "wait 2.1"]);
		Assert.Equal("Lap 2 / 2", Text("LapText"));
		Assert.Equal("Time: " + Find<RaceManager>().timer, Text("TimeText"));
	}

	[Fact]
	public void FasterRaceIsTheBestAndEveryRaceScoreIsKept()
	{
		// The second race idles 5 s first, so it is slower: the best time stays and it scores
		// 1500. The car screen then shows 3500 + 1500 = 5000, so each race score is added.
		Play([.. race, .. lap, .. lap, "wait 3"]);
		float best = Find<RaceManager>().timer;
		Assert.Equal("Best: " + best, Text("BestText"));
		Assert.Equal("Score: 3500", Text("ScoreText"));
		Play([.. race, "wait 5", .. lap, .. lap, "wait 3"]);
		Assert.Equal("Best: " + best, Text("BestText"));
		Assert.Equal("Score: 1500", Text("ScoreText"));
		Play(carScreen);
		Assert.Equal("5000", Text("Score"));
	}

	[Fact]
	public void EscapePausesAndThePauseMenuResumesRestartsOrExits()
	{
		// While paused the chase timer doesn't advance; a second escape resumes it.
		Play([.. chase, "key escape"]);
		var police = Find<PoliceManager>();
		float timer = police.timer;
		Type("wait 1");
		Assert.Equal(timer, police.timer);
		Assert.True(Shown("PauseMenu"));
		Type("key escape", "wait 1");
		Assert.False(Shown("PauseMenu"));
		Assert.True(police.timer > timer + 0.9);
		// Resume, Restart and Exit each put timeScale back to 1; Restart builds a new
		// PoliceManager.
		Type("key escape", "click GamePause.Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseMenu"));
		Type("key escape", "click GamePause.Restart");
		Assert.Equal(1, Time.timeScale);
		Assert.NotSame(police, Find<PoliceManager>());
		Type("key escape", "click GamePause.Exit");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Find<Menu>());
	}

	[Fact]
	public void Samochod6RegainsOneHealthEverySevenSecondsWhileDamaged()
	{
		PlayerPrefs.SetInt("car6", 1);
		// Two hits bring health to 8 while NewLife is shown. It rises to 9 about 7 s later and to
		// 10 after 7 s more, when NewLife hides.
		Play([.. carScreen, "click Challenge_Car.SelectCar6", "click Challenge_Car.Play", "wait 7.1", "hit Police", "hit Police", "wait 6.9"]);
		var health = Find<Health>();
		Assert.Equal(8, health.health);
		Assert.True(Shown("NewLife"));
		Type("wait 0.2");
		Assert.Equal(9, health.health);
		Type("wait 7.1");
		Assert.Equal(10, health.health);
		Assert.False(Shown("NewLife"));
	}

	[Fact]
	public void SkidMarksAndSmokeFollowSlipAndSpeed()
	{
		// At rest skid marks are on and smoke is off. Throttle turns smoke on, and steady speed
		// turns both off until steering brings the marks back.
		Play(chase);
		var marks = Find<SkidMarks>();
		Assert.True(marks.skidMarkPrefab.activeSelf);
		Assert.False(marks.smokePrefab.activeSelf);
		Type("axis Vertical 1", "wait 1");
		Assert.True(marks.smokePrefab.activeSelf);
		Assert.Equal(marks.CorrespondingCollider.transform.position.z, marks.transform.position.z);
		Type("wait 9");
		Assert.False(marks.skidMarkPrefab.activeSelf);
		Assert.False(marks.smokePrefab.activeSelf);
		Type("axis Horizontal 1", "wait 0.1");
		Assert.True(marks.skidMarkPrefab.activeSelf);
	}

	[Fact]
	public void CameraFollowsThePlayerOnXAndZ()
	{
		Play([.. chase, "axis Vertical 1", "axis Horizontal 1", "wait 2"]);
		var car = GameObject.FindWithTag("Player").transform.position;
		// The camera copies the player's X and Z and keeps Y at 0.
		Assert.Equal(new Vector3(car.x, 0, car.z), GameObject.Find("Cam").transform.position);
	}

	[Fact]
	public void RecordTimerBuildsOnlyWhileTheMouseIsHeld()
	{
		Play(race);
		Assert.Equal("Beat record", Text("RecordText"));
		// The timer runs only while the mouse is held, so one second held and one released gives
		// about 1, with the info text disabled.
		Type("mouse 1", "wait 1", "mouse 0", "wait 1");
		var record = Find<RecordTimer>();
		Assert.False(record.info.enabled);
		Assert.Equal(1, record.timer, 0.01);
	}
}
