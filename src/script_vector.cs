/*
 * Places a chaser at a random point at least 10 units from the player and pushes it straight at
 * the player every physics step, facing its direction of travel.
 */
using UnityEngine;

[System.Serializable]
public class script_vector : MonoBehaviour {
	private float speed;
	private float speedInc;
	private float maxSpeed;
	private Transform player;
	
	public void Awake() {
		player = GameObject.Find("Player").transform;
		// Float ranges here, so positions are continuous rather than whole numbers.
		transform.position = new Vector3(Random.Range(-30f, 30f), Random.Range(-18f, 18f), 0);
		while(Vector3.Distance(player.position, transform.position) < 10) transform.position = new Vector3(Random.Range(-30f, 30f), Random.Range(-18f, 18f), 0);
		speed = 15;
		speedInc = 0.01f;
		maxSpeed = 15;
	}

	public void Update() {
		// Increase speed up
		if (speed < maxSpeed ) speed += speedInc;
	}

	public void FixedUpdate() {
		// Angle to player
		Vector3 target = player.position;
		// Atan2 gives radians; multiplying by 180/PI converts to degrees for the z rotation.
		float angle = Mathf.Atan2(target.y - transform.position.y, target.x - transform.position.x) * 180 / Mathf.PI;
		transform.eulerAngles = new Vector3(0, 0, angle);

		// Move to player
		Vector3 playerNormal = (player.position - transform.position).normalized;
		rigidbody.velocity = playerNormal*speed;
	}
}
