// The game's start. In Unity the engine loads scene 0, wires the scripts' public fields and runs the
// frames; here this example plays that part on the stand-in in stubs/UnityEngine. It builds scene 0
// from the game's own classes and reads the pointer's commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BrateLor.ParticleTwister;

public static class Scene0 {
	public static GameObject player;
	static bool running;

	static void Main() {
		Application.quitting += () => running = false;
		Start();
		string line;
		while (running && (line = Console.ReadLine()) != null)
			Console.WriteLine(Command(line));
	}

	/// <summary>
	/// Builds scene 0 and runs its first frame.
	/// </summary>
	public static void Start() {
		running = true;
		Input.mousePosition = new Vector3(320, 240, 0);
		SceneManager.Register(Build);
		Engine.Run(Time.deltaTime);
	}

	/// <summary>
	/// rest NAME SECONDS, wait SECONDS, mouse X Y, next, previous or emit N; answers with the game
	/// time, the pointer's position and the shown effect.
	/// </summary>
	public static string Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		PerpetualParticleManager effects = player.GetComponent<PerpetualParticleManager>();
		switch (words.FirstOrDefault()) {
			case "rest":
				GameObject target = UnityEngine.Object.FindObjectsOfType<Collider>().Select(c => Named(c.transform, words[1])).FirstOrDefault(o => o != null);
				if (target == null)
					return "nothing named " + words[1] + " can be reached";
				// The pointer's collider enters the trigger, stays, and leaves if it still stands.
				Collider pointer = player.GetComponent<Collider>();
				target.SendMessage("OnTriggerEnter", pointer);
				Engine.Run(Number(words[2]));
				if (target != null)
					target.SendMessage("OnTriggerExit", pointer);
				break;
			case "wait":
				Engine.Run(Number(words[1]));
				break;
			case "mouse":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "next":
				effects.next();
				break;
			case "previous":
				effects.previous();
				break;
			case "emit":
				effects.particlePrefabs[effects.currentParticlePrefab].GetComponent<ParticleSystem>().Emit((int)Number(words[1]));
				break;
			default:
				return "commands: rest NAME SECONDS, wait SECONDS, mouse X Y, next, previous, emit N";
		}
		effects = player.GetComponent<PerpetualParticleManager>();
		return $"[{Engine.time:0.00}] pointer at {player.transform.position}, effect "
			+ $"{effects.particlePrefabs[effects.currentParticlePrefab].gameObject.name}: {effects.getParticleCount()} particles";
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The object of that name that holds t, or t's own.
	static GameObject Named(Transform t, string name) {
		return t == null ? null : t.gameObject.name == name ? t.gameObject : Named(t.parent, name);
	}

	static GameObject Make(string name, GameObject parent, bool active = true, float x = 0, float y = 0, float z = 0) {
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent?.transform);
		gameObject.transform.localPosition = new Vector3(x, y, z);
		gameObject.SetActive(active);
		return gameObject;
	}

	// A button that the pointer rests on.
	static T Place<T>(string name, GameObject parent) where T : MonoBehaviour, new() {
		GameObject button = Make(name, parent);
		button.AddComponent<Collider>();
		return button.AddComponent<T>();
	}

	static void Build() {
		GameObject camera = Make("Main Camera", null, z: -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		GameObject webCamPlane = Make("WebCam", null, z: 60);
		webCamPlane.AddComponent<Renderer>();
		WebCam webCam = webCamPlane.AddComponent<WebCam>();

		player = Make("Player", null);
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<MouseFollow>().lerpTime = 0.1f;
		string[] effectNames = { "black", "blue" };
		ParticleEffect[] effects = new ParticleEffect[2];
		for (int i = 0; i < 2; i++) {
			effects[i] = Make(effectNames[i], player, i == 0).AddComponent<ParticleEffect>();
			effects[i].gameObject.AddComponent<ParticleSystem>();
			effects[i].gameObject.AddComponent<BrateLor.ParticleTwister.Rotate>().rotation = new Vector3(0, 0, 2);
		}
		player.AddComponent<PerpetualParticleManager>().particlePrefabs = effects;

		// The prefabs stay out of the scene under a hidden holder; their models are blank.
		GameObject prefabs = Make("prefabs", null, false);
		GameObject[] simbols = new GameObject[11];
		for (int i = 0; i < simbols.Length; i++) {
			simbols[i] = Make("Simbol" + i, prefabs);
			simbols[i].AddComponent<Simbol>().value = i;
			simbols[i].AddComponent<Mover>();
			simbols[i].AddComponent<Mover2>();
			Make("model", simbols[i]).AddComponent<Rotate>();
			Make("trigger", simbols[i]).AddComponent<Collider>();
		}

		GameObject lista = Make("lista", null, false, y: 30, z: 40);
		for (int i = 0; i < 5; i++)
			Make("slot" + i, lista, x: 10 * i - 20);
		GameObject health = Make("health", null, false);
		GameObject menu = Make("menu", null, false);
		GameObject helpMessage = Make("helpMessage", menu);
		StartGame startGame = Place<StartGame>("StartGame", menu);
		SelectLevel selectLevelButton = Place<SelectLevel>("SelectLevel", menu);
		Exit exit = Place<Exit>("Exit", menu);
		Place<NewGame>("NewGame", menu);
		GameObject selectLevel = Make("selectLevel", null, false);
		for (int i = 0; i < 10; i++) {
			LevelButton level = Place<LevelButton>("Level" + i, selectLevel);
			level.gameObject.AddComponent<Button>().interactable = false;
			level.level = i;
			level.buttonName = "0-" + i;
			level.menu = selectLevel;
		}
		Back back = Place<Back>("Back", selectLevel);

		GameObject darkHole = Make("darkHole", null, false, z: 50);
		DarkHole hole = darkHole.AddComponent<DarkHole>();
		hole.planes = new[] { Make("plane0", null, false), Make("plane1", null, false) };
		hole.webcam = webCamPlane;
		hole.looseMessage = Make("looseMessage", null, false);
		hole.looseMenu = Make("looseMenu", null, false);
		Place<Retry>("Retry", hole.looseMenu).webCam = webCam;
		Place<ExitGame>("ExitGame", hole.looseMenu);
		GameObject winMenu = Make("winMenu", null, false);
		Place<NextLevel>("NextLevel", winMenu).webCam = webCam;
		Place<ExitGame>("ExitGame", winMenu);

		Manager manager = Make("Manager", null).AddComponent<Manager>();
		manager.simbols = simbols;
		manager.healthBar = Make("healthBar", health).AddComponent<RectTransform>();
		manager.hole = hole;
		manager.darkHole = darkHole;
		manager.winMessage = Make("winMessage", null, false);
		manager.winMenu = winMenu;
		manager.health = health;
		manager.menu = menu;
		manager.black = effects[0].GetComponent<ParticleSystem>();
		manager.blue = effects[1].GetComponent<ParticleSystem>();
		manager.lista = lista;

		startGame.start = startGame.gameObject;
		startGame.exit = exit.gameObject;
		startGame.healthBar = health;
		startGame.manager = manager;
		startGame.helpMessage = helpMessage;
		selectLevelButton.menu = back.menu = menu;
		selectLevelButton.selectLevel = back.selectLevel = selectLevel;
	}
}
