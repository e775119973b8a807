/*
 * xUnit tests that rebuild the level in the constructor before each test, because GameObject.all,
 * Time and Input are static and shared. Each test resets the time scale and mouse, and moves the
 * bomb to x = 99 so that it touches nothing. The tests then call Engine.Frame directly and check
 * the scripts through positions, velocities, colours and the object list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	script_global global;
	GameObject[] enemies => GameObject.all.Where(obj => obj.name == "Enemy").ToArray();

	public GameTests() {
		Time.timeScale = 1;
		Input.mousePosition = Vector3.zero;
		Game.Load();
		global = GameObject.Find("Global").GetComponent<script_global>();
		Find("Bomb").position = new Vector3(99, 0, 0);
	}

	static Transform Find(string name) => GameObject.Find(name).transform;
	/// <summary>
	/// Counts a ship as away once it is at least 10 units from the origin.
	/// </summary>
	static bool Away(GameObject ship) => Vector3.Distance(ship.transform.position, Vector3.zero) >= 10;
	/// <summary>
	/// Checks the root, so a ship is only gone once none of its parts remain either.
	/// </summary>
	static bool Gone(GameObject ship) => !GameObject.all.Any(obj => obj.transform.root.gameObject == ship);
	static (Color, Color, Color) Colors(Transform ship) => (ship.Find("Body").Find("Sphere").renderer.material.color, ship.Find("Body").Find("Capsule").renderer.material.color, ship.Find("Trail").renderer.material.color);

	[Fact]
	public void PlayerFollowsTheMouse() {
		Input.mousePosition = new Vector3(3, 4, 0);
		Engine.Frame();
		// With the player at the origin, the mouse at (3, 4) gives a heading of atan2(4, 3) =
		// 53.13 degrees and a velocity of (6, 8), twice the offset.
		Assert.Equal(53.13f, Find("Player").eulerAngles.z, 0.01f);
		Assert.Equal(new Vector3(6, 8, 0), Find("Player").rigidbody.velocity);
	}

	[Fact]
	public void EnemiesStartAwayInAColourPair() {
		Assert.True(enemies.Append(GameObject.Find("Vector")).All(Away));
		Assert.All(enemies, enemy => Assert.Contains(Colors(enemy.transform), new[] { (global.colorBodyA, global.colorBodyA, global.colorTrailA), (global.colorBodyB, global.colorBodyB, global.colorTrailB) }));
	}

	[Fact]
	public void EnemiesChaseFasterUpToACap() {
		Transform enemy = enemies[0].transform;
		// Both objects start at (20, 0, 0), so the enemy must turn to 180 degrees to face the
		// player.
		enemy.position = Find("Vector").position = new Vector3(20, 0, 0);
		Engine.Frame();
		Assert.Equal(180, enemy.eulerAngles.z);
		Assert.Equal(new Vector3(-15, 0, 0), Find("Vector").rigidbody.velocity);
		Time.timeScale = 0;
		// With time scale 0, Update still runs but nothing moves or collides, so 15000 frames let
		// speed build up before one real frame checks the cap.
		for(int i = 0; i < 15000; i++) Engine.Frame();
		Time.timeScale = 1;
		Engine.Frame();
		Assert.InRange(-enemy.rigidbody.velocity.x, 5, 14.01f);
	}

	[Fact]
	public void TouchSplitsOrFreezesUntilSpace() {
		GameObject[] two = enemies;
		void Touch(GameObject enemy, Color body) {
			enemy.GetComponent<script_enemy>().SetColor(body, body);
			// Placing the enemy 0.5 from the player at the origin is less than the one-unit
			// contact distance.
			enemy.transform.position = new Vector3(0.5f, 0, 0);
			Engine.Frame();
		}
		Touch(two[0], global.colorBodyA);
		Assert.True(Gone(two[0]));
		// Exactly two other enemies are expected, and both must be away.
		Assert.Equal(2, enemies.Count(enemy => enemy != two[1] && Away(enemy)));
		Touch(two[1], global.colorBodyB);
		// A touch with the second colour freezes time until space is pressed.
		Assert.Equal(0, Time.timeScale);
		Input.key = "space";
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Gone(two[1]));
	}

	[Fact]
	public void BombDestroysEnemiesOnly() {
		Transform bomb = Find("Bomb");
		GameObject enemy = enemies[0];
		Engine.Frame();
		Assert.Equal(20, Vector3.Distance(bomb.rigidbody.velocity, Vector3.zero), 0.001f);
		Assert.Equal((global.colorBombBody, global.colorBombBody, global.colorBombTrail), Colors(bomb));
		bomb.position = enemy.transform.position;
		Engine.Frame();
		Assert.True(Gone(enemy));
		int count = GameObject.all.Count;
		bomb.position = Vector3.zero;
		Engine.Frame();
		// With the bomb at the origin it overlaps the player, yet no object may be removed.
		Assert.Equal(count, GameObject.all.Count);
	}

	[Fact]
	public void OnlyTheMainCameraDrawsWireframe() {
		Camera second = new GameObject("Second Camera").AddComponent<Camera>();
		Engine.Frame();
		Assert.True(Camera.main.wireframe);
		Assert.False(second.wireframe);
		// The main camera recorded wireframe as on during rendering, but GL.wireframe must be
		// switched back off afterwards.
		Assert.False(GL.wireframe);
	}
}
