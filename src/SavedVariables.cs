using UnityEngine;

/// <summary>
/// Reads and writes the shared Variables, one PlayerPrefs key each, named after its field. A missing
/// key reads as 0.
/// </summary>
public class SavedVariables
{
    public static void Load()
    {
        Variables.playerMoney = PlayerPrefs.GetInt("playerMoney");
        Variables.playerMoneyGained = PlayerPrefs.GetInt("playerMoneyGained");
        Variables.totalGernades = PlayerPrefs.GetInt("totalGernades");
        Variables.totalHealthPacks = PlayerPrefs.GetInt("totalHealthPacks");
    }

    public static void SaveVariables()
    {
        PlayerPrefs.SetInt("playerMoney", Variables.playerMoney);
        PlayerPrefs.SetInt("playerMoneyGained", Variables.playerMoneyGained);
        PlayerPrefs.SetInt("totalGernades", Variables.totalGernades);
        PlayerPrefs.SetInt("totalHealthPacks", Variables.totalHealthPacks);
    }
}
