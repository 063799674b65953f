/*
 * Checks the player's spelled word against the current level's answer and either rejects it or
 * completes the level. CheckAnswer joins the letters of level.wordCells and compares them
 * case-insensitively with currectAnswer. On a mismatch it tints the visible word cells with the
 * bad color, plays the fail sound and returns without changing the level. On a match it marks the
 * level complete, locks and recolors the cells, opens every curtain cell, rewards the player,
 * shows the completion panels and reports two analytics events. The static Instance is assigned
 * only in Start, so it is null until that has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Answer : MonoBehaviour
{
    public GameObject missionPanel;
    public GameObject image;
    public GameObject completedPanel;

    /// <summary>
    /// Assigned in Start with no check, so if several Answer objects exist, the last one to start
    /// is kept.
    /// </summary>
    private static Answer instance;

    public static Answer Instance { get => instance; }

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    public void CheckAnswer()
    {
        GameObject word = Params.Instance.Word;
        Level level = Game.Instance.GetLevel();
        string spelledWord = string.Empty;

        // Letters are joined in wordCells list order; cells holding "C", "A", "T" give "CAT".
        foreach (WordCell cell in level.wordCells)
        {
            spelledWord += cell.letter;
        }

        // Both sides are upper-cased, so "cat" typed against an answer of "Cat" counts as correct.
        if (spelledWord.ToUpper() != level.currectAnswer.ToUpper())
        {
            foreach (Transform wordColumn in word.transform)
                foreach (Transform cell in wordColumn)
                {
                    // The word hierarchy is columns of cells, each with a "PanelLayer" Image; only
                    // overlays with nonzero alpha are recolored, so fully transparent ones stay
                    // hidden.
                    if (cell.Find("PanelLayer").GetComponent<Image>().color.a != 0)
                    {
                        cell.Find("PanelLayer").GetComponent<Image>().color = Style.Instance.BadWordCellColor;
                    }
                }

            Audio.PlaySound("Fail");
            return;
        }

        level.complite = true;


        foreach (Transform wordColumn in word.transform)
            foreach (Transform cell in wordColumn)
            {
                // Turning off WordCellClick on every cell stops further edits to a solved word.
                cell.GetComponent<WordCellClick>().enabled = false;
                if (cell.Find("PanelLayer").GetComponent<Image>().color.a != 0)
                {
                    cell.Find("PanelLayer").GetComponent<Image>().color = Style.Instance.SuccessWordCellColor;
                }
            }



        GameObject curtain = Params.Instance.Curtain;

        foreach (CurtainCell cell in level.curtainCells)
        {
            // isOpen is set for every curtain cell even when the curtain has no children to hide.
            cell.isOpen = true;
            // cell.index picks the curtain child, and a zero scale hides it without destroying it.
            if (curtain.transform.childCount > 0)
                curtain.transform.GetChild(cell.index).localScale = new Vector3(0, 0, 0);
        }

        // Every letter of the answer now counts as open; a five-letter word gives 5.
        level.countOpenLetters = spelledWord.Length;

        Achievements.Instance.UpdateProgress(new int[] { 1, 4, 8 });
        Game.Instance.RewardForWin();
        Audio.PlaySound("Success");

        ImageObject.DeleteImage(level.image);
        completedPanel.SetActive(true);

        Params.Instance.CrossPromoPanel.SetActive(true);

        // Nested event keyed by level id, then spent coins, then the current language, ending in
        // the level's cell count.
        AppMetrica.Instance.ReportEvent("image", new Dictionary<string, object>{
            { level.id.ToString(),
                new Dictionary<string, object>{
                { "level_complete", new Dictionary<string, object>
                    {
                        {"coins_spend", new Dictionary<string, object>
                              {
                                  { level.spendMoney.ToString(),
                                  new Dictionary<string, object>
                                      {
                                        { $"{Language.Instance.UseLanguage}", new Dictionary<string, object>
                                          {
                                              {"cell_size", level.count_cells}
                                          }
                                        }
                                      }
                                  }
                              }
                        }
                    }
                }
            }
            }
        });
        // GameCurrency is read after RewardForWin has run, so coins_left reflects the balance at
        // that point.
        AppMetrica.Instance.ReportEvent("level", new Dictionary<string, object>{
            { level.level.ToString(),
                new Dictionary<string, object>{
                { "level_complete", new Dictionary<string, object>
                    {
                        { "coins_spend", level.spendMoney.ToString() },
                        { "coins_left", Game.Instance.GameCurrency }
                    }
                }
            }
            }
        });
    }
}
