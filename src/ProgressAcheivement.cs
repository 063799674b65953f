/// <summary>
/// The saved progress of one achievement.
/// </summary>
[System.Serializable]
public class ProgressAcheivement
{
    public int id;
    public int progress;
}
