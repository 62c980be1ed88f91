/*
 * Reads and writes, through PlayerPrefs integers, the try counter, the no-ads flag, the
 * already-rated flag and the best distance, and each getter gives 0 for a key never set. It holds
 * no state, so every new instance sees the same stored values.
 */
using UnityEngine;

/// <summary>
/// What the game keeps between sessions, over PlayerPrefs.
/// </summary>
public class PlayerPrefsClass
{
    public int getTry(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }
    public void setTry(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
    public int getNoAds()
    {
        return PlayerPrefs.GetInt("noAds", 0);
    }
    public void setNoAds(int value)
    {
        PlayerPrefs.SetInt("noAds", value);
    }
    public int getAlrdRate()
    {
        return PlayerPrefs.GetInt("alreadyRate", 0);
    }
    public void setAlrdRate(int value)
    {
        PlayerPrefs.SetInt("alreadyRate", value);
    }
    public int getBestDistance()
    {
        return PlayerPrefs.GetInt("bestDistance", 0);
    }
    public void setBestDistance(int value)
    {
        PlayerPrefs.SetInt("bestDistance", value);
    }
}
