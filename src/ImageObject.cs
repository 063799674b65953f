using System.IO;
using UnityEngine;

/// <summary>
/// The level pictures cached in the save folder.
/// </summary>
public static class ImageObject
{
    public static void DeleteImage(string image)
    {
        string path = Path.Combine(Application.persistentDataPath, image);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
