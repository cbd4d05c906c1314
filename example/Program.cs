// The start: does the host's part of the engine. It builds the scenes that the scripts expect from the
// real classes, wired as their inspector would be, runs frames and feeds typed input.
// Each line of standard input is `[frames] [name ...]`: that many frames of 1/60 s (1 without a number)
// with each named button or key held; a name that is a public method of GameManager is called once
// first, as its menu button would. A status line is printed after each line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes {
	static readonly string[] Buttons = { "Fire1", "Fire2", "Escape", "Mouse0" };

	public static void Register() {
		Engine.BuildScene = name => {
			if (name == "splash") new GameObject("splash").AddComponent<splash>().LevelToLoad = "wave1";
			if (name.StartsWith("wave")) Wave();
		};
	}

	static T Add<T>(string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject At(GameObject thing, float x, float y, float z) {
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	/// <summary>
	/// A prefab: an inactive template, cloned active by Instantiate.
	/// </summary>
	static GameObject Prefab(string name, string tag, float radius) {
		var prefab = new GameObject(name) { tag = tag, active = false };
		if (radius > 0) prefab.AddComponent<Collider>().radius = radius;
		return prefab;
	}

	static GameObject Bullet(string tag, float speed, float lifeTime) {
		var prefab = Prefab(tag, tag, 0.1f);
		var bullet = prefab.AddComponent<SimpleBullet>();
		bullet.speed = speed;
		bullet.lifeTime = lifeTime;
		return prefab;
	}

	/// <summary>
	/// The player stands at the origin with the gun at eye height looking along z; the zombies spawn
	/// 12 units ahead in its line, where its shots reach them, and face the player, whom theirs reach.
	/// </summary>
	static void Wave() {
		var manager = new GameObject("Manager") { tag = "Player" };
		manager.AddComponent<Collider>();
		var game = manager.AddComponent<GameManager>();
		var player = manager.AddComponent<PlayerManager>();
		player.HPUI = Add<Image>("HPBar");
		player.GameM = manager;
		player.CoinPickUpSound = Add<AudioSource>("CoinPickUpSound");
		game.ScoreTxt = Add<TextMesh>("ScoreTxt");
		game.FPSTxt = Add<Text>("FPSTxt");
		game.goldtxt = Add<Text>("goldtxt");
		game.WaveTxt = Add<TextMesh>("WaveTxt").gameObject;
		game.WaveLevelTxt = Add<Text>("WaveLevelTxt");
		game.WaveLevelUI = Add<Image>("WaveLevelUI");
		game.DLight = new GameObject("Directional Light");
		game.MenuUI = new GameObject("MenuUI") { active = false };
		game.Player = manager.transform;
		game.ScoreManager = Add<ScoreManager>("ScoreManager");

		var gunObject = At(new GameObject("Gun") { tag = "MachineGun" }, 0, 0.6f, 0);
		gunObject.AddComponent<Animator>().enabled = false;
		var gun = gunObject.AddComponent<Gun>();
		gunObject.AddComponent<FireSender>();
		gun.BulletSound = gunObject.AddComponent<AudioSource>();
		gun.Bullet = Bullet("bullet", 40, 1);
		gun.BulletSpawner = At(new GameObject("BulletSpawner"), 0, 0.3f, 0).transform;
		gun.ReloadingText = new GameObject("ReloadingText") { active = false };
		gun.VRUI = new GameObject("VRUI");
		game.Gun = game.PlayingObject = gunObject;

		var spawner = At(new GameObject("ZombieSpawner"), 0, 0.6f, 12).AddComponent<SpawnerManager>();
		spawner.WaveLevel = game.WaveLevelTxt;
		game.ZombieSpawner = spawner.gameObject;
		var explosion = Prefab("Explosion", "Untagged", 0);
		explosion.AddComponent<AutoDestroyWithTime>();
		var coin = Prefab("GoldCoin", "coin", 0.3f);
		coin.AddComponent<Rotate>();
		var enemyBullet = Bullet("Enemybullet", 10, 2);
		spawner.Zombie = Enumerable.Range(0, 5).Select(i => {
			var zombie = Prefab("Zombie" + i, "Enemy", 0);
			var ai = zombie.AddComponent<EnemyAI>();
			ai.Agent = zombie.AddComponent<NavMeshAgent>();
			ai.Ani = zombie.AddComponent<Animator>();
			zombie.AddComponent<CapsuleCollider>();
			zombie.AddComponent<Rigidbody>();
			ai.HPUI = zombie.AddComponent<Image>();
			zombie.AddComponent<LookAtTarget>().target = manager.transform;
			ai.Explosion = explosion;
			ai.Bullet = enemyBullet;
			ai.BulletSpawner = zombie.transform;
			ai.GoldCoin = coin;
			return zombie;
		}).ToArray();

		var scare = new GameObject("ScarePic");
		scare.AddComponent<AudioSource>();
		var scares = scare.AddComponent<ScarePicManager>();
		scares.ScarePics = Enumerable.Range(0, 8).Select(i => new Sprite()).ToArray();
		scares.ScareAudio = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();
		scares.ScarePicLeft = Add<Image>("ScarePicLeft").gameObject;
		scares.ScarePicRight = Add<Image>("ScarePicRight").gameObject;
		scares.ScarePicLeft.GetComponent<Image>().enabled = scares.ScarePicRight.GetComponent<Image>().enabled = false;
		game.ScarePic = scare;
	}

	public static void Frames(int count, params string[] held) {
		for (int i = 0; i < count; i++) Engine.Step(1f / 60, held);
	}

	public static string Status() {
		var manager = GameObject.Find("Manager");
		if (manager == null) return Application.loadedLevelName;
		var game = manager.GetComponent<GameManager>();
		var wave = game.WaveTxt.active ? game.WaveTxt.GetComponent<TextMesh>().text : "-";
		return $"{Application.loadedLevelName} | wave text {wave} | kills {game.ZombieKilled} of {game.ZombieToKillInt} | score {game.ScoreTxt.text} | gold {game.goldtxt.text}"
			+ $" | HP {manager.GetComponent<PlayerManager>().HP} | ammo {game.Gun.GetComponent<Gun>().Ammo} | menu {game.MenuUI.active} | scare {game.ScarePic.active}";
	}

	public static void Main() {
		Register();
		Application.LoadLevel("splash");
		do Frames(1); while (Application.loadedLevelName == "splash");
		string line;
		while ((line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || !int.TryParse(words[0], out int frames)) frames = 1;
			foreach (var word in words) {
				var button = typeof(GameManager).GetMethod(word, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				var manager = GameObject.Find("Manager");
				if (button != null && manager != null) button.Invoke(manager.GetComponent<GameManager>(), null);
			}
			Frames(frames, words.Intersect(Buttons).ToArray());
			Console.WriteLine(Status());
		}
	}
}
