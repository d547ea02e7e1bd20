/*
 * Each LateUpdate, projects two corner transforms through a source camera into screen space and
 * sets this camera's viewport rect to the area between them. Orthographic size scales with the
 * rect's height, so content keeps its size, and ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;

/// <summary>
/// 工具脚本，编写摄像机正交投影，根据边界自适应缩放窗口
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
	
	Camera mCam;
	
	/// <summary>
	/// Cache the camera and find the source camera.
	/// </summary>
	void Start()
	{
		mCam = camera;
		// Without an assigned source camera, the scene's main camera is used.
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	/// <summary>
	/// Update the rect.
	/// </summary>
	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// For example, a 1000x500 screen with corners at (100,400) and (600,150) gives x 0.1,
			// y 0.3, width 0.5 and height 0.5, so fullSize 1 yields size 0.5.
			Rect rect = new Rect(v0.x / Screen.width, v1.y / Screen.height,
								 (v1.x - v0.x) / Screen.width,
								 (v0.y - v1.y) / Screen.height);
			
			float size = fullSize * rect.height;
			
			// Values are assigned only when they change.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
