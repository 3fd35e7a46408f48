/*
 * Checks the game scene. Each test loads a level through Play, drives it with click, key, shoot,
 * collide and wait lines, and then reads HUD texts, PlayerPrefs, object counts by clone name and
 * some component fields. The briefing holds timeScale at 0, so most tests tap to play or press R
 * before anything moves. Several tests seed PlayerPrefs before Play to set up health packs,
 * ammunition or XP, and a few reach private members through reflection.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
	[Fact]
	public void BriefingShowsTheMissionAndHoldsTime()
	{
		// Level 2's briefing lists 3 patrols, 1 vehicle, a 10000 reward and 15000 cumulative
		// coins, and keeps time stopped until the tap.
		Play(2);
		Assert.True(Shown("InstructionScreen"));
		Assert.Equal("3", TextOf("PatrolText"));
		Assert.Equal("1", TextOf("vehicletext"));
		Assert.Equal("10000", TextOf("MissionReward_text"));
		Assert.Equal("15000", TextOf("CumulativeText"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TapToPlayStartsTheFirstWave()
	{
		Play(2);
		int patrols = Count("EnemyPatrol(Clone)");
		Do("click taptoPlay");
		Assert.False(Shown("InstructionScreen"));
		Assert.Equal(1f, Time.timeScale);
		// The tap must add a wave of three patrols to those already in the scene.
		Assert.Equal(patrols + 3, Count("EnemyPatrol(Clone)"));
	}

	[Fact]
	public void AWaveOfKillsBringsTheNextWave()
	{
		Play(6);
		Do("key T");
		Kill(5);
		// Splitting on the phrase yields one more piece than there are occurrences, so 2 means the
		// phrase was logged twice within these five kills.
		Assert.Equal(2, Log.ToString().Split("Wave is generated").Length - 1);
		Assert.Equal(0, ScoreManager.Instance.EnemyWaveCount);
	}

	[Fact]
	public void FewerOfAKindThanWavesStillComeInTheFirstWave()
	{
		Play(6);
		GameData.Instance.Set_EnemyTower(5, 1);
		Do("key T");
		// After the tower quantity is changed through GameData, pressing T must leave two towers
		// in the scene.
		Assert.Equal(2, Count("EnemyTower(Clone)"));
	}

	[Fact]
	public void AShotEnemyIsCountedAndGone()
	{
		Play(2);
		Do("click taptoPlay");
		var enemy = GameObject.Find("EnemyPatrol(Clone)");
		Do("shoot EnemyPatrol(Clone)");
		// This check depends on the stub Object's ==, under which a destroyed object equals null.
		// One kill scores 10.
		Assert.True(enemy == null);
		Assert.Equal("1", TextOf("Enemytext"));
		Assert.Equal("10", TextOf("scoreText"));
	}

	[Fact]
	public void LevelCompletePaysAndUnlocksTheNextMission()
	{
		Play(2);
		Do("click taptoPlay");
		// Six kills clear level 2, whose HUD total is 6. After 3.5 seconds the finished screen
		// shows the 15000 cumulative figure, while the saved balance grows only by the 10000
		// reward, from 1000 to 11000, and the mission states move on.
		Kill(6);
		Do("wait 3.5");
		Assert.True(Shown("LevelFinishedScreen"));
		Assert.Equal("15000", TextOf("LevelFinishedCoinsText"));
		Assert.Equal(11000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission3"));
		Assert.Equal("Completed", PlayerPrefs.GetString("Mission2"));
	}

	[Fact]
	public void NextLevelReplayAndMainMenu()
	{
		Play(2);
		// Next from the briefing loads mission 3, and Replay keeps it. Going to the menu must undo
		// the briefing's stopped time.
		Do("click FS_Next");
		Assert.Equal("3", TextOf("MissionindexText"));
		Do("click Replay");
		Assert.Equal("3", TextOf("MissionindexText"));
		Do("click On_MainMenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HudShowsTheCounters()
	{
		Play(2);
		// The values a fresh player sees: 1000 coins, a clip of 10, 100 in reserve and full
		// health.
		Assert.Equal("6", TextOf("TotalEnemies"));
		Assert.Equal("1000", TextOf("CoinsText"));
		Assert.Equal("10", TextOf("clipText"));
		Assert.Equal("100", TextOf("totalAmotext"));
		Assert.Equal("100%", TextOf("PlayerhealthText"));
	}

	[Theory]
	[InlineData("SimpleBullet", "95%")]
	[InlineData("AverageBullet", "95%")]
	[InlineData("Missile", "100%")]
	public void PlayerHitByTag(string tag, string health)
	{
		Play(2);
		// Each bullet kind takes 5 percent and shows the blood effect, while a missile takes
		// nothing here. After one second the effect must be gone in every case.
		Do("click taptoPlay", "collide Player(Clone) " + tag);
		Assert.Equal(health, TextOf("PlayerhealthText"));
		Assert.Equal(health == "95%", Shown("BloodEffect"));
		Do("wait 1");
		Assert.False(Shown("BloodEffect"));
	}

	[Theory]
	[InlineData(10, 2, "100%", 1)]
	[InlineData(10, 0, "50%", 0)]
	[InlineData(5, 2, "75%", 2)]
	public void HealthPackOnlyAtHalfHealthWithPacks(int hits, int packs, string health, int packsLeft)
	{
		// At 5 percent a hit, 10 hits leave 50% and show the button; H then restores 100% and
		// spends a pack (2 to 1), or does nothing when there are none. Five hits leave 75% with no
		// button, and the 2 packs stay.
		PlayerPrefs.SetInt("HealthPacks", packs);
		Play(2);
		Do("click taptoPlay");
		for (int i = 0; i < hits; i++) Do("collide Player(Clone) SimpleBullet");
		Assert.Equal(hits >= 10, Shown("HealthButton"));
		Do("key H");
		Assert.Equal(health, TextOf("PlayerhealthText"));
		Assert.Equal(packsLeft, PlayerPrefs.GetInt("HealthPacks"));
	}

	[Theory]
	[InlineData(30, 10, 20)]
	[InlineData(5, 5, 0)]
	public void EmptyClipReloadsFromTheReserve(int reserve, int clip, int reserveLeft)
	{
		Play(2);
		// Emptying the clip and waiting one short step refills it. From 30 in reserve, a full clip
		// of 10 leaves 20; from 5, all 5 go in and 0 remain.
		PlayerPrefs.SetInt("ClipAmount", 0);
		PlayerPrefs.SetInt("TotalAmo", reserve);
		Do("wait 0.02");
		Assert.Equal(clip, PlayerPrefs.GetInt("ClipAmount"));
		Assert.Equal(reserveLeft, PlayerPrefs.GetInt("TotalAmo"));
	}

	[Fact]
	public void KillsFillXpThenTheLevelAndTheLastEnemyShowsTheCamera()
	{
		// Starting at 0.95 of the level bar, four kills raise Level_Index to 2 and reset XP to 0.
		// AS_camera appears only with the fifth kill.
		PlayerPrefs.SetFloat("Level_Bar", 0.95f);
		Play(2);
		Do("click taptoPlay");
		Kill(4);
		Assert.Equal(0f, PlayerPrefs.GetFloat("XP"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level_Index"));
		Assert.False(Shown("AS_camera"));
		Kill(1);
		Assert.True(Shown("AS_camera"));
	}

	[Fact]
	public void PauseAndResume()
	{
		Play(2);
		Do("click taptoPlay", "key P");
		Assert.True(Shown("PauseScreen"));
		Assert.False(Shown("InGameUi"));
		Assert.Equal(0f, Time.timeScale);
		Do("key R");
		Assert.False(Shown("PauseScreen"));
		Assert.True(Shown("InGameUi"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void NoHealthLeftIsGameOver()
	{
		Play(2);
		Do("click taptoPlay");
		// Twenty hits at 5 percent take all 100 percent. The game-over screen, the missing player
		// and the counter are checked after 1.1 seconds.
		for (int i = 0; i < 20; i++) Do("collide Player(Clone) SimpleBullet");
		Do("wait 1.1");
		Assert.True(Shown("GameOverScreen"));
		Assert.False(Shown("Player(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameOverCounter"));
	}

	[Theory]
	[InlineData(1, 0, true)]
	[InlineData(1, 1, false)]
	[InlineData(0, 0, false)]
	public void RateUsOnlyFromTheSecondUnratedGameOver(int earlier, int rated, bool rateUs)
	{
		// The rows cover three cases. One earlier unrated game over gives the rate-us popup. A
		// rated player, or a first game over, gets the game-over screen instead.
		PlayerPrefs.SetInt("GameOverCounter", earlier);
		PlayerPrefs.SetInt("isRated", rated);
		Play(2);
		Do("click taptoPlay", "click GameOverCalled");
		Assert.Equal(rateUs, Shown("RateUsPop"));
		Assert.Equal(!rateUs, Shown("GameOverScreen"));
	}

	[Fact]
	public void BKeyZoomsIn()
	{
		Play(2);
		Do("key B");
		var camera = GameObject.FindGameObjectWithTag("MainCamera");
		// Compared exactly right after the key press, so the zoom must set these values at once.
		Assert.Equal(10f, camera.GetComponent<Camera>().fieldOfView);
		Assert.Equal(0.8f, camera.GetComponent<MotionBlur>().blurAmount);
	}

	[Fact]
	public void AKeyCallsTheAirstrike()
	{
		Play(2);
		Do("key A");
		Assert.Contains("AirStrike", Log.ToString());
	}

	[Fact]
	public void CivilianHitMovesItsBar()
	{
		Play(2);
		Do("click CivilianHealthReduceBySimpleBullet");
		Assert.Equal("95%", TextOf("civilianHealthText"));
		// One simple bullet takes the civilian to 95% and moves the bar to x = -10.5.
		Assert.Equal(-10.5f, GameObject.Find("CivilianHealthBar").transform.localPosition.x);
	}

	[Fact]
	public void PatrolEnemyWalksToThePlayerAndFires()
	{
		Play(2);
		// R sets timeScale back to 1, as the pause test shows, which lifts the briefing's stop
		// without a tap to play.
		Do("key R");
		var enemy = GameObject.Find("EnemyPatrol(Clone)");
		var player = GameObject.FindGameObjectWithTag("Player").transform.position;
		Do("wait 10");
		// After 10 seconds the patrol must be within 5 units of where the player stood, with its
		// shoot flag set and bullets in the scene.
		Assert.True(Vector3.Distance(enemy.transform.position, player) <= 5f);
		Assert.True(enemy.GetComponent<enemyController>().shoot);
		Assert.True(Count("Bullet(Clone)") > 0);
	}

	[Fact]
	public void ParachuteEnemyLandsAndTakesUpItsGun()
	{
		Play(2);
		Do("key R");
		var enemy = GameObject.Find("EnemyParachute(Clone)");
		Do("wait 6");
		Assert.True(enemy.transform.position.y <= 52f);
		Assert.False(Shown("pharachute"));
		Assert.True(enemy.GetComponent<enemyController>().enabled);
		Assert.True(enemy.GetComponent<MoveToWardsPlayer>().enabled);
	}

	[Fact]
	public void VehicleStopsItsWheelsAndGoesWithoutItsCommando()
	{
		Play(2);
		Do("key R");
		var vehicle = GameObject.Find("EnemyVehicle(Clone)");
		// The wheel is read before any wait. After 7 seconds the vehicle is within 1 unit of its
		// target and the wheel is disabled. Its rotation must then stay exactly the same, field
		// for field, through the commando's death. The vehicle still exists 3.9 seconds after the
		// shot and is gone 0.2 seconds later.
		var wheel = vehicle.GetComponent<vehicleController>().wheels[0];
		Do("wait 7");
		Assert.True(Vector3.Distance(vehicle.transform.position, vehicle.GetComponent<vehicleController>().Target.position) <= 1f);
		Assert.False(wheel.enabled);
		var turned = wheel.transform.rotation;
		Do("wait 1", "shoot Commando", "wait 3.9");
		Assert.Equal(turned, wheel.transform.rotation);
		Assert.True(vehicle != null);
		Do("wait 0.2");
		Assert.True(vehicle == null);
	}

	[Fact]
	public void HelicopterComesInAndFiresOneMissile()
	{
		Play(2);
		Do("key T", "wait 1");
		// One second after T, the helicopter's local z lies between 20 and 24, and exactly one
		// missile exists.
		Assert.InRange(GameObject.Find("Helicopter").transform.localPosition.z, 20f, 24f);
		Assert.Equal(1, Count("Missile(Clone)"));
	}

	[Fact]
	public void EachSpawnerPutsItsEnemyIn()
	{
		Play(2);
		// The property pattern checks the type and also that the spawner's enemy field is set.
		Assert.True(Object.FindObjectOfType(typeof(EnemyGenerator)) is EnemyGenerator { enemy: not null });
		Assert.Equal(1, Count("EnemyPatrol(Clone)"));
		Assert.Equal(1, Count("EnemyTower(Clone)"));
		Assert.Equal(1, Count("EnemyParachute(Clone)"));
		Assert.Equal(1, Count("EnemyVehicle(Clone)"));
	}

	[Fact]
	public void SpawnersStopAtTheLevelsLimit()
	{
		Play(1);
		// On level 1 the first patrol shot is replaced within 0.1 seconds and the second is not,
		// so the spawner stops after one replacement.
		Do("shoot EnemyPatrol(Clone)", "wait 0.1");
		Assert.Equal(1, Count("EnemyPatrol(Clone)"));
		Do("shoot EnemyPatrol(Clone)", "wait 0.1");
		Assert.Equal(0, Count("EnemyPatrol(Clone)"));
	}

	[Fact]
	public void TowerSpawnerGivesOneEnemyASecondAfterTheLastDied()
	{
		Play(8);
		// No tower 0.9 seconds after the kill, one at 1.1 seconds, and still only one at 3.1
		// seconds.
		Do("key R", "shoot EnemyTower(Clone)", "wait 0.9");
		Assert.Equal(0, Count("EnemyTower(Clone)"));
		Do("wait 0.2");
		Assert.Equal(1, Count("EnemyTower(Clone)"));
		Do("wait 2");
		Assert.Equal(1, Count("EnemyTower(Clone)"));
	}

	[Fact]
	public void PlayerFacesTheSpawnPointsDirection()
	{
		Play(2);
		var spawn = GameController.Instance.possiblePlayerPosition[GameController.Instance.asigned_Position];
		// A nonzero yaw keeps the check meaningful. Both angles come back in the range 0 to 360
		// and must agree to two decimal places.
		Assert.NotEqual(0f, spawn.eulerAngles.y);
		Assert.Equal(spawn.eulerAngles.y, GameController.Instance.playerObj.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void EnemyFiresAgainWithinTheLevelsFireRate()
	{
		Play(15);
		Do("key R", "wait 3.5");
		// Level 15: one heavy bullet by 3.5 seconds and a second by 6.5 seconds.
		Assert.Equal(1, Count("HeavyBullet(Clone)"));
		Do("wait 3");
		Assert.Equal(2, Count("HeavyBullet(Clone)"));
	}

	[Fact]
	public void CivilianIsPlacedByThePlayersPosition()
	{
		Play(2);
		var place = GameObject.Find("Civilian").GetComponent<PlaceObjectAccordinToPlayerPos>();
		// Vector3 defines no Equals, so the two positions must match as floats, field for field.
		Assert.Equal(place.position[GameController.Instance.asigned_Position], place.transform.position);
	}

	[Fact]
	public void ColourCorrectionSetsItsRamp()
	{
		Play(2);
		var effect = GameObject.Find("Main Camera").GetComponent<ColorCorrectionEffect>();
		// material is a non-public property of ImageEffectBase, so it is reached through
		// reflection. Assert.Same needs the very same texture object, not just an equal one.
		var material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(effect);
		Assert.Same(effect.textureRamp, material.GetTexture("_RampTex"));
	}

	[Fact]
	public void PositionAndParticleHitsAreLogged()
	{
		Play(2);
		// The civilian's position is logged in Vector3's one-decimal invariant format, so its own
		// ToString finds it in the log.
		Assert.Contains(GameObject.Find("Civilian").transform.position.ToString(), Log.ToString());
		Do("shoot Civilian");
		Assert.DoesNotContain("Collision!", Log.ToString());
		Do("shoot EnemyTower(Clone)");
		Assert.Contains("Collision!", Log.ToString());
	}

	[Fact]
	public void GameDataTotalsAreTheSumOfTheFourKinds()
	{
		Play(1);
		var data = GameData.Instance;
		// For levels 0 to 14, each total must equal the sum of the four enemy kinds, and each wave
		// count must be positive.
		Assert.All(Enumerable.Range(0, 15), i =>
		{
			Assert.Equal(data.Get_EnemyPatrolQuantity(i) + data.Get_EnemyTowerQuantity(i) + data.Get_EnemyParachuteQuantity(i) + data.Get_EnemyVehicleQuantity(i), data.Get_EnemiesAmount(i));
			Assert.True(data.Get_EnemiesWave(i) > 0);
		});
	}

	[Fact]
	public void FreeTargetSlotsAreEachHandedOutOnce()
	{
		Play(2);
		var game = GameController.Instance;
		// Asking once per slot must hand out each index exactly once: sorted, the answers equal 0
		// up to Length - 1, and every slot is then marked 1.
		var slots = Enumerable.Range(0, game.assignedPosition.Length).Select(i => game.get_free_target_index()).ToList();
		Assert.Equal(Enumerable.Range(0, game.assignedPosition.Length), slots.OrderBy(i => i));
		Assert.All(game.assignedPosition, taken => Assert.Equal(1, taken));
	}
}
