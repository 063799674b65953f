/*
 * Answers each interface text in Russian when the saved settings' language is Russian, and in
 * English for any other. The setting is read on every access, so Game.Instance must exist first.
 * SHARE_TEXT keeps a {0} slot for string.Format.
 */
using UnityEngine;

/// <summary>
/// The interface texts in the player's language: Russian, else English.
/// </summary>
public class Language
{
    private static Language instance = new Language();

    public static Language Instance { get => instance; }
    public SystemLanguage UseLanguage { get => Game.Instance.Settings.language; }

    private bool IsRussian { get => UseLanguage == SystemLanguage.Russian; }

    public string TITLE_DAILY_BONUS { get => IsRussian ? "Ежедневный бонус" : "Daily bonus"; }
    public string TITLE_DAY { get => IsRussian ? "День" : "Day"; }
    public string SHARE_TEXT { get => IsRussian ? "Угадай слово по картинке уровня {0}!" : "Guess the word in the picture of level {0}!"; }
}
