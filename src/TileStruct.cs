/*
 * Asset holding one day's tile prefabs and their count.
 */
using UnityEngine;

public class TileStruct : ScriptableObject
{

    public EnumDay.dailyName day;

    public int tileCount;

    public GameObject[] tiles;
}
