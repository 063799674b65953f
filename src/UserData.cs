/*
 * Serializable player record: currency, current level starting at 1, achievement progress, daily
 * reward bookkeeping, language choice, play time and one-time prompt flags; both date fields are
 * strings that start empty.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UserData
{
    public bool levelsLoaded = false;
    public int gameСurrency = -1111;

    public int currentLevel = 1;

    public List<ProgressAcheivement> progressAcheivements = new List<ProgressAcheivement>();
    public string lastRewardedDay = string.Empty;
    public SystemLanguage lastLanguage;
    public bool chooseLanguage;
    public int lastNumberReward;
    public int bonusBuyCell;
    public string dateBonusBuyCell = string.Empty;
    public int playTime;
    public bool showRatingQuestion = true;
    public bool firstEnterShop = true;
}
