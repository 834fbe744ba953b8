// The host's scenes, built in code in place of Unity's scene files: each builder makes only the
// objects, names, tags and field values that the scripts look up. Values that the Unity inspector
// would hold are chosen plainly.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Pairs each scene name with a builder; a scene's position in BuildOrder is the build index that
/// SceneManager loads, and index 0 is the boot scene. Builders make objects through Make, which
/// puts each new object into the loaded scene, and they set script fields right after AddComponent,
/// before Load runs Awake. Cars and the police car are built whole and then taken out of the scene
/// with MakePrefab, so they act only once a script instantiates them.
/// </summary>
public static class Scenes
{
	// Health of Samochod_1 .. Samochod_6; the car screen's lockedLife is the last five.
	static readonly int[] life = { 3, 4, 5, 6, 8, 10 };

	/// <summary>
	/// Names must match those passed to Application.LoadLevel, and the four chase scenes share one
	/// builder, so they differ only in name and index.
	/// </summary>
	public static readonly (string name, Action build)[] BuildOrder =
	{
		("Boot", Boot),
		("Menu", () => Add<Menu>("Menu")),
		("Single", () => Add<Single>("Single")),
		("Chellange_Map", ChallengeMap),
		("Chellange_Car", ChallengeCar),
		("sc1_Police", Chase),
		("sc1_Free", Chase),
		("sc2_Police", Chase),
		("sc2_Free", Chase),
		("Race", Race),
	};

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged", float x = 0, float z = 0)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		// Set after the parent, so x and z are relative to it; y is always 0.
		g.transform.localPosition = new Vector3(x, 0, z);
		return g;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component => Make(name, parent).AddComponent<T>();

	static void Boot()
	{
		var manager = Add<Manager>("Manager");
		// Car k + 1 gets life[k], so Samochod_1 has health 3 and Samochod_6 has health 10.
		manager.Car = life.Select((health, k) => Car("Samochod_" + (k + 1), health)).ToArray();
		manager.currentCar = manager.Car[0];
	}

	static GameObject Car(string name, int health)
	{
		var car = Make(name, null, "Player");
		var control = car.AddComponent<CarControlJS>();
		car.AddComponent<Health>().health = health;
		// No Rigidbody is added here, so this line needs one to come in through a RequireComponent
		// on CarControlJS or Health, which AddComponent adds first.
		car.GetComponent<Rigidbody>().mass = 1000;
		control.GearRatio = new float[] { 20, 40, 60, 80 };
		control.explosion = Make("explosion", car.transform);
		for (int i = 0; i < 4; i++)
		{
			// Wheels 0 and 1 sit in front at z 1.3 and wheels 2 and 3 behind at -1.3, with even
			// indices on the left at x -0.8: Wheel3 is at (0.8, 0, -1.3).
			var wheel = Make("Wheel" + i, car.transform, "Untagged", i % 2 == 0 ? -0.8f : 0.8f, i < 2 ? 1.3f : -1.3f).AddComponent<WheelCollider>();
			wheel.radius = 0.4f;
			wheel.suspensionDistance = 0.2f;
			control.wheels[i] = wheel;
			control.tires[i] = Make("Tire" + i, car.transform);
			var skid = Add<SkidMarks>("SkidMarks" + i, car.transform);
			skid.CorrespondingCollider = wheel;
			// The skid prefabs are children inside the car's tree, so when the car is
			// instantiated, its copied SkidMarks point at their own copies and not at these.
			skid.skidMarkPrefab = Make("SkidMark", skid.transform);
			skid.smokePrefab = Make("Smoke", skid.transform);
		}
		// Takes the whole tree out of the scene list, so no message reaches it, and neither Find
		// nor FindWithTag returns it, including the host's lookup of Player.
		SceneManager.MakePrefab(car);
		return car;
	}

	static void ChallengeMap()
	{
		var map = Add<Challenge_Map>("Challenge_Map");
		map.nrChallengeText = Add<Text>("Map1Progress", map.transform);
		map.nrChallengeText_Map2 = Add<Text>("Map2Progress", map.transform);
	}

	static void ChallengeCar()
	{
		var screen = Add<Challenge_Car>("Challenge_Car");
		screen.ScoreTxt = Add<Text>("Score", screen.transform);
		screen.Tuning = Make("Tuning", screen.transform);
		var tuning = screen.Tuning.transform;
		screen.ScoreTxt2 = Add<Text>("TuningScore", tuning);
		screen.speedSlider = Add<Slider>("SpeedSlider", tuning);
		screen.accelerationSlider = Add<Slider>("AccelerationSlider", tuning);
		screen.ctrlSlider = Add<Slider>("ControlSlider", tuning);
		screen.speedSlider.maxValue = screen.accelerationSlider.maxValue = screen.ctrlSlider.maxValue = 10;
		screen.speedTxt = Add<Text>("SpeedLevel", tuning);
		screen.speedPrize = Add<Text>("SpeedPrice", tuning);
		screen.accelerationTxt = Add<Text>("AccelerationLevel", tuning);
		screen.accelerationPrize = Add<Text>("AccelerationPrice", tuning);
		screen.controlTxt = Add<Text>("ControlLevel", tuning);
		screen.controlPrize = Add<Text>("ControlPrice", tuning);
		screen.lockedPanel = Make("LockedPanel", screen.transform);
		screen.lockedTxt = Add<Text>("LockedText", screen.lockedPanel.transform);
		// Range(2, 5) yields 2 to 6, giving Car2 to Car6; element j of locked, lockedPrize,
		// lockedLife (4, 5, 6, 8, 10) and lockedPictures all belong to car j + 2.
		screen.locked = Enumerable.Range(2, 5).Select(k => Make("Car" + k, screen.transform, "Locked")).ToArray();
		foreach (var button in screen.locked)
			button.AddComponent<Image>();
		screen.lockedPrize = new[] { 5000, 10000, 15000, 25000, 40000 };
		screen.lockedLife = life.Skip(1).ToArray();
		screen.lockedPictures = Enumerable.Range(2, 5).Select(k => new Sprite { name = "Samochod_" + k }).ToArray();
	}

