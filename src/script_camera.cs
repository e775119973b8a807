/*
 * Renders this camera's view in wireframe, restoring normal rendering afterward.
 */
using UnityEngine;

[System.Serializable]
public class script_camera : MonoBehaviour {
	public void OnPreRender() {
		 GL.wireframe = true;
	}

	public void OnPostRender() {
		 GL.wireframe = false;
	}
}
