/// <summary>
/// Game settings fixed at build time.
/// </summary>
public static class Config
{
    public static int levelForAvailableBonus = 1;
}