	// sc1_Police, sc1_Free, sc2_Police and sc2_Free: one chase scene.
	static void Chase()
	{
		Add<SM>("sm").spawn = Make("Spawn", null, "Untagged", 10, 20).transform;
		var police = Add<PoliceManager>("PoliceManager");
		police.infoText = Add<Text>("InfoText", police.transform);
		police.timerTxt_update = Add<Text>("CornerText", police.transform);
		police.menu = Make("EndMenu", police.transform);
		police.timerTxt = Add<Text>("TimeText", police.menu.transform);
		police.scoreTxt = Add<Text>("ScoreText", police.menu.transform);
		police.restartButton = Make("Restart", police.menu.transform);
		police.nextButton = Make("Next", police.menu.transform);
		police.moneyPref = Make("MoneyPacks", police.transform);
		// Nine packs, Money1 to Money9, stand in a row at x 20 to 180 and z 50 under MoneyPacks,
		// each tagged Money.
		for (int k = 1; k <= 9; k++)
			Make("Money" + k, police.moneyPref.transform, "Money", 20 * k, 50);
		var health = Add<SliderHealth>("SliderHealth");
		health.m_Slider = Add<Slider>("HealthSlider", health.transform);
		health.FillImage = Add<Image>("Fill", health.m_Slider.transform);
		health.lifeInt = Add<Text>("LifeText", health.transform);
		health.newLife_Holder = Make("NewLife", health.transform);
		health.newLife_Slider = Add<Slider>("NewLifeSlider", health.newLife_Holder.transform);
		health.FillImage_NewLifeSlider = Add<Image>("NewLifeFill", health.newLife_Slider.transform);
		Pause();
		Add<Cam>("Cam");
		var spawner = Add<SpawnEnemies>("SpawnEnemies");
		spawner.enemy = new[] { PoliceCar() };
		spawner.spawnPoints = new[] { Make("PoliceSpawn1", spawner.transform, "Untagged", -40, -40).transform, Make("PoliceSpawn2", spawner.transform, "Untagged", 40, -40).transform };
		// The host's hit command finds its target by tag, so hit ThingsToDestroy reaches this
		// object, and hit Police reaches only a spawned police car, since the prefab is out of the
		// scene.
		Make("Hydrant", null, "ThingsToDestroy", 15, 30);
	}

	static GameObject PoliceCar()
	{
		var car = Make("Police", null, "Police");
		var cop = car.AddComponent<CarPolice>();
		var agent = car.AddComponent<NavMeshAgent>();
		agent.speed = 12;
		agent.stoppingDistance = 3;
		cop.explosion = Make("explosion", car.transform);
		cop.redLight = Make("RedLight", car.transform);
		cop.blueLight = Make("BlueLight", car.transform);
		SceneManager.MakePrefab(car);
		return car;
	}

	static void Race()
	{
		Add<SM>("sm").spawn = Make("Spawn").transform;
		var race = Add<RaceManager>("RaceManager");
		race.lapTxt = Add<Text>("LapText", race.transform);
		race.timerTxt_update = Add<Text>("TimerText", race.transform);
		race.finishMenu = Make("FinishMenu", race.transform);
		race.timerTxt = Add<Text>("TimeText", race.finishMenu.transform);
		race.BestTxt = Add<Text>("BestText", race.finishMenu.transform);
		race.scoreTxt = Add<Text>("ScoreText", race.finishMenu.transform);
		// The order is the lap route: three checkpoints around a square, then the finish at index
		// 3, which alone gets Meta instead of CheckPoint.
		race.checkPoint = new[]
		{
			Make("CheckPoint1", null, "Untagged", 0, 100),
			Make("CheckPoint2", null, "Untagged", 100, 100),
			Make("CheckPoint3", null, "Untagged", 100, 0),
			Make("Finish", null, "Untagged", 0, -10),
		};
		foreach (var point in race.checkPoint.Take(3))
			point.AddComponent<CheckPoint>();
		race.checkPoint[3].AddComponent<Meta>();
		race.maxLap = 2;
		Pause();
		Add<Cam>("Cam");
		var record = Add<RecordTimer>("RecordTimer");
		record.info = Add<Text>("RecordText", record.transform);
	}

	static void Pause()
	{
		var pause = Add<GamePause>("GamePause");
		pause.pauseMenu = Make("PauseMenu", pause.transform);
	}
}
