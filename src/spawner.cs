/*
 * Spawns a random prefab at this position over and over. Each cycle waits delay seconds, spawns if
 * active, and then picks a new delay within delayRange.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour {

    public GameObject[] prefabs;
    public float delay = 2f;
    public bool active = true;
    public Vector2 delayRange = new Vector2(1f, 2f);

	void Start () {
        StartCoroutine(EnemyGenerator());
	}

    IEnumerator EnemyGenerator()
    {
        yield return new WaitForSeconds(delay);

        if (active)
        {
            gameObjectUtil.Instantiate(prefabs[Random.Range(0, prefabs.Length)], transform.position);
            ResetDelay();
        }

        // Each cycle starts a fresh coroutine, so cycles continue while inactive and recheck every
        // delay seconds.
        StartCoroutine(EnemyGenerator());
    }

    void ResetDelay()
    {
        delay = Random.Range(delayRange.x, delayRange.y);
    }
}
