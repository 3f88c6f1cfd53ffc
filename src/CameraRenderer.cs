/*
 * Rescales the camera's orthographic size from DIMENSIONS and the world position of the screen
 * corner, then returns the screen's world rectangle centered on the origin.
 */
using UnityEngine;

public class CameraRenderer : MonoBehaviour {

	public static Vector3 DIMENSIONS = new Vector3(2.7f, 4, 0);
	public static Vector3 SCREEN = new Vector3(0, 0, 0);

	public Rect FitToScreen() {
		Vector3 screenCorner = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width, Screen.height, 0));
		Vector3 scaledDimensions = DIMENSIONS * (DIMENSIONS.x / screenCorner.x);

		GetComponent<Camera>().orthographicSize = scaledDimensions.y;

		// Read again after resizing so SCREEN holds the new extent.
		SCREEN = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width, Screen.height, 0));
		return new Rect (-SCREEN.x, -SCREEN.y, SCREEN.x * 2, SCREEN.y * 2);
	}
}
