/*
 * Serializable per-level record combining puzzle content such as the image, answers and cell lists
 * with play state such as completion, coins spent and open-letter and curtain counters.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Level
{
    public int id;
    public string image;
    public List<Answers> answers;
    public int level;
    public int count_cells;

    public bool complite = false;

    public List<KeybordCell> keybordCells;
    public List<WordCell> wordCells;
    public List<CurtainCell> curtainCells;
    public bool useTrash = false;
    public bool isStarting = false;
    public bool isLoaded = false;
    public int spendMoney = 0;
    public int rewarded_watch;
    /// <summary>
    /// Answer.CheckAnswer compares it case-insensitively with the letters of wordCells.
    /// </summary>
    public string currectAnswer;
    public int countOpenLetters;
    public bool eventStartSent;
    public int countOpenCurtainCell;
}
