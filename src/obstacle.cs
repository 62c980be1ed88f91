using UnityEngine;
public class obstacle : MonoBehaviour, IRecycle
{
    public Vector2 colliderOffset = Vector2.zero;
    
    public void Restart()
    {
        SpriteRenderer s = GetComponent<SpriteRenderer>();

        BoxCollider2D b = GetComponent<BoxCollider2D>();

        Vector3 v = s.bounds.size;
        v.y += colliderOffset.y;

        b.size = v;
        // A sprite 10 high with colliderOffset.y 2 gives a box 12 high at offset 4, spanning -2 to
        // 10.
        b.offset = new Vector2(-colliderOffset.x, b.size.y / 2 - colliderOffset.y);
    }

    public void ShutDown()
    {

    }

}
