/*
 * Keeps one progress record per achievement id in the player's saved data. An id seen for the
 * first time gets a new record at 0, and each listed id then raises its record by one, so an id
 * listed twice counts twice. Nothing is saved here.
 */
using System.Collections.Generic;

/// <summary>
/// Counts the player's progress towards each achievement.
/// </summary>
public class Achievements
{
    private static Achievements instance = new Achievements();

    public static Achievements Instance { get => instance; }

    public void UpdateProgress(int[] ids)
    {
        List<ProgressAcheivement> progressAcheivements = Game.Instance.UserData.progressAcheivements;

        foreach (int id in ids)
        {
            ProgressAcheivement progress = progressAcheivements.Find(item => item.id == id);
            if (progress == null)
            {
                progress = new ProgressAcheivement { id = id };
                progressAcheivements.Add(progress);
            }

            progress.progress++;
        }
    }
}
