using UnityEngine;

/// <summary>
/// On the main camera: sizes it so one unit is one pixel of the native resolution, whatever the screen.
/// </summary>
public class pixelPerfectCamera : MonoBehaviour
{
    public static Vector2 nativeResolution = new Vector2(1024, 768);
    public static float scale = 1f;
    public static float pixelsToUnits = 1f;

    /// <summary>
    /// Where the camera rests; camera shakes end here.
    /// </summary>
    public static Vector3 camPos;

    void Awake()
    {
        scale = Screen.height / nativeResolution.y;
        pixelsToUnits = scale;
        GetComponent<Camera>().orthographicSize = Screen.height / 2f / pixelsToUnits;
        camPos = transform.position;
    }
}
