/*
 * Serializable wrapper holding a list of levels.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RequestData
{
    public List<Level> Levels;
}
