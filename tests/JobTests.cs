// One test a job that the scripts offer, through the example's scenes or an object
// built here, then the rules that the jobs rest on. The engine stand-in is static: one test at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so this runs before each one and resets the
	/// static engine before the scenes are registered again.
	/// </summary>
	public JobTests() {
		Engine.Clear();
		Scenes.Register();
	}

	/// <summary>
	/// A later press needs a call without the name in between, as the Escape and Fire2 tests do, so
	/// one held name across calls counts as one press.
	/// </summary>
	static void Frames(int count, params string[] held) {
		Scenes.Frames(count, held);
	}

	/// <summary>
	/// Loads the wave scene and runs its first frame.
	/// </summary>
	static GameManager Wave(string name = "wave1") {
		Application.LoadLevel(name);
		Frames(2);
		// Looks the manager up by name, so after a reload callers must find it again rather than
		// keep the old component.
		return GameObject.Find("Manager").GetComponent<GameManager>();
	}

	/// <summary>
	/// The object is named after the type, which lets tests check with GameObject.Find, for example
	/// "SimpleBullet", whether it was destroyed.
	/// </summary>
	static T Made<T>() where T : Component {
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static GameObject Touching(string tag, Vector3 at) {
		// Named after its tag, so Find(tag) shows whether a script destroyed it on contact.
		var thing = new GameObject(tag) { tag = tag };
		thing.AddComponent<Collider>();
		thing.transform.position = at;
		return thing;
	}

	static GameObject Spawn(GameManager game) {
		var spawner = game.ZombieSpawner.GetComponent<SpawnerManager>();
		// Clones the spawner's first zombie at the spawner's pose directly, without waiting on the
		// spawner's own timer.
		return Object.Instantiate(spawner.Zombie[0], spawner.transform.position, spawner.transform.rotation);
	}

	static int Count(string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	static string Printed(Action action) {
		// Both streams go into one writer; the finally puts them back even when the action throws,
		// so a failing assertion leaves the console working for later tests.
		TextWriter output = Console.Out, error = Console.Error, printed = new StringWriter();
		Console.SetOut(printed);
		Console.SetError(printed);
		try {
			action();
		} finally {
			Console.SetOut(output);
			Console.SetError(error);
		}
		return printed.ToString();
	}

	[Fact]
	public void WaveStartHoldsThePlayWhileTheWaveTextShowsThenSaves() {
		var game = Wave();
		Assert.Equal("wave1", game.LevelToLoad);
		Assert.False(game.DLight.active || game.ZombieSpawner.active || game.PlayingObject.active);
		game.GetComponent<PlayerManager>().gold = 7;
		// At the sixty frames a second that the FPS and scare tests imply, 177 frames is about
		// 2.95 s, still inside the wave text; 10 more pass three seconds, when the text hides and
		// play starts.
		Frames(175);
		Assert.True(game.WaveTxt.active);
		Assert.False(game.ZombieSpawner.active);
		Frames(10);
		Assert.False(game.WaveTxt.active);
		Assert.True(game.ZombieSpawner.active && game.PlayingObject.active);
		Assert.Equal(7, PlayerPrefs.GetInt("gold"));
	}

	[Fact]
	public void HudShowsScoreGoldFpsWaveAndBar() {
		var game = Wave();
		game.Score = 7;
		game.ZombieKilled = 5;
		game.GetComponent<PlayerManager>().gold = 3;
		Frames(2);
		Assert.Equal(("7", 7, "3"), (game.ScoreTxt.text, game.ScoreManager.Score, game.goldtxt.text));
		Assert.InRange(int.Parse(game.FPSTxt.text), 59, 60);
		Assert.Equal(("Wave 1", "Wave 1"), (game.WaveLevelTxt.text, game.WaveTxt.GetComponent<TextMesh>().text));
		// Five kills of the 20-kill target give 5 / 20 = 0.25.
		Assert.Equal(0.25f, game.WaveLevelUI.fillAmount);
	}

	[Fact]
	public void KillingTheTargetReloadsWaveOneAsTheNextWave() {
		var game = Wave();
		Assert.Equal((1, 20f), (game.WaveLevel, game.ZombieToKillInt));
		game.Score = 9;
		// Nineteen kills is one short of the target of 20, so the wave must not change yet.
		game.ZombieKilled = 19;
		Frames(1);
		Assert.Equal(1, game.WaveLevel);
		game.ZombieKilled = 20;
		Frames(2);
		// The reload replaced the scene, so the manager is fetched again; score 9 carries over
		// while kills start from 0 and the target rises from 20 to 25.
		game = GameObject.Find("Manager").GetComponent<GameManager>();
		Assert.Equal((2, 25f, 9, 0f), (game.WaveLevel, game.ZombieToKillInt, game.Score, game.ZombieKilled));
		Assert.Equal("Wave 2", game.WaveLevelTxt.text);
	}

	[Fact]
	public void SceneNamedWaveShowsItsNumberAndMovesOnPastTwentyTimesIt() {
		var game = Wave("wave3");
		// The wave3 threshold is 20 × 3 = 60; a score of exactly 60 stays, and only 61 moves on,
		// so the check is strictly greater.
		game.Score = 60;
		game.WaveManager();
		Assert.Equal("Wave 3", game.WaveTxt.GetComponent<TextMesh>().text);
		Frames(1);
		Assert.Equal("wave3", Application.loadedLevelName);
		game.Score = 61;
		game.WaveManager();
		Frames(1);
		Assert.Equal("wave4", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesBehindTheMenuAndEscapeAgainResumes() {
		var game = Wave();
		Frames(1, "Escape");
		Assert.True(game.Menu && game.MenuUI.active);
		Assert.False(game.Gun.active);
		Assert.Equal(0, Time.timeScale);
		// The empty frame releases Escape so the next call counts as a new press.
		Frames(1);
		Frames(1, "Escape");
		Assert.False(game.Menu || game.MenuUI.active);
		Assert.True(game.Gun.active);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScareButtonsSaveTheSettingThatShowsOrHidesThePicture() {
		var game = Wave();
		game.ScareOnManager();
		Frames(1);
		Assert.True(game.ScarePic.active);
		Assert.Equal(1, PlayerPrefs.GetInt("ScareOn"));
		game.ScareOffManager();
		Frames(1);
		Assert.False(game.ScarePic.active);
		Assert.Equal(0, PlayerPrefs.GetInt("ScareOn"));
	}

	[Fact]
	public void LikeAndRateOpenTheirAddresses() {
		var game = Wave();
		var printed = Printed(() => {
			game.Like();
			game.Rate();
		});
		// Compares the captured console lines, one per call, in call order.
		Assert.Equal(new[] { "open https://social.example/zombie-game-page", "open https://store.example/apps/details?id=com.example.zombiegame" }, printed.Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void MenuActionsResumeLevelTheViewAndResetProgress() {
		var game = Wave();
		Time.timeScale = 0;
		game.PlayManager();
		Assert.Equal(1, Time.timeScale);
		game.Player.localEulerAngles = new Vector3(10, 20, 30);
		game.ResetZRotaion();
		// Only the z angle is cleared; x and y are kept.
		Assert.Equal(new Vector3(10, 20, 0), game.Player.localEulerAngles);
		game.Reset();
		Assert.Equal((20f, 0, 0), (game.ZombieToKillInt, game.WaveLevel, game.Score));
	}

	[Fact]
	public void TwentyFire2PressesActivateTheCheat() {
		var game = Wave();
		// Nineteen press and release pairs leave the cheat off; the twentieth press turns it on,
		// so presses are counted, not held frames.
		for (int i = 0; i < 19; i++) {
			Frames(1, "Fire2");
			Frames(1);
		}
		Assert.False(game.CheatActivated);
		Frames(1, "Fire2");
		Assert.True(game.CheatActivated);
	}

	[Fact]
	public void GameManagerTakesFiftyGoldForACoin() {
		var game = Wave();
		Touching("coin", game.Player.position);
		Frames(1);
		Assert.Equal(50, game.gold);
		Assert.Null(GameObject.Find("coin"));
	}

	[Fact]
	public void PlayerManagerLoadsMirrorsAndSavesGoldWithEachCoin() {
		PlayerPrefs.SetInt("gold", 5);
		var game = Wave();
		var player = game.GetComponent<PlayerManager>();
		Assert.Equal(5, player.gold);
		Touching("coin", game.Player.position);
		Frames(1);
		Assert.Equal((6, 6), (player.gold, PlayerPrefs.GetInt("gold")));
		Assert.True(player.CoinPickUpSound.isPlaying);
		Assert.Null(GameObject.Find("coin"));
		Frames(1);
		// One more frame and GameManager's own gold matches the player's 6.
		Assert.Equal(6, game.gold);
	}

	[Fact]
	public void HitsTakeFiftyHpAnEnemyVibratesAndBelowZeroIsGameOver() {
		var game = Wave();
		var player = game.GetComponent<PlayerManager>();
		// With 100 of 100, one 50-point hit leaves 50 and a bar of 50 / 100 = 0.5.
		player.HP = player.MaxHP = 100;
		Touching("Enemybullet", game.Player.position);
		Frames(2);
		Assert.Equal((50f, 0.5f), (player.HP, player.HPUI.fillAmount));
		Assert.Contains("vibrate", Printed(() => {
			Touching("Enemy", game.Player.position);
			Frames(2);
		}));
		Assert.Equal(0, player.HP);
		// Exactly 0 HP is not yet game over; the next hit, taking HP below zero, loads GameOver.
		Assert.Equal("wave1", Application.loadedLevelName);
		Touching("Enemybullet", game.Player.position);
		Frames(2);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	static Gun MadeGun(string tag, bool vrUi) {
		var gun = new GameObject("Gun") { tag = tag };
		gun.AddComponent<Animator>();
		var script = gun.AddComponent<Gun>();
		script.BulletSound = gun.AddComponent<AudioSource>();
		// The bullet template is inactive, so Count("bullet"), which sees only active objects,
		// counts fired copies and not the template.
		script.Bullet = new GameObject("bullet") { tag = "bullet", active = false };
		script.BulletSpawner = gun.transform;
		script.ReloadingText = new GameObject("ReloadingText") { active = false };
		script.VRUI = new GameObject("VRUI") { active = vrUi };
		return script;
	}

	[Fact]
	public void HeldFire1EmptiesTheMagazineAtTheCooldownThenReloadsForTwoSeconds() {
		var gun = MadeGun("MachineGun", false);
		Frames(10, "Fire1");
		// Ten held frames give a single bullet.
		Assert.Equal(1, Count("bullet"));
		Assert.True(gun.BulletSound.isPlaying && gun.Ani.enabled);
		Frames(280, "Fire1");
		// After 290 held frames the 35-round magazine is empty, Ammo has gone one past 0 to -1,
		// and the reload has begun.
		Assert.Equal((35, -1), (Count("bullet"), gun.Ammo));
		Assert.True(gun.Reloading && gun.ReloadingText.active);
		// 120 frames, two seconds, fire nothing new and end with the magazine refilled to 35.
		Frames(120);
		Assert.Equal(35, Count("bullet"));
		Assert.Equal(35, gun.Ammo);
		Assert.False(gun.Reloading || gun.ReloadingText.active);
	}

	[Theory]
	[InlineData("Pm40", 7, 1f)]
	[InlineData("ScifiRiple", 10, 0.7f)]
	[InlineData("SubMachineGun", 30, 0.2f)]
	[InlineData("MachineGun", 35, 0.1f)]
	[InlineData("ShotGun", 7, 1f)]
	[InlineData("RocketLauncher", 1, 1f)]
	[InlineData("Untagged", 30, 1f)]
	public void EachGunTagSetsItsMagazineAndCooldown(string tag, int magazine, float cooldown) {
		var gun = MadeGun(tag, false);
		Frames(1);
		// Ammo starts full; an unknown tag falls back to 30 rounds and a 1 s cooldown.
		Assert.Equal((magazine, magazine, cooldown), (gun.Ammo, gun.BulletPerMagazine, gun.FiringSpeedReloader));
	}

	[Fact]
	public void WithTheVrUiOnEachPressFiresOnce() {
		MadeGun("MachineGun", true);
		// Twenty idle frames first; with the VR UI on, 60 held frames fire once, and only a
		// release and new press fires again.
		Frames(20);
		Frames(60, "Fire1");
		Assert.Equal(1, Count("bullet"));
		Frames(1);
		Frames(1, "Fire1");
		Assert.Equal(2, Count("bullet"));
	}

	[Fact]
	public void GazeOnAZombieFiresTheGunWhoseShotsKillIt() {
		var game = Wave();
		var gun = game.Gun.GetComponent<Gun>();
		// 240 frames pass the wave text with the magazine still full at 35.
		Frames(240);
		Assert.Equal(35, gun.Ammo);
		Spawn(game);
		Frames(1);
		Assert.Equal(34, gun.Ammo);
		// The next shot waits out the whole 0.1 s cooldown.
		Frames(4);
		Assert.Equal(34, gun.Ammo);
		// Fifty-five more frames of fire are enough to kill the zombie, scoring 1.
		Frames(55);
		Assert.Equal(1, game.Score);
	}

	[Fact]
	public void AutoFireKeepsTheCooldownMagazineAndReload() {
		var gun = MadeGun("RocketLauncher", false);
		Frames(1);
		// Straight after start the cooldown has not run out, so nothing fires; zeroing FiringSpeed
		// clears the wait for the next call.
		gun.AutoFire1(1);
		Assert.Equal(0, Count("bullet"));
		gun.FiringSpeed = 0;
		gun.AutoFire1(1);
		Assert.Equal((0, 1), (gun.Ammo, Count("bullet")));
		gun.FiringSpeed = 0;
		gun.AutoFire1(1);
		Assert.True(gun.ReloadingText.active);
		gun.FiringSpeed = 0;
		gun.AutoFire1(1);
		gun.FiringSpeed = 0;
		gun.AutoFireManager();
		// Calls made on an empty magazine bring Ammo to -1 and fire no second rocket.
		Assert.Equal((-1, 1), (gun.Ammo, Count("bullet")));
		Frames(125);
		gun.FiringSpeed = 0;
		// After 125 frames the reload has refilled the magazine to 1; a call with 0 fires nothing,
		// and the next AutoFireManager call fires it, giving Ammo 0 and 2 bullets.
		gun.AutoFire1(0);
		Assert.Equal((1, 1), (gun.Ammo, Count("bullet")));
		gun.FiringSpeed = 0;
		gun.AutoFireManager();
		Assert.Equal((0, 2), (gun.Ammo, Count("bullet")));
	}

	static GunManager MadeGunManager(string tag) {
		var gun = new GameObject("GunManager") { tag = tag };
		var script = gun.AddComponent<GunManager>();
		script.BulletSound = gun.AddComponent<AudioSource>();
		script.Bullet = new GameObject("bullet") { tag = "bullet", active = false };
		script.BulletSpawner = gun.transform;
		return script;
	}

	[Fact]
	public void GunManagerFiresByItsTagAndOldVersionAddsAShotEachPress() {
		var gun = MadeGunManager("ScifiRiple");
		Frames(3, "Fire1");
		// Three held frames give a ScifiRiple one shot, while Pm40 fires on each of its three
		// frames, reaching 4.
		Assert.Equal(1, Count("bullet"));
		gun.gameObject.tag = "Pm40";
		Frames(3, "Fire1");
		Assert.Equal(4, Count("bullet"));
		gun.OldVersion = true;
		Frames(1);
		Frames(1, "Fire1");
		// With OldVersion on, one fresh press adds two bullets, reaching 6.
		Assert.Equal(6, Count("bullet"));
		gun.gameObject.tag = "Untagged";
		// An untagged GunManager fires on Mouse0.
		Frames(1, "Mouse0");
		Assert.Equal(7, Count("bullet"));
	}

	[Fact]
	public void GunManagerSubMachineGunReloadsForTwoSecondsAfterItsMagazine() {
		var gun = MadeGunManager("SubMachineGun");
		gun.SubMachineGunMagazine = 1;
		Frames(150, "Fire1");
		Assert.Equal(1, Count("bullet"));
		Assert.True(gun.Reloading);
		// One round empties the magazine, which is already back at 30 while Reloading is still
		// set.
		Assert.Equal(30, gun.SubMachineGunMagazine);
		Frames(120, "Fire1");
		// The next 120 held frames still fire nothing; the shot after them draws the magazine to
		// 29.
		Assert.Equal(1, Count("bullet"));
		Frames(60, "Fire1");
		Assert.Equal((2, 29), (Count("bullet"), gun.SubMachineGunMagazine));
	}

	[Fact]
	public void SpawnerSendsAZombieFiveSecondsInThenEveryThreeToSeven() {
		var game = Wave();
		Frames(180);
		// Play has started by frame 180; turning off FireSender keeps the gun from shooting
		// spawned zombies so they can be counted.
		game.Gun.GetComponent<FireSender>().enabled = false;
		Frames(290);
		Assert.Equal(0, Count("Enemy"));
		Frames(20);
		// None after 290 frames and one after 310, about five seconds into play.
		Assert.Equal(1, Count("Enemy"));
		Frames(170);
		Assert.Equal(1, Count("Enemy"));
		Frames(260);
		// No second zombie within 170 more frames (about 2.8 s), yet 2 or 3 after 260 more, since
		// each wait falls between three and seven seconds.
		Assert.InRange(Count("Enemy"), 2, 3);
	}

	[Fact]
	public void SpawnerWaitsWhileTenPlusNEnemiesExistOrThePlayerIsWithinEight() {
		var game = Wave();
		Frames(180);
		game.Gun.GetComponent<FireSender>().enabled = false;
		var spawner = game.ZombieSpawner.GetComponent<SpawnerManager>();
		void TrySpawn() {
			Frames(2);
			// Zeroing the timer makes the spawner try on the next frame instead of waiting out its
			// delay.
			spawner.TimeToSpawn = 0;
			Frames(1);
		}
		var crowd = Enumerable.Range(0, 11).Select(i => new GameObject("crowd") { tag = "Enemy" }).ToList();
		TrySpawn();
		// Eleven enemies is 10 + 1 for wave 1, so no zombie is added.
		Assert.Equal(11, Count("Enemy"));
		Object.Destroy(crowd[0]);
		Object.Destroy(crowd[1]);
		game.Player.position = spawner.transform.position - new Vector3(0, 0, 8);
		TrySpawn();
		// Two destroyed leaves 9, but a player exactly 8 away still blocks the spawn.
		Assert.Equal(9, Count("Enemy"));
		game.Player.position = spawner.transform.position - new Vector3(0, 0, 9);
		TrySpawn();
		// At 9 away the spawn goes ahead, making 10.
		Assert.Equal(10, Count("Enemy"));
	}

	[Fact]
	public void ZombieMovesAtATenthOfTheSavedWaveFiresAndShowsItsHp() {
		var game = Wave();
		PlayerPrefs.SetInt("WaveLevel", 7);
		var zombie = Spawn(game).GetComponent<EnemyAI>();
		// Out of the gun's line, so it lives to fire.
		zombie.transform.position = new Vector3(5, 0.6f, 12);
		Frames(1);
		// A saved WaveLevel of 7 gives 7 / 10 = 0.7.
		Assert.Equal(0.7f, zombie.Agent.speed);
		zombie.HP = 25;
		Frames(1);
		// 25 HP of a full 100 gives 0.25.
		Assert.Equal(0.25f, zombie.HPUI.fillAmount);
		Frames(240);
		Assert.True(Count("Enemybullet") > 0);
	}

	[Fact]
	public void BulletTakesFiftyHpExplodesAndIsDestroyed() {
		var game = Wave();
		var zombie = Spawn(game).GetComponent<EnemyAI>();
		Touching("bullet", zombie.transform.position);
		Frames(1);
		// One bullet takes a 100-HP zombie to 50.
		Assert.Equal(50, zombie.HP);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		Assert.Null(GameObject.Find("bullet"));
	}

	[Fact]
	public void ZombieDiesOnceScoresAndDropsACoinAfterFiveSeconds() {
		var game = Wave();
		var zombie = Spawn(game).GetComponent<EnemyAI>();
		zombie.HP = 0;
		Frames(2);
		zombie.HP = -50;
		Frames(1);
		// Driving HP lower after death scores nothing more, so death counts once.
		Assert.Equal((1, 1f), (game.Score, game.ZombieKilled));
		Assert.False(zombie.Agent.enabled);
		// The zombie drops its Enemy tag, so Count("Enemy") and the spawner's limit no longer see
		// it.
		Assert.Equal("Untagged", zombie.gameObject.tag);
		Assert.True(zombie.Ani.GetBool("die"));
		for (int i = 0; i < 290; i++) {
			Frames(1);
			Assert.Equal(0, Count("Enemybullet"));
		}
		// No enemy bullets and no coin through 290 frames; by 310 frames, about five seconds, the
		// zombie is gone and one coin has dropped.
		Assert.Equal(0, Count("coin"));
		Frames(20);
		Assert.Null(GameObject.Find("Zombie0(Clone)"));
		Assert.Equal(1, Count("coin"));
	}

	[Fact]
	public void ScarePictureShowsOnBothEyesForThreeSecondsFirstAfterFifty() {
		var game = Wave();
		game.ScareOnManager();
		var scare = game.ScarePic.GetComponent<ScarePicManager>();
		Image left = scare.ScarePicLeft.GetComponent<Image>(), right = scare.ScarePicRight.GetComponent<Image>();
		// 49 seconds show nothing; the next 90 frames, reaching 50.5 s, show the picture and
		// vibrate.
		Frames(60 * 49);
		Assert.False(left.enabled);
		Assert.Contains("vibrate", Printed(() => Frames(90)));
		Assert.True(left.enabled && right.enabled);
		Assert.Same(scare.ScarePics[scare.ScarePicsInt], left.sprite);
		Assert.Same(left.sprite, right.sprite);
		// Both eyes show the current picture and the source plays the clip at the same index.
		Assert.Same(scare.ScareAudio[scare.ScarePicsInt], scare.GetComponent<AudioSource>().clip);
		Assert.True(scare.GetComponent<AudioSource>().isPlaying);
		Frames(180);
		// Three seconds later both eyes are hidden again.
		Assert.False(left.enabled || right.enabled);
	}

	[Theory]
	[InlineData(6, 0)]
	[InlineData(7, 1)]
	public void ScarePicturesSixAndSevenReuseTheFirstClips(int picture, int clip) {
		var game = Wave();
		game.ScareOnManager();
		Frames(1);
		var scare = game.ScarePic.GetComponent<ScarePicManager>();
		scare.ScarePicsInt = picture;
		Frames(1);
		Assert.Same(scare.ScarePics[picture], scare.ScarePicLeft.GetComponent<Image>().sprite);
		Assert.Same(scare.ScarePics[picture], scare.ScarePicRight.GetComponent<Image>().sprite);
		// Picture 6 plays clip 0 and picture 7 plays clip 1.
		Assert.Same(scare.ScareAudio[clip], scare.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void SpriteScareShowsItsTextureForThreeSecondsFirstAfterFifty() {
		var screen = Made<GUITexture>();
		screen.enabled = false;
		var audio = screen.gameObject.AddComponent<AudioSource>();
		var scare = screen.gameObject.AddComponent<ScarePicManagerSprite>();
		scare.ScarePics = Enumerable.Range(0, 6).Select(i => new Texture2D()).ToArray();
		scare.ScareAudio = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();
		// 2990 frames is about 49.8 s, just short of the first scare.
		Frames(2990);
		Assert.False(screen.enabled);
		Assert.Contains("vibrate", Printed(() => Frames(20)));
		Assert.True(screen.enabled && audio.isPlaying);
		Assert.Same(scare.ScarePics[scare.ScarePicsInt], screen.texture);
		Assert.Same(scare.ScareAudio[scare.ScarePicsInt], audio.clip);
		Frames(180);
		Assert.False(screen.enabled);
	}

	[Fact]
	public void BulletFliesForwardUntilItsLifeTimeOrDistanceRunsOut() {
		var bullet = Made<SimpleBullet>();
		Frames(6);
		// One unit in 6 frames is 10 units a second along z.
		Assert.Equal(1, bullet.transform.position.z, 3);
		Frames(21);
		Assert.NotNull(GameObject.Find("SimpleBullet"));
		Frames(6);
		// Still present at 27 frames and gone by 33, a lifetime of about half a second.
		Assert.Null(GameObject.Find("SimpleBullet"));
		bullet = Made<SimpleBullet>();
		bullet.dist = 0.4f;
		Frames(2);
		Assert.NotNull(GameObject.Find("SimpleBullet"));
		Frames(1);
		// With dist 0.4 it survives two frames (about 0.33 units) and is gone after the third (0.5
		// units).
		Assert.Null(GameObject.Find("SimpleBullet"));
	}

	[Fact]
	public void AutoDestroyWithTimeDestroysItsObjectAfterItsTime() {
		Made<AutoDestroyWithTime>();
		Frames(54);
		Assert.NotNull(GameObject.Find("AutoDestroyWithTime"));
		Frames(12);
		// Present at 54 frames and gone by 66, about one second.
		Assert.Null(GameObject.Find("AutoDestroyWithTime"));
	}

	[Fact]
	public void CoinsSpawnerDropsItsCoinsLessTheStartingCount() {
		var spawner = Made<CoinsSpawner>();
		spawner.Coin = new GameObject("coin") { tag = "coin", active = false };
		spawner.CoinInt = 5;
		spawner.i = 2;
		spawner.transform.position = new Vector3(1, 2, 3);
		Frames(1);
		var coins = GameObject.FindGameObjectsWithTag("coin");
		// CoinInt 5 less i 2 gives 3 coins, each at the spawner's z of 3.
		Assert.Equal(3, coins.Length);
		Assert.All(coins, coin => Assert.Equal(3, coin.transform.position.z));
	}

	[Fact]
	public void RotateClearsXTurnsYBySpeedAndPinsZ() {
		var rotate = Made<Rotate>();
		rotate.transform.localEulerAngles = new Vector3(30, 0, 0);
		Frames(2);
		var angles = rotate.transform.localEulerAngles;
		Assert.Equal(0, angles.x, 3);
		Assert.Equal(10, angles.y, 3);
		// Two frames clear the x of 30, turn y to 10 and set z to 270.
		Assert.Equal(270, angles.z, 3);
	}

	[Fact]
	public void LookAtTargetFacesItsTarget() {
		var look = Made<LookAtTarget>();
		look.target = new GameObject("target").transform;
		look.target.position = new Vector3(2, 1, 2);
		Frames(1);
		var forward = look.transform.forward;
		Assert.Equal(2 / 3f, forward.x, 4);
		Assert.Equal(1 / 3f, forward.y, 4);
		// From the origin the target (2, 1, 2) is 3 away, so the unit forward is (2/3, 1/3, 2/3).
		Assert.Equal(2 / 3f, forward.z, 4);
	}

	[Fact]
	public void EscapeSwapsVrAndArAndTheSwapperSurvivesTheLoads() {
		var swap = Made<ARTOVR>();
		Frames(1, "Escape");
		Assert.Equal(("cam", true, false), (Application.loadedLevelName, swap.AR, swap.VR));
		Frames(1);
		Frames(1, "Escape");
		Assert.Equal(("wave1", false, true), (Application.loadedLevelName, swap.AR, swap.VR));
		// The swapper was made outside any scene yet is still found after two loads.
		Assert.NotNull(GameObject.Find("ARTOVR"));
	}

	[Fact]
	public void SplashLoadsItsLevel() {
		Application.LoadLevel("splash");
		Frames(122);
		// 122 frames, about two seconds, take the splash to wave1 with its manager.
		Assert.Equal("wave1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Manager"));
	}

	[Fact]
	public void TextureScrollsAlongOneAxisAtItsSpeed() {
		var scroller = Made<texturescroller>();
		scroller.gameObject.AddComponent<Renderer>();
		Frames(60);
		var offset = scroller.rend.material.GetTextureOffset("_MainTex");
		Assert.Equal(0.5f, offset.x, 3);
		Assert.Equal(0, offset.y);
		scroller.horscroll = false;
		scroller.verscroll = true;
		Frames(60);
		offset = scroller.rend.material.GetTextureOffset("_MainTex");
		Assert.Equal(0, offset.x);
		// One second of horizontal scroll gives x 0.5; after switching, x reads 0 and y reads 1
		// after the next second.
		Assert.Equal(1, offset.y, 3);
	}

	[Fact]
	public void FinderCountsWhatIsLoadedListsTheSceneAndTurnsOffTheSpringsItFound() {
		var hinge = Made<HingeJoint>();
		Made<Camera>();
		var finder = Made<ObjectWithScriptFinder>();
		finder.ObjectFind = new[] { new NamedBoolean() };
		var later = Made<HingeJoint>();
		new Texture2D();
		var printed = Printed(() => Frames(1));
		// Everything made counts: 4 game objects, 8 components (a Transform and one script each)
		// and 1 texture give 13.
		Assert.Equal("All 13\nTextures 1\nAudioClips 0\nMeshes 0\nMaterials 0\nGameObjects 4\nComponents 8\n", printed);
		Assert.Single(finder.ObjectWithCamera);
		Assert.Equal(4, finder.AllObject.Length);
		Assert.False(hinge.useSpring || later.useSpring);
		var last = Made<HingeJoint>();
		Frames(1);
		// The finder acted in its first frame, so the joint made before then lost its spring while
		// one made afterwards keeps it.
		Assert.True(last.useSpring);
	}
}
