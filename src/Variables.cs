/// <summary>
/// The figures that the shop, the HUD and LevelManager share. SavedVariables stores them.
/// </summary>
public class Variables
{
    public static int playerMoney;
    public static int playerMoneyGained;
    public static int totalGernades;
    public static int totalHealthPacks;
}
