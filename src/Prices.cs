/*
 * Maps price names to coin amounts set in the inspector, through a singleton registered in Awake.
 * GetPrice returns 0 for any name it does not know. "BuyCell" can be overridden by a bonus price
 * stored on Game.
 */
using UnityEngine;

public class Prices : MonoBehaviour
{
    static Prices instance;

    [SerializeField]
    private int RewardForWatchAds = 10;
    [SerializeField]
    private int RewardForWin = 15;
    [SerializeField]
    private int BuyCell = 5;
    [SerializeField]
    private int HelpOpenLetter = 25;
    [SerializeField]
    private int HelpDeleteTrash = 50;
    [SerializeField]
    private int HelpNextLevel = 100;
    [SerializeField]
    private int surveyCompleted = 30;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public static Prices Instance { get => instance; }

    public int GetPrice(string priceName)
    {
        // An unmatched name such as "Shop" leaves res at 0.
        int res = 0;

        switch (priceName)
        {
            case "WatchAds":
                res = RewardForWatchAds;
                break;
            case "BuyCell":
                // With BonusBuyCell 2 and a valid date the price is 2; with 0 or an expired date
                // it falls back to the inspector BuyCell, 5 by default.
                int buyCell = Game.Instance.BonusBuyCell;
                if (buyCell > 0 && Game.Instance.CheckDateBonusBuyCell)
                {
                    res = buyCell;
                }
                else
                {
                    res = BuyCell;
                }

                break;
            case "OpenLetter":
                res = HelpOpenLetter;
                break;
            case "DeleteTrash":
                res = HelpDeleteTrash;
                break;
            case "NextLevel":
                res = HelpNextLevel;
                break;
            case "Win":
                res = RewardForWin;
                break;
            case "SurveyCompleted":
                res = surveyCompleted;
                break;

        }

        return res;
    }
}
