using System;
using UnityEngine;

/// <summary>
/// Plays the scene's sound clips by name while sound is on in the settings.
/// </summary>
public class Audio : MonoBehaviour
{
    private static Audio instance;

    [SerializeField]
    private AudioSource source;
    [SerializeField]
    private AudioClip[] clips;

    private void Awake()
    {
        instance = this;
    }

    public static void PlaySound(string name)
    {
        if (Game.Instance.Settings.sound)
        {
            instance.source.PlayOneShot(Array.Find(instance.clips, clip => clip.name == name));
        }
    }
}
