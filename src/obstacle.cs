/*
 * On recycle restart, fits the BoxCollider2D to the sprite bounds, adjusted by colliderOffset;
 * shutdown does nothing.
 */
using UnityEngine;
public class obstacle : MonoBehaviour, IRecycle
{
    public Vector2 colliderOffset = Vector2.zero;
    
    public void Restart()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        BoxCollider2D boxCollider = GetComponent<BoxCollider2D>();

        Vector3 size = spriteRenderer.bounds.size;
        size.y += colliderOffset.y;

        boxCollider.size = size;
        // E.g. bounds 16x10 with colliderOffset (2,3) give size 16x13 and offset (-2, 3.5).
        boxCollider.offset = new Vector2(-colliderOffset.x, boxCollider.size.y / 2 - colliderOffset.y);
    }

    public void ShutDown()
    {

    }

}
