/*
 * Serializable pair of a language and the answer text for it.
 */
using UnityEngine;

[System.Serializable]
public class Answers
{
    public string language;
    public string value;
}
