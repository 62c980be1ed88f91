/*
 * Draws a blue editor gizmo: a line one native-resolution width to the right of this object, then
 * a 300-unit vertical line up from its right end.
 */
using UnityEngine;

public class TileGizmo : MonoBehaviour
{

    private float _screenSize;


    void OnDrawGizmos()
    {
        _screenSize = pixelPerfectCamera.nativeResolution.x;
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(transform.position, new Vector3(transform.position.x + _screenSize, transform.position.y, transform.position.z));
        Gizmos.DrawLine(new Vector3(transform.position.x + _screenSize, transform.position.y, transform.position.z), new Vector3(transform.position.x + _screenSize, transform.position.y + 300, transform.position.z));

    }

}
