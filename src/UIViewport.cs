using UnityEngine;

/// <summary>
/// UI/Unity 2D Helper script -- automatically adjusts the size of the camera's viewport rectangle to render inside the specified region of the screen.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 tl, br;

				tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Viewport rects are normalized 0..1 from the bottom-left, so y comes from br.y.
				// For example, on 1000x500 with tl (100,400) and br (600,100) this gives x 0.1, y
				// 0.2, w 0.5, h 0.6.
				Rect rect = new Rect (tl.x / Screen.width, br.y / Screen.height,
				                      (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

				// Orthographic size scales with the rect's height fraction.
				float size = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
