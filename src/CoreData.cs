/*
 * Keeps the player's coins and eight counters as PlayerPrefs integers, each behind a Get and Save
 * pair that share one key. Awake publishes the component as instance, and scripts such as MapScene
 * and Booster read the values through it.
 */
using UnityEngine;

/// <summary>
/// The player's saved coins and booster counts, kept in PlayerPrefs under their own names.
/// </summary>
public class CoreData : MonoBehaviour
{
    public static CoreData instance;

    void Awake()
    {
        instance = this;
    }

    public int GetPlayerCoin()
    {
        // A key that was never saved reads as 0, so a new player starts with no coins and no
        // boosters.
        return PlayerPrefs.GetInt("PlayerCoin", 0);
    }

    public void SavePlayerCoin(int value)
    {
        // Save overwrites the stored value without any check, so the caller works out the total;
        // for example, 100 coins plus a 50-coin reward is saved as 150.
        PlayerPrefs.SetInt("PlayerCoin", value);
    }

    public int GetSingleBreaker()
    {
        // Each key string must match its Save method's key exactly, or saved counts read back as
        // 0.
        return PlayerPrefs.GetInt("SingleBreaker", 0);
    }

    public void SaveSingleBreaker(int value)
    {
        PlayerPrefs.SetInt("SingleBreaker", value);
    }

    public int GetRowBreaker()
    {
        return PlayerPrefs.GetInt("RowBreaker", 0);
    }

    public void SaveRowBreaker(int value)
    {
        PlayerPrefs.SetInt("RowBreaker", value);
    }

    public int GetColumnBreaker()
    {
        return PlayerPrefs.GetInt("ColumnBreaker", 0);
    }

    public void SaveColumnBreaker(int value)
    {
        PlayerPrefs.SetInt("ColumnBreaker", value);
    }

    public int GetRainbowBreaker()
    {
        return PlayerPrefs.GetInt("RainbowBreaker", 0);
    }

    public void SaveRainbowBreaker(int value)
    {
        PlayerPrefs.SetInt("RainbowBreaker", value);
    }

    public int GetOvenBreaker()
    {
        return PlayerPrefs.GetInt("OvenBreaker", 0);
    }

    public void SaveOvenBreaker(int value)
    {
        PlayerPrefs.SetInt("OvenBreaker", value);
    }

    public int GetBeginFiveMoves()
    {
        return PlayerPrefs.GetInt("BeginFiveMoves", 0);
    }

    public void SaveBeginFiveMoves(int value)
    {
        PlayerPrefs.SetInt("BeginFiveMoves", value);
    }

    public int GetBeginRainbow()
    {
        return PlayerPrefs.GetInt("BeginRainbow", 0);
    }

    public void SaveBeginRainbow(int value)
    {
        PlayerPrefs.SetInt("BeginRainbow", value);
    }

    public int GetBeginBombBreaker()
    {
        return PlayerPrefs.GetInt("BeginBombBreaker", 0);
    }

    public void SaveBeginBombBreaker(int value)
    {
        PlayerPrefs.SetInt("BeginBombBreaker", value);
    }
}
