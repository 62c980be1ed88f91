using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes and removes world objects. An object with recicleGameobjects is pooled: removing it shuts it down,
/// and making that prefab again takes a shut-down copy before it makes a new one.
/// </summary>
public class gameObjectUtil
{
    private static Dictionary<GameObject, List<GameObject>> _pools = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Instantiate(GameObject prefab, Vector3 pos)
    {
        if (prefab.GetComponent<recicleGameobjects>() == null)
        {
            return Object.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
        }
        List<GameObject> pool;
        if (!_pools.TryGetValue(prefab, out pool))
        {
            pool = _pools[prefab] = new List<GameObject>();
        }
        GameObject instance = pool.Find(o => !o.activeSelf);
        if (instance == null)
        {
            instance = Object.Instantiate(prefab, pos, Quaternion.identity) as GameObject;
            pool.Add(instance);
            return instance;
        }
        instance.transform.position = pos;
        // The pooled parts inside (a tile's bombs) restart with it.
        foreach (recicleGameobjects recycle in instance.GetComponentsInChildren<recicleGameobjects>(true))
        {
            recycle.Restart();
        }
        return instance;
    }

    public static void Destroy(GameObject gameObject)
    {
        recicleGameobjects[] recycle = gameObject.GetComponentsInChildren<recicleGameobjects>(true);
        if (recycle.Length == 0)
        {
            Object.Destroy(gameObject);
        }
        foreach (recicleGameobjects r in recycle)
        {
            r.ShutDown();
        }
    }
}
