/// <summary>
/// One key of the level's letter keyboard.
/// </summary>
[System.Serializable]
public class KeybordCell
{
}
