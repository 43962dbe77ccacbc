// The host: does the engine's part for the game scripts. It builds each level's objects (there are
// no scene files), runs frames, takes typed commands and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host {
	public string level;
	private HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	// The objects and inspector values that each level's scripts look up. Prefabs are kept out of the scene.
	private static readonly Dictionary<string, Action<GameObject>> levels = new Dictionary<string, Action<GameObject>> {
		{ "Launcher", camera => Make("Launcher").AddComponent<LauncherMenu>() },
		{ "Game01", camera => {
			GameObject tile = Prefab("Tile");
			tile.AddComponent<BoxCollider>();
			tile.AddComponent<AudioSource>();
			tile.AddComponent<G01TileBehaviour>();
			Make("GameLogicObject").AddComponent<G01TileManager>().tileTemplate = tile;
		} },
		{ "Game02", camera => {
			GameObject enemy = Prefab("Enemy");
			enemy.AddComponent<G02EnemyBehaviour>();
			G02ShipBehaviour ship = Make("Ship").AddComponent<G02ShipBehaviour>();
			ship.bulletTemplate = Prefab("Bullet");
			ship.shipSpeedMod = 10;
			ship.maxSpeedX = 5;
			ship.maxSpeedY = 5;
			Make("GameManager").AddComponent<G02GameManager>().enemyTemplate = enemy;
		} },
		{ "Game04", camera => {
			// held by a hinge: it may turn but doesn't fall
			Make("Platform").AddComponent<Rigidbody>().useGravity = false;
			GameObject block = Prefab("Block");
			block.AddComponent<G04BlockBehaviour>();
			camera.AddComponent<G04GameManager>().dropObject1 = block;
		} },
		{ "Game05", camera => {
			// there is no floor, so the ball falls, scores and comes back
			Make("Ball", new Vector3(0, 0.5f, 3)).AddComponent<Rigidbody>();
			GameObject player = Make("Player");
			player.AddComponent<CharacterController>();
			G05PlayerBehaviour playerScript = player.AddComponent<G05PlayerBehaviour>();
			playerScript.moveSpeed = 5;
			playerScript.turnSpeed = 90;
			Make("GameManager").AddComponent<G05GameManager>();
		} },
	};

	public Host(string level) {
		Application.quit = false;
		Input.axes.Clear();
		Input.mousePosition = new Vector3();
		Load(level);
	}

	public static void Main(string[] args) {
		Host host = new Host(args.Length > 0 ? args[0] : "Launcher");
		if(host.level == null) {
			Console.WriteLine("unknown level: " + args[0]);
		}
		string line;
		while(host.level != null && !Application.quit && (line = Console.ReadLine()) != null) {
			Console.Write(host.Run(line));
		}
	}

	static GameObject Make(string name, Vector3 position = new Vector3()) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		return g;
	}

	static GameObject Prefab(string name) {
		GameObject g = new GameObject(name);
		Object.Destroy(g);
		return g;
	}

	static void Send(MonoBehaviour target, string message) {
		target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
	}

	// to every live behaviour that has started
	void SendAll(string message) {
		foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
			if(b && started.Contains(b)) {
				Send(b, message);
			}
		}
	}

	void Load(string name) {
		foreach(Transform t in Object.FindObjectsOfType<Transform>()) {
			Object.Destroy(t.gameObject);
		}
		started.Clear();
		GUI.lines.Clear();
		level = levels.ContainsKey(name) ? name : null;
		if(level != null) {
			GameObject camera = Make("Main Camera", new Vector3(0, 0, -10));
			camera.AddComponent<Camera>();
			levels[name](camera);
		}
	}

	void Frame(KeyCode? key, bool click) {
		Input.keyDown = key;
		Input.mouseDown = click;

		// Start of each behaviour, once, before its first Update; behaviours made in a Start start too
		MonoBehaviour[] fresh;
		while((fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(b => !started.Contains(b)).ToArray()).Length > 0) {
			foreach(MonoBehaviour b in fresh) {
				started.Add(b);
				Send(b, "Start");
			}
		}
		SendAll("Update");

		if(click) {
			Vector3 p = GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			BoxCollider hit = Object.FindObjectsOfType<BoxCollider>().FirstOrDefault(c =>
				Math.Abs(p.x - c.transform.position.x) <= c.transform.localScale.x / 2 &&
				Math.Abs(p.y - c.transform.position.y) <= c.transform.localScale.y / 2);
			if(hit) {
				foreach(MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.gameObject == hit.gameObject)) {
					Send(b, "OnMouseDown");
				}
			}
		}

		foreach(Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) {
			if(body.useGravity) {
				body.velocity.y -= 9.81f * Time.deltaTime;
			}
			body.transform.position += body.velocity * Time.deltaTime;
		}

		GUI.lines.Clear();
		SendAll("OnGUI");

		if(Application.levelToLoad != null) {
			string name = Application.levelToLoad;
			Application.levelToLoad = null;
			Load(name);
		}
	}

	// Runs one command and returns what it prints.
	public string Run(string line) {
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> number = i => float.Parse(a[i], CultureInfo.InvariantCulture);
		switch(a.FirstOrDefault() + " " + (a.Length - 1)) {
			case "frames 1":
				for(int i = int.Parse(a[1]); i > 0 && !Application.quit; i--) {
					Frame(null, false);
				}
				return "";
			case "key 1":
				Frame(Enum.Parse<KeyCode>(a[1]), false);
				return "";
			case "click 0":
				Frame(null, true);
				return "";
			case "axis 2":
				Input.axes[a[1]] = number(2);
				return "";
			case "mouse 2":
				Input.mousePosition = new Vector3(number(1), number(2), 0);
				return "";
			case "spin 4":
				// the stand-in's physics never turns a body: this stands in for a platform that tips
				GameObject.Find(a[1]).rigidbody.angularVelocity = new Vector3(number(2), number(3), number(4));
				return "";
			case "show 0":
				return "level: " + level + "\n"
					+ string.Concat(Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name + " " + t.position + " rotation " + t.rotation.eulerAngles + "\n"))
					+ string.Concat(GUI.lines.Select(l => l + "\n"));
			default:
				return "unknown command: " + line + "\n";
		}
	}
}
