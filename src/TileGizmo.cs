using UnityEngine;

public class TileGizmo : MonoBehaviour
{

    private float _screenSize;


    /// <summary>
    /// Draws one native screen width from this object, then a vertical marker 300 units high at its
    /// end.
    /// </summary>
    void OnDrawGizmos()
    {
        _screenSize = pixelPerfectCamera.nativeResolution.x;
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(transform.position, new Vector3(transform.position.x + _screenSize, 0, 0));
        Gizmos.DrawLine(new Vector3(transform.position.x + _screenSize, 0, 0), new Vector3(transform.position.x + _screenSize, 300, 0));

    }

}
