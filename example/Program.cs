// The start: plays the Unity engine's part for the game's scripts. It registers the scenes, runs frames and feeds typed input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Reads one command per line until a frame quits or input ends; axis names may contain spaces,
	/// so "axis Mouse X 5" sets Mouse X to 5, and hold uses the non-short-circuit &amp; so the key
	/// also goes into pressed when it is already held.
	/// </summary>
	public static void Main(string[] args)
	{
		// Register has to run first, because the scene table starts empty and every name would be
		// refused below.
		Register();
		string scene = args.Length > 0 ? args[0] : "startScene";
		if (!Application.scenes.ContainsKey(scene))
		{
			Console.WriteLine("No scene named " + scene);
			return;
		}
		Application.Open(scene);
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			// A blank line has no words, so command is null and the line is skipped without a
			// message.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.FirstOrDefault(), last = words.LastOrDefault();
			if (command == "frames" && words.Length == 2 && int.TryParse(last, out int frames))
				for (int i = 0; i < frames && !Application.hasQuit; i++)
					Application.Frame();
			else if (words.Length == 2 && Enum.TryParse(last, true, out KeyCode key) && command is "key" or "hold" or "release")
				_ = command == "key" ? Input.pressed.Add(key) : command == "hold" ? Input.held.Add(key) & Input.pressed.Add(key) : Input.held.Remove(key);
			else if (command == "axis" && words.Length > 2 && float.TryParse(last, out float value))
				Input.axes[string.Join(" ", words[1..^1])] = value;
			else if (command == "click" && words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(last, out float y))
				Input.click = new Vector3(x, y, 0);
			else if (command == "show" && words.Length == 1)
			{
				// Prefabs are left out, and the draws are those of the last frame run, since each
				// frame clears them before OnGUI.
				foreach (GameObject g in GameObject.Live)
					Console.WriteLine(g.name + " [" + g.tag + "] at " + g.transform.position + " turned " + g.transform.eulerAngles);
				GUI.draws.ForEach(Console.WriteLine);
			}
			else if (command != null)
				Console.WriteLine("Can't read: " + line);
		}
	}

	static GameObject Make(string name, string tag, float x, float y, float z, bool prefab = false)
	{
		// The prefab flag is set before any component is added, so AddComponent skips Awake on
		// prefabs.
		var made = new GameObject(name) { tag = tag, prefab = prefab };
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	/// <summary>
	/// Takes x, z pairs at y = 0: Points("friendlySpawn", 10, 0, 0, 10) makes (10, 0, 0) and (0, 0,
	/// 10), and an odd last value is dropped.
	/// </summary>
	static Transform[] Points(string name, params float[] xz) =>
		Enumerable.Range(0, xz.Length / 2).Select(i => Make(name, "Untagged", xz[2 * i], 0, xz[2 * i + 1]).transform).ToArray();

	// The scenes of the game, built from its own components.
	public static void Register()
	{
		Application.scenes["startScene"] = () =>
		{
			new GameObject("menu").AddComponent<startGame>();
			var music = new GameObject("music");
			// On live objects AddComponent calls Awake at once, so the AudioSource is already
			// there when AudioController's Awake runs.
			music.AddComponent<AudioSource>();
			music.AddComponent<AudioController>();
		};
		Application.scenes["loseScene"] = () => new GameObject("menu").AddComponent<loseGame>();
		Application.scenes["mainScene"] = () =>
		{
			Make("castle", "Untagged", 0, 0, 0).AddComponent<castle>();
			var manager = Make("GameManager", "GameManager", 0, 0, 0);
			manager.AddComponent<ItemList>();
			manager.AddComponent<inventory>();

			var player = Make("player", "Player", 0, 0, -15);
			var movement = player.AddComponent<Movement>();
			movement.walkSpeed = 5;
			movement.runSpeed = 10;
			movement.jumpSpeed = 10;
			movement.dashSpeed = 20;
			movement.rate = 1;
			var rotation = player.AddComponent<Rotation>();
			rotation.sensitivityX = 2;
			rotation.sensitivityY = 2;
			rotation.minimunX = -60;
			rotation.maximunX = 60;
			player.AddComponent<Rigidbody>();
			Make("camera", "MainCamera", 0, 1.6f, -15).AddComponent<Mouse>();
			// Ten units straight ahead of the camera and on layer 8, so a Raycast meets it only
			// when bit 256 is set in its mask.
			var target = Make("target", "Enemy", 0, 1.6f, -5);
			target.layer = 8;
			target.AddComponent<Collider>().radius = 1;

			// From here on, prefabs stay out of Live and get no Awake until cloned. A clone's
			// fields that point at the prefab's own components, like deathPart, are pointed at the
			// copy's, while deathParticle keeps pointing at this prefab.
			var deathEffect = Make("deathEffect", "Untagged", 0, 0, 0, true);
			deathEffect.AddComponent<ParticleSystem>();
			var enemy = Make("enemy", "minion", 0, 0, 0, true);
			var ai = enemy.AddComponent<AI>();
			enemy.AddComponent<Collider>();
			ai.deathPart = enemy.AddComponent<ParticleSystem>();
			ai.deathParticle = deathEffect;
			// This spawner is live, so its Awake runs before enemy, castle and spawnPoints are set
			// below. Its Start comes only in the first frame, after they are all set.
			var enemies = new GameObject("AIspawn").AddComponent<AIspawn>();
			enemies.enemy = enemy;
			enemies.castle = GameObject.Find("castle").transform;
			enemies.spawnPoints = Points("enemySpawn", 30, 30, -30, 30, 30, -30, -30, -30);

			var friend = Make("friendly", "friendly", 0, 0, 0, true);
			var unit = friend.AddComponent<friendly>();
			unit.animator = friend.AddComponent<Animator>();
			unit.deathPart = friend.AddComponent<ParticleSystem>();
			friend.AddComponent<Collider>();
			unit.deathParticle = deathEffect;
			unit.item = new[] { Make("wood", "item", 0, 0, 0, true), Make("stone", "item", 0, 0, 0, true) };
			var friends = new GameObject("friendlyspawn").AddComponent<friendlyspawn>();
			friends.friendly = friend;
			friends.spawnPoints = Points("friendlySpawn", 10, 0, 0, 10);
			friends.mainGameController = manager;

			Make("flag", "flag", 20, 0, 5);
			Make("flag", "flag", 20, 0, -5);
		};
	}
}
