/// <summary>
/// One letter of the player's word.
/// </summary>
[System.Serializable]
public class WordCell
{
    public string letter;
}
