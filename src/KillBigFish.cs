/*
 * Raises the static DestroyCallback when a Player-tagged collider enters this trigger after the
 * game has started; with no subscribers nothing happens.
 */
using UnityEngine;

public class KillBigFish : MonoBehaviour
{
    public delegate void onDestroy();
    public static event onDestroy DestroyCallback;

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player" && gameManager.gameStarted)
        {
            if (DestroyCallback != null)
            {
                DestroyCallback();
            }
        }
    }
}
