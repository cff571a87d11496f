/*
 * Static view extents of the main orthographic camera, recomputed on every read.
 */
using UnityEngine;

public class CameraSize
{
	/// <summary>
	/// orthographicSize is half the view height. Width follows the screen aspect: height 10 on
	/// 1920×1080 gives about 17.8.
	/// </summary>
	public static float height{ get { return Camera.main.orthographicSize * 2.0f; } }
	public static float width{ get { return height * Screen.width / Screen.height; } }
	public static float top{ get { return Camera.main.transform.position.y + height/2.0f; } }
	public static float left{ get { return Camera.main.transform.position.x - width/2.0f; } }
	public static float bottom{ get { return Camera.main.transform.position.y - height/2.0f; } }
	public static float right{ get { return Camera.main.transform.position.x + width/2.0f; } }
}
