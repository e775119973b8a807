using UnityEngine;

[System.Serializable]
public class script_bomb : MonoBehaviour {
	private script_global global;
	private Transform body;
	private Transform trail;
	private int angle;
	private Vector3 vectorAngle;

	public void Awake() {
		global = (script_global) GameObject.Find("Global").GetComponent(typeof(script_global));
		body = transform.Find("Body");
		trail = transform.Find("Trail");
		// Range(int,int) excludes the top, so the angle is 1 to 359 degrees.
		angle = Random.Range(1,360);
		transform.eulerAngles = new Vector3(0, 0, angle);
		SetColor(global.colorBombBody, global.colorBombTrail);
	}

	public void Update() {
		// Move right
		rigidbody.velocity = transform.right*20;
	}

	public void OnTriggerEnter(Collider other) {
		// Only destroys when the hit collider sits two levels under an object named "Enemy" (or a copy), so
		// the whole enemy goes, not just the part that was hit.
		if(other.transform.parent.parent.gameObject.name.StartsWith("Enemy")) Destroy(other.transform.parent.parent.gameObject);
	}

	public void SetColor(Color bodyColor, Color trailColor) {
		body.Find("Sphere").renderer.material.color = bodyColor;
		body.Find("Capsule").renderer.material.color = bodyColor;
		trail.renderer.material.color = trailColor;
	}
}
