/*
 * Spawns an enemy at a random spot away from the player, colors it with one of two palettes taken
 * from the Global object, and steers it at the player each physics step with a speed that ramps up
 * in Update. Touching the player when the sphere colors match replaces this enemy with two copies
 * at the origin; a mismatch freezes time until space reloads the level.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy : MonoBehaviour {
	public GameObject enemyPrefab;
	private float speed;
	private float speedInc;
	private float maxSpeed;
	private script_global global;
	private Transform player;
	private Transform body;
	private Transform trail;

	public void Awake() {
		global = (script_global) GameObject.Find("Global").GetComponent(typeof(script_global));
		player = GameObject.Find("Player").transform;
		body = transform.Find("Body");
		trail = transform.Find("Trail");
		if(Random.value <= 0.5) {
			SetColor(global.colorBodyA, global.colorTrailA);
		}
		else {
			SetColor(global.colorBodyB, global.colorTrailB);
		}
		transform.position = new Vector3(Random.Range(-30, 30), Random.Range(-18, 18), 0);
		while(Vector3.Distance(player.position, transform.position) < 10) transform.position = new Vector3(Random.Range(-30, 30), Random.Range(-18, 18), 0);
		speed = Random.Range(0.01f, 0.05f);
		speedInc = Random.Range(0.001f, 0.01f);
		// Integer overload, so the cap is 5 to 14 inclusive.
		maxSpeed = Random.Range(5, 15);
	}

	public void Update() {
		// Increase speed up
		if(speed < maxSpeed )speed += speedInc;
		if(Input.GetKeyDown("space")) {
			Application.LoadLevel("Test");
			Time.timeScale = 1;
		}
	}

	public void FixedUpdate() {
		// Angle to player
		Vector3 target = player.position;
		float angle = Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * 180 / Mathf.PI;
		transform.eulerAngles = new Vector3(0, 0, angle);

		// Move to player
		Vector3 playerNormal = (player.position - transform.position).normalized;
		rigidbody.velocity = playerNormal*speed;
	}

	public void SetColor(Color bodyColor, Color trailColor) {
		body.Find("Sphere").renderer.material.color = bodyColor;
		body.Find("Capsule").renderer.material.color = bodyColor;
		trail.renderer.material.color = trailColor;
	}

	public void OnCollisionEnter(Collision collision) {
        GameObject obj = collision.gameObject;
		if(obj.name == "Player") {
			// Equal sphere colors mean this enemy shares the player's palette.
			if(obj.transform.Find("Body").Find("Sphere").renderer.material.color == body.Find("Sphere").renderer.material.color) {
				// Each copy runs Awake again, so it picks a fresh color and a position away from
				// the player.
				Instantiate(gameObject, Vector3.zero, Quaternion.identity);
				Instantiate(gameObject, Vector3.zero, Quaternion.identity);
				Destroy(gameObject);
			}
			else {
				Time.timeScale = 0;
			}
		}
	}
}
