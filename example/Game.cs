/*
 * Drives the game from standard input. Load registers Level under the name "Test" and loads it;
 * loading clears the object list, then Level builds a Global object holding three colour pairs, a
 * camera, a player ship, two enemy ships, a Vector object and a bomb. Each input line then presses
 * space or moves the mouse, runs one Engine.Frame, and prints the time scale, the main camera's
 * wireframe flag, and the name and position of every object with a Rigidbody.
 */
using System;
using System.Linq;
using UnityEngine;

// The host's part: builds the level "Test" and runs a frame a line.
public static class Game {
	public static void Main() {
		Load();
		// Runs until end of input, one frame per line.
		for(string line; (line = Console.ReadLine()) != null;) {
			string[] point = line.Split(' ');
			// "space" only sets the key, and the mouse keeps its last position; Engine.Frame
			// clears the key at the end of the frame.
			if(line == "space") Input.key = line;
			else Input.mousePosition = new Vector3(float.Parse(point[0]), float.Parse(point[1]), 0);
			Engine.Frame();
			Console.WriteLine($"{Time.timeScale} {Camera.main.wireframe}" + string.Concat(GameObject.all.Where(obj => obj.GetComponent<Rigidbody>() != null).Select(obj => $" {obj.name} {obj.transform.position}")));
		}
	}

	public static void Load() {
		// The level must be registered before LoadLevel, which looks it up by name.
		Application.levels["Test"] = Level;
		Application.LoadLevel("Test");
	}

	static void Level() {
		script_global global = new GameObject("Global").AddComponent<script_global>();
		global.colorBodyA = global.colorTrailA = new Color(1, 0, 0);
		global.colorBodyB = global.colorTrailB = new Color(0, 0, 1);
		global.colorBombBody = global.colorBombTrail = new Color(1, 1, 0);
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<script_camera>();
		GameObject player = Ship("Player", false);
		player.transform.Find("Body").Find("Sphere").renderer.material.color = global.colorBodyA;
		player.AddComponent<script_player>().speed = 2;
		Ship("Enemy", false).AddComponent<script_enemy>();
		Ship("Enemy", false).AddComponent<script_enemy>();
		new GameObject("Vector").AddComponent<Rigidbody>().gameObject.AddComponent<script_vector>();
		// Passing true makes the bomb's Sphere a trigger, so touching it raises OnTriggerEnter
		// instead of OnCollisionEnter.
		Ship("Bomb", true).AddComponent<script_bomb>();
	}

	/// <summary>
	/// Builds a root with a Rigidbody, a Body holding Sphere and Capsule, and a Trail; only the
	/// Sphere gets a Collider.
	/// </summary>
	static GameObject Ship(string name, bool trigger) {
		GameObject ship = new GameObject(name);
		ship.AddComponent<Rigidbody>();
		Transform body = new GameObject("Body").transform;
		body.parent = ship.transform;
		Part("Sphere", body).AddComponent<Collider>().isTrigger = trigger;
		Part("Capsule", body);
		Part("Trail", ship.transform);
		return ship;
	}

	static GameObject Part(string name, Transform parent) {
		GameObject part = new GameObject(name);
		part.transform.parent = parent;
		part.AddComponent<Renderer>();
		return part;
	}
}
