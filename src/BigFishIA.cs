using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The big fish: now and then during a run it comes in from the left, hunts the fish for a while and leaves.
/// Its KillBigFish ends the run when it meets the fish.
/// </summary>
public class BigFishIA : MonoBehaviour
{
    public static event Action SendDanger = delegate { };
    public static event Action SendSafe = delegate { };

    public Transform target;
    public float delay = 20f;
    public float huntTime = 5f;
    public float speed = 150f;

    private Vector3 _homePos;

    void Awake()
    {
        _homePos = transform.position;
    }

    IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(delay);
            if (!gameManager.gameStarted)
            {
                continue;
            }
            SendDanger();
            for (float time = 0; time < huntTime && gameManager.gameStarted; time += Time.deltaTime)
            {
                transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
                yield return null;
            }
            // It leaves when the hunt is over or the run ends.
            while (transform.position.x > _homePos.x)
            {
                transform.position = Vector3.MoveTowards(transform.position, _homePos, speed * 2 * Time.deltaTime);
                yield return null;
            }
            SendSafe();
        }
    }
}
