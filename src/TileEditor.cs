/*
 * Instantiates the tile prefab at a given position as a child of this object and names it by
 * index. tileCount and tileday are kept hidden from the inspector.
 */
using UnityEngine;

public class TileEditor : MonoBehaviour {

    public GameObject tile;
    
    [HideInInspector]
    public int tileCount;

    [HideInInspector]
    public EnumDay.dailyName tileday;

    public GameObject createTile(Vector3 pos, int index)
    {
        GameObject newTile = Instantiate(tile, pos, Quaternion.identity) as GameObject;
        newTile.transform.parent = this.gameObject.transform;
        newTile.name = "tile" + index;

        return newTile;
    }

}
