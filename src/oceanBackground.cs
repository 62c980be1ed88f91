/*
 * Scales a tiled background to cover the screen, growing both the object and its texture tiling by
 * one whole factor per enabled axis.
 */
using UnityEngine;

public class oceanBackground : MonoBehaviour
{
    public int textureSize = 32;

    public bool scaleHorizontally = true;
    public bool scaleVertically = true;

    void Start()
    {
        // E.g. width 1920, textureSize 32 and scale 2 give 30, so x scale 960 with 30 tiles; a
        // disabled axis stays at one tile.
        float scaleH = !scaleHorizontally ? 1f : Mathf.Ceil(Screen.width / (textureSize * pixelPerfectCamera.scale));
        float scaleV = !scaleVertically ? 1f : Mathf.Ceil(Screen.height / (textureSize * pixelPerfectCamera.scale));

        transform.localScale = new Vector3(scaleH * textureSize, scaleV * textureSize, 1f);
        GetComponent<Renderer>().material.mainTextureScale = new Vector3(scaleH, scaleV, 1f);
    }
}
