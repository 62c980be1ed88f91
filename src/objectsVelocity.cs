using UnityEngine;

public class objectsVelocity : MonoBehaviour {

    public static Vector2 setVelocity = Vector2.zero;

    public float offSetSpeed = 0;
    private Rigidbody2D _body2d;

    void Awake()
    {
        // Static and shared: every instance rewrites it from GAMESPEED, so all share one base
        // speed.
        setVelocity = new Vector2(gameManager.GAMESPEED, 0f);
        _body2d = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate()
    {
        if (gameManager.gameStarted)
        {
            _body2d.velocity = new Vector2(setVelocity.x + offSetSpeed, 0f);
        }
        else
        {
            // Only offSetSpeed is divided, so before the game an offset of 5 adds 0.5.
            _body2d.velocity = new Vector2(setVelocity.x + offSetSpeed /10, 0f);
        }
    }
}
