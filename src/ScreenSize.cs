/*
 * Stores the screen's width-to-height ratio in Aspect at Awake and sizes the widget to Aspect ×
 * 960 by 960.
 */
using UnityEngine;

public class ScreenSize : MonoBehaviour {
	public static float Aspect;

	// Use this for initialization
	void Awake () {
		Aspect = (float)Screen.width / Screen.height;
		GetComponent<UIWidget>().SetRect(0, 0, Aspect * 960, 960);
		transform.position = Vector3.zero;
	}
}
