/*
 * Holds the player's save as one GameData object. Awake reads it from game.json in the persistent
 * data folder, or builds a new one with the system language, and fills the level list from
 * StreamingAssets/levels.json the first time. Other scripts reach it through the static Instance
 * set in Awake, so Awake must run before they call in. Changes stay in memory until Save writes
 * the whole object back, which happens only through the bonus cell price, SetLastRewardedDay and
 * SetGameCurrency with save set to true. Daily state is kept as date strings compared with
 * today's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads and saves the player's game data and answers the other scripts about the current level,
/// the balance and the daily bonus.
/// </summary>
public class Game : MonoBehaviour
{
    private static Game instance;
    private GameData gameData;

    public static Game Instance { get => instance; }

    private void Awake()
    {
        instance = this;

        gameData = File.Exists(SavePath)
            ? JsonUtility.FromJson<GameData>(File.ReadAllText(SavePath))
            : new GameData(new List<Level>(), new Settings { language = Application.systemLanguage }, new UserData());

        // The flag is saved with the rest, so levels.json is read only for a new save, and later
        // starts keep the saved levels with their progress.
        if (!gameData.userData.levelsLoaded)
        {
            string levels = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "levels.json"));
            gameData.levels = JsonUtility.FromJson<RequestData>(levels).Levels;
            gameData.userData.levelsLoaded = true;
        }

        // A negative saved balance is raised to 0 on load and is written back at the next Save.
        if (gameData.userData.gameСurrency < 0)
        {
            gameData.userData.gameСurrency = 0;
        }
    }

    private static string SavePath { get => Path.Combine(Application.persistentDataPath, "game.json"); }
    /// <summary>
    /// Daily state compares these local yyyy-MM-dd strings for equality, so any other saved date,
    /// past or future, counts as not today.
    /// </summary>
    private static string Today { get => DateTime.Now.ToString("yyyy-MM-dd"); }

    public Settings Settings { get => gameData.settings; }
    public UserData UserData { get => gameData.userData; }
    public int GameCurrency { get => gameData.userData.gameСurrency; }
    public bool ToDayIsRewarded { get => gameData.userData.lastRewardedDay == Today; }
    public bool CheckDateBonusBuyCell { get => gameData.userData.dateBonusBuyCell == Today; }
    public bool InternetConnected { get => Application.internetReachability != NetworkReachability.NotReachable; }
    public string ShareText { get => string.Format(Language.Instance.SHARE_TEXT, gameData.userData.currentLevel); }

    /// <summary>
    /// Answers 0 once the last day was claimed, so the days begin again.
    /// </summary>
    public int LastNumberReward
    {
        // With the example's 7 rewards, a saved 7 gives 0 and a saved 1 gives 1. This reads
        // DailyBonus.Instance, so that must be set first.
        get => gameData.userData.lastNumberReward >= DailyBonus.Instance.Rewards.Length ? 0 : gameData.userData.lastNumberReward;
        set => gameData.userData.lastNumberReward = value;
    }

    /// <summary>
    /// The cell price from the daily bonus, good for the day it is set.
    /// </summary>
    public int BonusBuyCell
    {
        get => gameData.userData.bonusBuyCell;
        set
        {
            gameData.userData.bonusBuyCell = value;
            gameData.userData.dateBonusBuyCell = Today;
            Save();
        }
    }

    public List<Level> GetLevels()
    {
        return gameData.levels;
    }

    /// <summary>
    /// The current level; the first time it is played its answer and cells are set up.
    /// </summary>
    public Level GetLevel()
    {
        // An unmatched currentLevel makes Find give null, and the next line then throws
        // NullReferenceException.
        Level level = gameData.levels.Find(item => item.level == gameData.userData.currentLevel);

        if (!level.isStarting)
        {
            // The answer is matched by the enum's name, such as English; a level with no answer in
            // that language makes Find give null, so .value throws.
            level.currectAnswer = level.answers.Find(item => item.language == Language.Instance.UseLanguage.ToString()).value;
            level.wordCells = new List<WordCell>();
            foreach (char letter in level.currectAnswer)
            {
                level.wordCells.Add(new WordCell());
            }

            level.curtainCells = new List<CurtainCell>();
            for (int i = 0; i < level.count_cells; i++)
            {
                level.curtainCells.Add(new CurtainCell { index = i });
            }

            // Because the flag is kept in the saved level, the cells and the player's letters
            // survive later calls and restarts.
            level.isStarting = true;
        }

        return level;
    }

    public void SetGameCurrency(int value, bool save)
    {
        gameData.userData.gameСurrency = value;
        if (save)
        {
            Save();
        }
    }

    public void RewardForWin()
    {
        SetGameCurrency(GameCurrency + Prices.Instance.GetPrice("Win"), true);
    }

    public void SetLastRewardedDay()
    {
        gameData.userData.lastRewardedDay = Today;
        Save();
    }

    private void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonUtility.ToJson(gameData));
    }

    public static void SetTextField(GameObject field, string text)
    {
        field.GetComponent<Text>().text = text;
    }

    public static void DestroyElements(RectTransform parent)
    {
        foreach (Transform child in parent)
        {
            Destroy(child.gameObject);
        }
    }
}
