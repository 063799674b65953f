// The example plays the Unity engine's part: it builds the scene's objects, sets the scripts'
// inspector fields as the scene loader would, calls Awake, Start and Update, passes the player's
// typed commands on and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;
using MaterialUI;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        GameObject scene = new GameObject("Scene");
        // Child makes its objects active unless told otherwise. The three panels below start
        // hidden, so the printout shows them as False until a script turns them on.
        GameObject word = Child(scene, "Word"), curtain = Child(scene, "Curtain");
        GameObject crossPromoPanel = Child(scene, "CrossPromoPanel", false);
        GameObject completedPanel = Child(scene, "CompletedPanel", false);
        GameObject bonusPanel = Child(scene, "DailyBonusPanel", false);
        GameObject grid = Child(bonusPanel, "Grid"), title = Child(bonusPanel, "Title");
        grid.AddComponent<AdaptiveGridLayoutGroup>();
        title.AddComponent<Text>();

        // A day cell kept outside the scene as a template. The bonus printout further down reads
        // each day in the grid by these parts: an enabled Animator means today, an active Open
        // means opened and anything else is closed, and the day's value comes from Open's Text.
        GameObject cellDay = new GameObject("CellDay");
        cellDay.AddComponent<Animator>().enabled = false;
        GameObject open = Child(cellDay, "Open", false), close = Child(cellDay, "Close");
        Child(open, "Button Icon").AddComponent<SpriteSwapper>();
        Child(open, "Text").AddComponent<Text>();
        Child(close, "Text").AddComponent<Text>();

        AudioClip[] clips = { new AudioClip { name = "Fail" }, new AudioClip { name = "Success" }, new AudioClip { name = "Income" } };
        Answer answer = Set(scene.AddComponent<Answer>(), "missionPanel", Child(scene, "MissionPanel"), "image", Child(scene, "Image"),
            "completedPanel", completedPanel);
        // The name pairs must match the template's child names made above: Open, Close and Text.
        DailyBonus dailyBonus = Set(scene.AddComponent<DailyBonus>(), "dailyBonusPanel", bonusPanel, "cellDay", cellDay,
            "gridDailyBonus", grid, "title", title, "nameBonusOpen", "Open", "nameBonusClose", "Close",
            "nameTextOpen", "Text", "nameTextClose", "Text");
        DailyReward[] rewards = new DailyReward[7];
        // Reward values trace as day 1 → 10, day 2 → 1, day 3 → 30 and on up to day 7 → 70, which
        // is the row the bonus printout shows.
        for (int day = 1; day <= rewards.Length; day++)
        {
            // Day 2 gives a cheap cell for the day, the others coins.
            rewards[day - 1] = Set(new DailyReward(), "number", day, "value", day == 2 ? 1 : day * 10, "callback", new UnityEngine.Events.UnityEvent());
            rewards[day - 1].Callback.AddListener(day == 2 ? dailyBonus.BuyCell : dailyBonus.Coins);
        }
        // The rewards go in only after the loop, since each callback is bound to the DailyBonus
        // built above.
        Set(dailyBonus, "rewards", rewards);
        ToReward toReward = Child(bonusPanel, "Claim").AddComponent<ToReward>();
        ShareOnTwitter share = scene.AddComponent<ShareOnTwitter>();
        Style style = scene.AddComponent<Style>();

        // Call sends each message over this array in its order, so Game, listed first, has read
        // the save before any later script's Awake or Start.
        MonoBehaviour[] scripts = { scene.AddComponent<Game>(), scene.AddComponent<Prices>(), style,
            Set(scene.AddComponent<Params>(), "word", word, "curtain", curtain, "crossPromoPanel", crossPromoPanel),
            Set(scene.AddComponent<Audio>(), "source", scene.AddComponent<AudioSource>(), "clips", clips),
            answer, dailyBonus, toReward, share };

        Call(scripts, "Awake");
        // GetLevel needs Game's Awake and builds the level's cells on its first call. The word
        // column and the curtain are therefore laid out between Awake and Start, with one word
        // cell per answer letter and count_cells curtain cells.
        Level level = Game.Instance.GetLevel();
        GameObject column = Child(word, "Column");
        foreach (WordCell letter in level.wordCells)
        {
            GameObject cell = Child(column, "Cell");
            cell.AddComponent<WordCellClick>();
            Child(cell, "PanelLayer").AddComponent<Image>();
        }
        for (int i = 0; i < level.count_cells; i++)
        {
            Child(curtain, "Cell");
        }
        Call(scripts, "Start");

        // The loop begins with an empty line, so the first pass only runs Update and prints the
        // starting state. It ends when ReadLine gives null at the end of input.
        for (string line = string.Empty; line != null; line = Console.ReadLine())
        {
            // With a count of 2 only the first space splits: "word cat" gives "word" and "cat",
            // while a bare "word" gives no text and so clears every letter.
            string[] command = line.Trim().Split(' ', 2);
            string text = command.Length > 1 ? command[1] : string.Empty;
            switch (command[0])
            {
                case "":
                    break;
                case "word":
                    for (int i = 0; i < level.wordCells.Count; i++)
                    {
                        // Letters are given by position: "dog" on three cells fills all three,
                        // extra typed letters are dropped and missing ones become null, which
                        // prints as _.
                        level.wordCells[i].letter = i < text.Length ? text[i].ToString() : null;
                    }
                    break;
                case "check":
                    answer.CheckAnswer();
                    break;
                case "claim":
                    // The claim button is only on screen while the bonus panel is.
                    if (bonusPanel.activeSelf)
                    {
                        // These three steps act out a press of the claim button, with no pointer
                        // data.
                        toReward.OnPointerClick(null);
                        dailyBonus.DisabledBonusAvailable();
                        bonusPanel.SetActive(false);
                    }
                    break;
                case "share":
                    share.OnPointerClick(null);
                    break;
                case "price":
                    Console.WriteLine($"price {text} {Prices.Instance.GetPrice(text)}");
                    break;
                default:
                    Console.WriteLine("unknown command");
                    break;
            }

            Call(scripts, "Update");
            Console.WriteLine($"level {level.level} complete {level.complite} coins {Game.Instance.GameCurrency}");
            List<string> cells = new List<string>();
            for (int i = 0; i < level.wordCells.Count; i++)
            {
                Color color = column.transform.GetChild(i).Find("PanelLayer").GetComponent<Image>().color;
                // Colors compare by value, so any colour other than the two style colours, such as
                // the default white or a transparent cell, prints as plain.
                string shown = color.Equals(style.BadWordCellColor) ? "bad" : color.Equals(style.SuccessWordCellColor) ? "success" : "plain";
                cells.Add($"{(string.IsNullOrEmpty(level.wordCells[i].letter) ? "_" : level.wordCells[i].letter)}/{shown}");
            }
            Console.WriteLine("cells " + string.Join(" ", cells));
            Console.WriteLine($"panels completed {completedPanel.activeSelf} crosspromo {crossPromoPanel.activeSelf}");
            if (bonusPanel.activeSelf)
            {
                List<string> days = new List<string>();
                foreach (Transform day in grid.transform)
                {
                    Transform dayOpen = day.Find("Open");
                    // Days are numbered by their place in the grid, and Open's text is printed
                    // even for a closed day.
                    string shown = day.GetComponent<Animator>().enabled ? "today" : dayOpen.gameObject.activeSelf ? "open" : "closed";
                    days.Add($"{days.Count + 1} {shown} {dayOpen.Find("Text").GetComponent<Text>().text}");
                }
                Console.WriteLine($"bonus {title.GetComponent<Text>().text}: {string.Join(", ", days)}");
            }
        }
    }

    private static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.SetActive(active);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>
    /// Sets the script's inspector fields, given as name and value pairs.
    /// </summary>
    private static T Set<T>(T script, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Fields are looked up on T, the compile-time type, public or not. A misspelt name
            // makes GetField return null and the call throw, a value of the wrong type throws
            // ArgumentException, and an odd number of arguments runs past the array.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
        }
        return script;
    }

    private static void Call(MonoBehaviour[] scripts, string message)
    {
        foreach (MonoBehaviour script in scripts)
        {
            // Scripts that declare no such method are skipped through ?., and the method is called
            // with no arguments.
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}
