/*
 * Serializable bundle of the level list, settings and user data; the constructor stores the three
 * references as given.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GameData
{
    public List<Level> levels; 
    public Settings settings;
    public UserData userData;

    public GameData(List<Level> levels, Settings settings, UserData userData)
    {
        this.levels = levels;
        this.settings = settings;
        this.userData = userData;
    }
}
