/*
 * Runs the whole example through Program.Main with typed commands fed in as console input, then
 * checks the printed lines, the save file and the state the static instances are left in. Each
 * test object gets a fresh temporary save folder that Dispose deletes, and the constructor points
 * Application at it and marks the network as reachable. A later Play in the same test reads the
 * save written by an earlier one, so a test can build up several starts of play. EditSave rewrites
 * saved fields between starts to put the player in a given state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static instances, so one scene runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example as a player does, in a new save folder, and reads what it prints.
/// </summary>
public class GameTests : IDisposable
{
    private readonly string save = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        Application.persistentDataPath = save;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public void Dispose()
    {
        Directory.Delete(save, true);
    }

    /// <summary>
    /// One start of the game fed the typed commands; DailyBonus is cleared as a new process would.
    /// </summary>
    private static string Play(params string[] commands)
    {
        // Game, Params, Style and Audio set their instances again in Awake. DailyBonus's private
        // static instance is instead cleared here by name before every start, so renaming that
        // field breaks every test.
        typeof(DailyBonus).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // ReadLine gives null after the last command, which ends Main's loop.
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        try
        {
            Program.Main();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    private void EditSave(string field, object value)
    {
        string path = Path.Combine(save, "game.json");
        // The save must already exist, so EditSave is only called after a Play that saved.
        JObject data = JObject.Parse(File.ReadAllText(path));
        data["userData"][field] = JToken.FromObject(value);
        File.WriteAllText(path, data.ToString());
    }

    [Fact]
    public void WrongOrEmptyWordKeepsTheLevelOpen()
    {
        // Neither wrong answer saves, so no save file is expected; an empty word shows every cell
        // as _ and still marks it bad.
        string output = Play("word dog", "check", "word", "check");

        Assert.Contains("sound Fail\nlevel 1 complete False coins 0\ncells d/bad o/bad g/bad", output);
        Assert.Contains("sound Fail\nlevel 1 complete False coins 0\ncells _/bad _/bad _/bad", output);
        Assert.DoesNotContain("Success", output);
        Assert.False(File.Exists(Path.Combine(save, "game.json")));
    }

    [Fact]
    public void WrongWordLeavesHiddenCellsHidden()
    {
        Play("word dog");
        Transform column = Params.Instance.Word.transform.GetChild(0);
        Image hidden = column.GetChild(0).Find("PanelLayer").GetComponent<Image>();
        // The scene stays reachable through the static instances after Play returns, so a cell can
        // be made transparent and the answer checked again directly.
        hidden.color = new Color(1, 1, 1, 0);

        Answer.Instance.CheckAnswer();

        Assert.Equal(new Color(1, 1, 1, 0), hidden.color);
        Assert.Equal(Style.Instance.BadWordCellColor, column.GetChild(1).Find("PanelLayer").GetComponent<Image>().color);
    }

    [Fact]
    public void RightWordInAnotherCaseCompletesTheLevel()
    {
        File.WriteAllText(Path.Combine(save, "1.jpg"), "picture");

        string output = Play("word cat", "check");

        Assert.Contains("sound Success\nevent image {\"1\":{\"level_complete\":{\"coins_spend\":{\"0\":{\"English\":{\"cell_size\":9}}}}}}\n"
            + "event level {\"1\":{\"level_complete\":{\"coins_spend\":\"0\",\"coins_left\":15}}}\n"
            + "level 1 complete True coins 15\ncells c/success a/success t/success\npanels completed True crosspromo True", output);
        Level level = Game.Instance.GetLevel();
        Assert.All(level.curtainCells, cell => Assert.True(cell.isOpen));
        Assert.All(Params.Instance.Curtain.transform.Cast<Transform>(), cell => Assert.Equal(0, cell.localScale.x));
        Assert.All(Params.Instance.Word.transform.GetChild(0).Cast<Transform>(), cell => Assert.False(cell.GetComponent<WordCellClick>().enabled));
        Assert.Equal(3, level.countOpenLetters);
        // Each id times its progress gives the id back only when every progress is 1, so this
        // checks that ids 1, 4 and 8 were each counted once.
        Assert.Equal(new[] { 1, 4, 8 }, Game.Instance.UserData.progressAcheivements.ConvertAll(item => item.id * item.progress));
        Assert.False(File.Exists(Path.Combine(save, "1.jpg")));
    }

    [Fact]
    public void SecondStartKeepsTheSavedGame()
    {
        Play("word cat", "check");

        string output = Play();

        // Letters and completion come back from the save, but the cell colours don't, so the cells
        // print plain.
        Assert.StartsWith("level 1 complete True coins 15\ncells c/plain a/plain t/plain", output);
        Assert.Equal(3, Game.Instance.UserData.progressAcheivements.Count);
    }

    [Fact]
    public void DailyBonusShowsOnceALevelIsCompleteAndOnline()
    {
        // Neither the run that completes the level nor an offline start shows the bonus; only a
        // later online start does, with day 1 as today.
        Assert.DoesNotContain("bonus", Play("word cat", "check"));
        Application.internetReachability = NetworkReachability.NotReachable;
        Assert.DoesNotContain("bonus", Play());
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        Assert.Contains("bonus Daily bonus: 1 today 10, 2 closed 1, 3 closed 30, 4 closed 40, 5 closed 50, 6 closed 60, 7 closed 70\n", Play());
    }

    [Fact]
    public void ClaimAddsTheDaysCoinsOncePerDay()
    {
        Play("word cat", "check");

        // The first claim hides the panel, so the second does nothing. Splitting on a text that
        // appears once gives two parts.
        string output = Play("claim", "claim");

        Assert.Contains("sound Income\nlevel 1 complete True coins 25", output);
        Assert.Equal(2, output.Split("sound Income").Length);
        Assert.Equal(2, output.Split("bonus Daily").Length);
        Assert.DoesNotContain("bonus", Play());
    }

    [Fact]
    public void BuyCellDayMakesTheCellPriceForThatDayOnly()
    {
        Play("word cat", "check");
        // A saved lastNumberReward of 1 makes day 2, the cheap cell day, today. Claiming it drops
        // the BuyCell price from 5 to 1 until the saved date is no longer today.
        EditSave("lastNumberReward", 1);

        string output = Play("price BuyCell", "claim", "price BuyCell");

        Assert.Contains("bonus Daily bonus: 1 open 10, 2 today 1, 3 closed 30", output);
        Assert.Contains("price BuyCell 5", output);
        Assert.Contains("price BuyCell 1", output);
        EditSave("dateBonusBuyCell", "2000-01-01");
        Assert.Contains("price BuyCell 5", Play("price BuyCell"));
    }

    [Fact]
    public void DaysBeginAgainAfterTheLast()
    {
        Play("word cat", "check");
        // A saved 7, past the last of the seven days, is read as 0, so day 1 is today again.
        EditSave("lastNumberReward", 7);

        Assert.Contains("bonus Daily bonus: 1 today 10, 2 closed 1", Play());
    }

    [Fact]
    public void PricesAnswerTheInspectorValuesAndZeroForUnknown()
    {
        string output = Play("price Win", "price Nothing");

        Assert.Contains("price Win 15\n", output);
        Assert.Contains("price Nothing 0\n", output);
    }

    [Fact]
    public void ShareOpensTwitterWithTheTextEscaped()
    {
        string output = Play("share");

        Assert.Contains("open http://twitter.com/intent/tweet?text=Guess%20the%20word%20in%20the%20picture%20of%20level%201%21\n"
            + "event share {\"share_twitter\":\"\"}", output);
    }

    [Fact]
    public void LevelListIsReadInThePlayersLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // A Russian UI culture makes the new save's language Russian, so the answer is taken in
        // that language; the culture is restored whatever Play does.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try
        {
            Play();
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }

        Assert.Equal(new[] { 1, 2, 3 }, Game.Instance.GetLevels().ConvertAll(level => level.level));
        Assert.Equal("КОТ", Game.Instance.GetLevel().currectAnswer);
    }
}
