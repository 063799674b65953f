/*
 * Serializable player settings: language plus sound and music toggles, both on by default.
 */
using UnityEngine;

[System.Serializable]
public class Settings
{
    public SystemLanguage language;
    public bool sound = true;
    public bool music = true;
}
