/*
 * Holds the shared palette that enemies and bombs read from the object named Global when they
 * wake.
 */
using UnityEngine;

[System.Serializable]
public class script_global : MonoBehaviour {
	// Colors
	public Color colorBodyA;
	public Color colorTrailA;
	public Color colorBodyB;
	public Color colorTrailB;
	public Color colorBombBody;
	public Color colorBombTrail;

	public void Start() {
	
	}

	public void Update() {

	}
}
