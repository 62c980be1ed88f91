/*
 * Spawns the next tile at this position each time any TileOffset raises ReplaceTile, and
 * subscribes only while enabled.
 */
using UnityEngine;

public class TileSpawner : MonoBehaviour
{

    public GameObject[] prefabs;

    public int counter;

    public string tileType;

    public bool active = true;

    void Awake()
    {
        counter = 0;
    }

    void OnEnable()
    {
        TileOffset.ReplaceTile += tileGenerator;
    }

    void OnDisable()
    {
        TileOffset.ReplaceTile -= tileGenerator;
    }

    public void tileGenerator()
    {
        if (!active)
            return;

        // On the RandomTile day a random prefab is used. Otherwise prefabs go in order, with
        // counter wrapping to 0 after the last, e.g. 0, 1, 2, 0 with three prefabs.
        if (tileType == EnumDay.dailyName.RandomTile.ToString())
        {
            gameObjectUtil.Instantiate(prefabs[Random.Range(0, prefabs.Length)], transform.position);
            counter = (counter < prefabs.Length - 1) ? counter + 1 : 0;
        }
        else
        {
            gameObjectUtil.Instantiate(prefabs[counter], transform.position);
            counter = (counter < prefabs.Length - 1) ? counter + 1 : 0;
        }
    }


}
