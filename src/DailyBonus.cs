/*
 * Shows a daily reward panel and hands out the reward the player picks. Start registers the first
 * instance, sets the title and enables the bonus once enough levels are complete, as set by
 * Config.levelForAvailableBonus. Update calls CheckReward every frame; when the panel is hidden,
 * the bonus is enabled, today is not yet rewarded and there is an internet connection, GiveReward
 * rebuilds the grid of day cells and opens the panel. Any exception during that check disables the
 * bonus. ToReward, on click, records the day number and runs that reward's UnityEvent callback,
 * configured per reward in the inspector.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using MaterialUI;

public class DailyBonus : MonoBehaviour
{
    private static DailyBonus instance;
    /// <summary>
    /// Becomes true only in CheckBonusAvailable and false again in DisabledBonusAvailable after an
    /// error.
    /// </summary>
    private bool bonusIsAvailable = false;
    /// <summary>
    /// Set only in GiveReward, to the reward whose Number equals LastNumberReward + 1; it stays
    /// null if no reward has that number.
    /// </summary>
    private DailyReward toDayReward;

    [SerializeField]
    private GameObject dailyBonusPanel;
    [SerializeField]
    private GameObject cellDay;
    [SerializeField]
    private GameObject gridDailyBonus;
    [SerializeField]
    private GameObject title;
    [SerializeField]
    private string nameBonusOpen;
    [SerializeField]
    private string nameBonusClose;
    [SerializeField]
    private string nameTextOpen;
    [SerializeField]
    private string nameTextClose;
    [SerializeField]
    private DailyReward[] rewards;

    public static DailyBonus Instance { get => instance; }

    // Use this for initialization
    void Start()
    {
        // The first DailyBonus to start is kept; later ones do not replace it.
        if (instance == null)
        {
            instance = this;
        }

        Game.SetTextField(title, Language.Instance.TITLE_DAILY_BONUS);
        
        CheckBonusAvailable();
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame; once the panel is active, the activeSelf test in CheckReward keeps
        // GiveReward from running again.
        CheckReward();
    }

    public DailyReward[] Rewards { get => rewards; }
    public DailyReward ToDayReward { get => toDayReward; }

    public void CheckReward()
    {
        try
        {
            if (!dailyBonusPanel.activeSelf && bonusIsAvailable && !Game.Instance.ToDayIsRewarded && Game.Instance.InternetConnected)
            {
                GiveReward();
            }
        }
        catch (System.Exception t)
        {
            // Disabling the bonus after an exception stops the per-frame check from retrying and
            // logging on every frame.
            Debug.LogException(t);
            DisabledBonusAvailable();
        }
    }

    private void GiveReward()
    {
        // Old day cells are removed first, so reopening the panel does not duplicate them.
        Game.DestroyElements(gridDailyBonus.GetComponent<RectTransform>());
        gridDailyBonus.GetComponent<AdaptiveGridLayoutGroup>().Scale();

        int lastNumberReward = Game.Instance.LastNumberReward;
        foreach (DailyReward reward in rewards)
        {
            // Each reward gets a fresh copy of the cellDay template; its open and closed parts are
            // found by the child names set in the inspector.
            GameObject obj = Instantiate(cellDay);

            Transform bonusClose = obj.transform.Find(nameBonusClose);
            Transform bonusOpen = obj.transform.Find(nameBonusOpen);
            Game.SetTextField(bonusClose.Find(nameTextClose).gameObject, Language.Instance.TITLE_DAY + " " + reward.Number.ToString());
            bonusOpen.Find(nameTextOpen).gameObject.GetComponent<Text>().text = reward.Value.ToString();
            

            bonusOpen.Find("Button Icon").gameObject.GetComponent<SpriteSwapper>().sprite1x = reward.Icon_1x;
            bonusOpen.Find("Button Icon").gameObject.GetComponent<SpriteSwapper>().sprite2x = reward.Icon_2x;
            bonusOpen.Find("Button Icon").gameObject.GetComponent<SpriteSwapper>().sprite4x = reward.Icon_4x;

            // Days up to the last claimed one show opened, the next day animates and becomes
            // today's reward, later days stay closed. With lastNumberReward 2, day 3 is today's.
            if (reward.Number <= lastNumberReward)
            {
                bonusClose.gameObject.SetActive(false);
                bonusOpen.gameObject.SetActive(true);
            }
            else if (reward.Number == lastNumberReward + 1)
            {
                // Today's cell leaves its open and closed children as the template has them and
                // only turns on its Animator.
                obj.GetComponent<Animator>().enabled = true;
                toDayReward = reward;
            }
            else
            {
                bonusClose.gameObject.SetActive(true);
                bonusOpen.gameObject.SetActive(false);
            }

            // Passing false keeps the cell's local layout values instead of preserving its world
            // position under the grid.
            obj.transform.SetParent(gridDailyBonus.transform, false);
        }
        dailyBonusPanel.SetActive(true);
    }

    public void CheckBonusAvailable()
    {
        if (!bonusIsAvailable)
        {
            // Counts completed levels; with a threshold of 3, the bonus turns on once three levels
            // are complete.
            if (Game.Instance.GetLevels().FindAll(item => item.complite).Count >=                          Config.levelForAvailableBonus)
            {
                bonusIsAvailable = true;
            }
        }
    }

    public void DisabledBonusAvailable()
    {
        bonusIsAvailable = false;
    }

    public void Coins()
    {
        // Adds today's reward value to the current coin balance.
        Game.Instance.SetGameCurrency(Game.Instance.GameCurrency + toDayReward.Value, true);
    }

    public void BuyCell()
    {
        // Prices.GetPrice uses this value as the "BuyCell" price while it is positive and
        // CheckDateBonusBuyCell holds.
        Game.Instance.BonusBuyCell = toDayReward.Value;
    }
}

/// <summary>
/// One inspector-configured day; Number is matched against LastNumberReward to decide how its cell
/// is shown.
/// </summary>
[System.Serializable]
public class DailyReward
{
    [SerializeField, Tooltip("День награждение")]
    private int number;

    [SerializeField, Tooltip("Значение награждения")]
    private int value;

    [SerializeField, Tooltip("Иконка 1x")]
    private Sprite icon_1x;
    [SerializeField, Tooltip("Иконка 2x")]
    private Sprite icon_2x;
    [SerializeField, Tooltip("Иконка 4x")]
    private Sprite icon_4x;

    [SerializeField, Tooltip("Функция награждения")]
    private UnityEvent callback;

    public int Number { get => number; }
    public int Value { get => value; }
    public Sprite Icon_1x { get => icon_1x; }
    public Sprite Icon_2x { get => icon_2x; }
    public Sprite Icon_4x { get => icon_4x; }
    public UnityEvent Callback { get => callback; }
}

/// <summary>
/// Claims today's reward on click: stores its Number as LastNumberReward, calls SetLastRewardedDay,
/// runs the reward's callback, then plays the income sound.
/// </summary>
public class ToReward : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        DailyReward reward = DailyBonus.Instance.ToDayReward;
        Game.Instance.LastNumberReward = reward.Number;
        Game.Instance.SetLastRewardedDay();
        reward.Callback.Invoke();
        Audio.PlaySound("Income");
    }
}
