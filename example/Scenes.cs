// The two scenes, built in code as the engine would load them from the scene files: every script of the
// game placed and wired. Blank sprites and textures stand in for the art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The position in this array is the scene index that Engine.Load takes and Host.Show prints,
	/// so its order must match the order of Register.
	/// </summary>
	public static readonly string[] Names = { "MainMenu", "SniperWarfare" };

	public static void Register()
	{
		// AddScene appends, so the call order fixes the indexes: MainMenu 0, SniperWarfare 1.
		Engine.AddScene(Names[0], MainMenu);
		Engine.AddScene(Names[1], SniperWarfare);
	}

	/// <summary>
	/// Engine.Load wakes the scene's objects only after this builder returns, so no Awake runs on a
	/// half-wired menu.
	/// </summary>
	static void MainMenu()
	{
		Make("MainMenuSound", null, typeof(AudioSource));
		Make("ClickSound", null, typeof(AudioSource));
		Make("Managers", null, typeof(WeponData), typeof(Purchasing), typeof(XmlAds), typeof(Soomla.Store.Example.Example));
		var canvas = Make("Canvas", null);
		var menu = canvas.AddComponent<MenuUIManager>();
		menu.indexOn = new Sprite { name = "indexOn" };
		menu.indexOff = new Sprite { name = "indexOff" };
		// Each name becomes a child of the canvas and is stored in the MenuUIManager field of the
		// same name; the field's type decides what is stored.
		Wire(menu, canvas, "MainScreens Store_Button SettingArea LoadingScreen Quit_ConfirmationPopUp StoreItem_Confiramtion_PopUp Setting_Button Setting_Popup");
		Wire(menu, canvas, "CoinsAmount level_index_text", typeof(Text));
		Wire(menu, canvas, "XP_Bar Level_Bar levelindex1 levelindex2 levelindex3 Locationindex1 Locationindex2 Locationindex3", typeof(Image));
		// MainScreen stays active, while its siblings are hidden below, so the menu starts on it.
		Wire(menu, menu.MainScreens, "MainScreen");
		// Hidden objects are inactive, and Engine.Wake skips inactive objects, so their Awake
		// waits until they are shown.
		Hide(Wire(menu, menu.MainScreens, "LevelScreen MissionScreen GunsScreen ConfirmationPopup NotEnoughCoins NotEnoughCoinForGun"));
		Hide(Wire(menu, canvas, "StoreScreen CoinsScreenPack BulletsScreenPack SheildScreenPack HealthScreenPack MissilesScreenPack NotEnoughCoinsPopupStore"));
		// The locations sit under LevelScreen, which is hidden, so they are inactive in the
		// hierarchy as well.
		Wire(menu, menu.LevelScreen, "Location1 Location2 Location3");
		Wire(menu, menu.NotEnoughCoinForGun, "Gun_Price", typeof(Text));
		Wire(menu, menu.LoadingScreen, "loading");
		// Each item becomes a child of the screen, and its Animator field gets a new Animator
		// component; only Gun1 starts with it enabled, matching ObjectIndex 1.
		Scroller(menu.GunsScreen, typeof(GunScreenScroller), "Gun1 Gun2 Gun3 Gun4 Gun5 Gun6 Gun7 Gun8 Gun9");
		Scroller(menu.StoreScreen, typeof(StoreScreenScroller), "Object1 Object2 Object3 Object4 Object5");
		Scroller(menu.CoinsScreenPack, typeof(CoinsPack), "Object1 Object2 Object3 Object4 Object5 Object6");
		Scroller(menu.BulletsScreenPack, typeof(BulletsScreen), "Object1 Object2 Object3 Object4");
		Scroller(menu.SheildScreenPack, typeof(SheildScreen), "Object1 Object2 Object3 Object4");
		Scroller(menu.HealthScreenPack, typeof(HealthScreen), "Object1 Object2 Object3 Object4");
		Scroller(menu.MissilesScreenPack, typeof(MissilesScreen), "Object1 Object2 Object3 Object4");
	}

	static void SniperWarfare()
	{
		Make("ClickSound", null, typeof(AudioSource));
		var data = Make("GameData", null, typeof(GameData)).GetComponent<GameData>();
		// Every array has 15 entries, and index i is level i + 1.
		data.Waves = new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3 };
		data.Enemy_patrol = new[] { 2, 3, 3, 4, 4, 4, 6, 6, 6, 8, 9, 9, 12, 12, 12 };
		data.Enemy_Tower = new[] { 1, 1, 2, 2, 2, 2, 2, 4, 4, 4, 3, 6, 6, 6, 6 };
		data.Enemy_parachute = new[] { 1, 1, 1, 1, 2, 2, 2, 2, 4, 4, 3, 3, 3, 6, 6 };
		data.Enemy_Vehicle = new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 3, 3, 3, 3, 6 };
		data.Total_Enemies_PerLevel = new int[15];
		data.levelReward = new int[15];
		data.Cumulative_LR = new int[15];
		for (int i = 0; i < 15; i++)
		{
			// Level 1 totals 2 + 1 + 1 + 1 = 5 enemies, and level 15 totals 12 + 6 + 6 + 6 = 30.
			data.Total_Enemies_PerLevel[i] = data.Enemy_patrol[i] + data.Enemy_Tower[i] + data.Enemy_parachute[i] + data.Enemy_Vehicle[i];
			// Level 1 pays 5000 and level 15 pays 75000.
			data.levelReward[i] = 5000 * (i + 1);
			// The reward of this level is added to the running total: level 3 is 5000 + 10000 +
			// 15000 = 30000, and level 15 is 600000.
			data.Cumulative_LR[i] = (i > 0 ? data.Cumulative_LR[i - 1] : 0) + data.levelReward[i];
		}
		// In every level the minimum here is below the maximum in the next array: 8 against 12 at
		// level 1, 2 against 5 at level 15.
		data.enemy_Min_fireRate_Per_Level = new[] { 8, 8, 7, 7, 6, 6, 5, 5, 4, 4, 3, 3, 2, 2, 2 };
		data.enemy_Max_fireRate_Per_Level = new[] { 12, 12, 11, 11, 10, 10, 9, 9, 8, 8, 7, 7, 6, 6, 5 };
		Make("ScoreManager", null, typeof(ScoreManager));

		// Host.Show prints this camera's field of view and its MotionBlur amount.
		var camera = Make("Main Camera", null, typeof(Camera), typeof(MotionBlur), typeof(ColorCorrectionEffect));
		camera.tag = "MainCamera";
		camera.GetComponent<ColorCorrectionEffect>().shader = new Shader { name = "Color Correction" };
		camera.GetComponent<ColorCorrectionEffect>().textureRamp = new Texture { name = "Ramp" };

		// A prefab is dropped from the scene once the builder returns, so these bullets exist only
		// as templates that other code is handed.
		var simpleBullet = Prefab("Bullet", "SimpleBullet", typeof(Rigidbody)).GetComponent<Rigidbody>();
		var heavyBullet = Prefab("HeavyBullet", "AverageBullet", typeof(Rigidbody)).GetComponent<Rigidbody>();
		var player = Prefab("Player", "Player", typeof(HealthManager));
		// SniperGun is made under the player prefab, so it is a prefab too; Host's shoot command
		// looks for its partColl.
		Make("SniperGun", player, typeof(partColl));
		var patrol = EnemyPrefab("EnemyPatrol", simpleBullet, 5);
		var tower = EnemyPrefab("EnemyTower", heavyBullet, 1000);
		// Only the walking script is turned off, so the tower still has its navigation agent, its
		// shooting and its hit handling.
		tower.GetComponent<MoveToWardsPlayer>().enabled = false;
		var parachute = EnemyPrefab("EnemyParachute", simpleBullet, 5);
		// The parachute enemy keeps its Animator and its Shoot but drops the four behaviours used
		// by the ground enemies; parashootEnemyController takes their place.
		foreach (var c in new Behaviour[] { parachute.GetComponent<NavMeshAgent>(), parachute.GetComponent<Enemy>(), parachute.GetComponent<MoveToWardsPlayer>(), parachute.GetComponent<enemyController>() })
		{
			c.enabled = false;
		}
		// The field names "pharachute" and "gun" must match parashootEnemyController exactly,
		// because Wire looks them up by reflection.
		Wire(parachute.AddComponent<parashootEnemyController>(), parachute, "pharachute gun");
		var vehicle = Prefab("EnemyVehicle", "Untagged", typeof(NavMeshAgent), typeof(vehicleController));
		// Vehicles move at 20, twice the 10 that EnemyPrefab gives foot enemies.
		vehicle.GetComponent<NavMeshAgent>().speed = 20f;
		var drive = vehicle.GetComponent<vehicleController>();
		drive.wheels = new Rotating[4];
		// Wheel1 to Wheel4 are children of the vehicle, so they are part of the prefab and are
		// copied with it.
		for (int i = 0; i < 4; i++) drive.wheels[i] = Make("Wheel" + (i + 1), vehicle, typeof(Rotating)).GetComponent<Rotating>();
		// Wire returns the one object it made, Commando, which is then tagged Enemy.
		Wire(drive, vehicle, "Commando", typeof(Enemy))[0].tag = "Enemy";
		// Points makes the unparented VehicleTarget1 and VehicleTarget2 at these positions.
		drive.target_Points = Points("VehicleTarget", V(10, 0, 45), V(-10, 0, 45));

		var game = Make("GameController", null, typeof(GameController)).GetComponent<GameController>();
		game.Player = player;
		// The second and third positions face 90 and 270 degrees about y; the first is left at
		// zero rotation.
		game.possiblePlayerPosition = Points("PlayerPosition", V(0, 10, 0), V(50, 10, 0), V(-50, 10, 0));
		game.possiblePlayerPosition[1].eulerAngles = V(0, 90, 0);
		game.possiblePlayerPosition[2].eulerAngles = V(0, 270, 0);
		game.assignedPosition = new int[4];
		game.time = 120;
		game.EnemyPatrol = patrol;
		game.EnemyTower = tower;
		game.EnemyParachute = parachute;
		game.EnemyVehicle = vehicle;
		game.AvailablePositionsForPatrol = Points("PatrolPoint", V(0, 0, 40), V(20, 0, 40), V(-20, 0, 40));
		game.AvailablePositionsForTower = Points("TowerPoint", V(30, 20, 60), V(-30, 20, 60), V(0, 25, 70));
		game.AvailablePositionsForParachute = Points("ParachutePoint", V(15, 80, 30), V(-15, 80, 30));
		game.AvailablePositionsForVehicle = Points("VehiclePoint", V(60, 0, 60), V(-60, 0, 60));
		// A null parent makes these top-level objects.
		Wire(game, null, "SpawnerObj enemiesWaveCount");
		Wire(game, null, "Civilian", typeof(PlaceObjectAccordinToPlayerPos), typeof(checkObjectposition));
		// Each civilian position lies 20 ahead of the player position with the same index: x is 0,
		// 50 and -50 in both lists.
		game.Civilian.GetComponent<PlaceObjectAccordinToPlayerPos>().position = new[] { V(0, 0, 20), V(50, 0, 20), V(-50, 0, 20) };

		// Each spawner is made under SpawnerObj and receives the same array object as
		// GameController, not a copy.
		var patrolSpawner = Make("EnemyGenerator", game.SpawnerObj, typeof(EnemyGenerator)).GetComponent<EnemyGenerator>();
		patrolSpawner.EnemyPatrol = patrol;
		patrolSpawner.AvailablePoint = game.AvailablePositionsForPatrol;
		var parachuteSpawner = Make("GenerateParachuteEnemy", game.SpawnerObj, typeof(GenerateParachuteEnemy)).GetComponent<GenerateParachuteEnemy>();
		parachuteSpawner.EnemyParachute = parachute;
		parachuteSpawner.AvailablePoint = game.AvailablePositionsForParachute;
		var towerSpawner = Make("GenerateTowerEnemy", game.SpawnerObj, typeof(GenerateTowerEnemy)).GetComponent<GenerateTowerEnemy>();
		towerSpawner.EnemyTower = tower;
		towerSpawner.AvailablePositions = game.AvailablePositionsForTower;
		var vehicleSpawner = Make("GenerateVehicleEnemy", game.SpawnerObj, typeof(GenerateVehicleEnemy)).GetComponent<GenerateVehicleEnemy>();
		vehicleSpawner.EnemyVehicle = vehicle;
		vehicleSpawner.InstantiatePoint = game.AvailablePositionsForVehicle;

		var helicopter = Make("Helicopter", null, typeof(helicopterController)).GetComponent<helicopterController>();
		helicopter.transform.localPosition = V(0, 40, 60);
		// The missile prefab has no components of its own.
		helicopter.missile = Prefab("Missile", "Untagged");
		Wire(helicopter, helicopter.gameObject, "SpawnerMissile");

		var canvas = Make("Canvas", null);
		var ui = canvas.AddComponent<UiController>();
		ui.cliplimit = 10;
		// The instruction screen hangs under the UI canvas, but it is wired into GameController.
		Wire(game, canvas, "InstructionScreen");
		Wire(game, game.InstructionScreen, "PatrolText towerText parachuteText vehicletext MissionReward_text CumulativeText MissionindexText", typeof(Text));
		Wire(ui, canvas, "InGameUi LevelFinishedScreen GameOverScreen RateUsPop splash RadarCam");
		Hide(Wire(ui, canvas, "PauseScreen AS_camera"));
		// This must follow the Wire above, which creates InGameUi; both controllers then hold the
		// same object.
		game.InGameUi = ui.InGameUi;
		// BloodEffect starts hidden inside the in-game UI.
		Hide(Wire(ui, ui.InGameUi, "BloodEffect"));
		Wire(ui, ui.InGameUi, "HealthButton pause_button CivilianHealthBar CvlHlthObj PlyrHlthObj HealthTittle");
		Wire(ui, ui.InGameUi, "PlayerHealthBar", typeof(Image));
		Wire(ui, ui.InGameUi, "time scoreText Enemytext PlayerhealthText civilianHealthText clipText totalAmotext TotalEnemies CoinsText", typeof(Text));
		Wire(ui, ui.LevelFinishedScreen, "LevelFinishedCoinsText LevelFinishedEnemiesText", typeof(Text));
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>
	/// Components are added in the order given.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		foreach (var type in components) g.AddComponent(type);
		return g;
	}

	/// <summary>
	/// Children made later under this object also count as prefabs, because Engine.IsPrefab walks
	/// up the parents when the scene is pruned.
	/// </summary>
	static GameObject Prefab(string name, string tag, params Type[] components)
	{
		var g = Make(name, null, components);
		g.tag = tag;
		Engine.Prefab(g);
		return g;
	}

	/// <summary>
	/// Patrol and parachute enemies pass 5 as range and towers pass 1000; the value is stored in
	/// enemyController.enemy_Min.
	/// </summary>
	static GameObject EnemyPrefab(string name, Rigidbody bullet, int range)
	{
		var g = Prefab(name, "Enemy", typeof(NavMeshAgent), typeof(MoveToWardsPlayer), typeof(Enemy), typeof(Animator), typeof(Shoot), typeof(enemyController));
		g.GetComponent<NavMeshAgent>().speed = 10f;
		var c = g.GetComponent<enemyController>();
		c.Bullet = bullet;
		c.enemy_Min = range;
		c.ShootScript = g.GetComponent<Shoot>();
		// The particle and SpawnerBullet objects become children of the enemy, so every copy gets
		// its own.
		Wire(c, g, "particle SpawnerBullet");
		return g;
	}

	// One object a field, named as the field, made under parent with the given components, and set into
	// the field: the object itself, its transform, or its component of the field's type.
	static GameObject[] Wire(Component owner, GameObject parent, string fields, params Type[] components)
	{
		// Names must be separated by single spaces, and each must name a public field of the
		// owner's class; otherwise GetField gives null and SetValue throws.
		var made = Array.ConvertAll(fields.Split(' '), name => Make(name, parent, components));
		foreach (var g in made)
		{
			var field = owner.GetType().GetField(g.name);
			// A GameObject field gets the object, a Transform field its transform, and any other
			// type a new component of that type, such as an Image on XP_Bar.
			field.SetValue(owner, field.FieldType == typeof(GameObject) ? g : field.FieldType == typeof(Transform) ? g.transform : (object)g.AddComponent(field.FieldType));
		}
		return made;
	}

	static void Hide(GameObject[] objects)
	{
		foreach (var g in objects) g.SetActive(false);
	}

	// A store screen's scroller with its items; only the first item's Animator starts enabled.
	static void Scroller(GameObject screen, Type type, string items)
	{
		var scroller = screen.AddComponent(type);
		// "Object1" and "Gun1" end in 1, so only the first item of each list starts with its
		// Animator enabled.
		foreach (var item in Wire(scroller, screen, items)) item.GetComponent<Animator>().enabled = item.name.EndsWith("1");
	}

	static Transform[] Points(string name, params Vector3[] at)
	{
		// Points("PatrolPoint", three positions) makes the unparented PatrolPoint1, PatrolPoint2
		// and PatrolPoint3.
		var points = new Transform[at.Length];
		for (int i = 0; i < at.Length; i++)
		{
			points[i] = Make(name + (i + 1), null).transform;
			points[i].position = at[i];
		}
		return points;
	}
}
