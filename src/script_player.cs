/*
 * Steers the player toward the mouse cursor each physics step, turning to face it.
 */
using UnityEngine;

[System.Serializable]
public class script_player : MonoBehaviour {
	public float speed;

    public void Awake() {

    }

	public void Update() {
	
	}

	public void FixedUpdate () {
		Vector3 mouse = Camera.main.ScreenPointToRay(Input.mousePosition).origin;

    	float angle = Mathf.Atan2(mouse.y - transform.position.y, mouse.x - transform.position.x) * 180 / Mathf.PI;
    	transform.eulerAngles = new Vector3(0, 0, angle);

    	// Velocity scales with distance, so the player slows as it nears the cursor.
    	mouse -= transform.position;
    	mouse.z = 0;
    	rigidbody.velocity = mouse*speed;
	}
}
