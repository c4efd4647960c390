using UnityEngine;

/// <summary>
/// Attaching this script to a camera lets you control how much of the screen it will occupy.
/// In essence, it's a 2D dynamic global anchor of sorts.
/// For example, the top-right corner of the camera's screen can remain attached to a specific widget.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;
	
	/// <summary>
	/// Cache the camera and the source camera.
	/// </summary>
	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the viewport rect on LateUpdate, so the updated positions have already been set.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen points are in pixels with the origin at bottom-left, so dividing by screen
			// size gives a 0..1 rect whose bottom edge is br.y. E.g. tl (100,500) and br (300,200)
			// on 1000x1000 give (0.1, 0.2, 0.2, 0.3).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// A full-height rect gives fullSize; a half-height rect gives half of it.
			float size = fullSize * rect.height;

			// Assign only on change, since this runs every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
