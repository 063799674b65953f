/// <summary>
/// One cell of the curtain over the picture.
/// </summary>
[System.Serializable]
public class CurtainCell
{
    public int index;
    public bool isOpen;
}
