/*
 * Watches a scrolling tile. When its X first drops below 0 it raises ReplaceTile once, and after
 * it passes one native screen width left of the origin it goes out through gameObjectUtil.Destroy.
 */
using UnityEngine;

public class TileOffset : MonoBehaviour, IRecycle
{

    public delegate void onTileOffset();

    public static event onTileOffset ReplaceTile;

    private bool _replaceTile;

    /// <summary>
    /// Restart and ShutDown both clear the flag so that a recycled tile can raise the event again.
    /// </summary>
    public void Restart()
    {

        _replaceTile = false;

    }

    public void ShutDown()
    {

        _replaceTile = false;

    }

    void Update()
    {

        if (transform.position.x < 0)
        {
            if (!_replaceTile)
            {
                _replaceTile = true;

                if (ReplaceTile != null)
                {
                    ReplaceTile();
                }
            }
        }


        if (transform.position.x < pixelPerfectCamera.nativeResolution.x * -1)
        {
            gameObjectUtil.Destroy(gameObject);
        }

    }

}
