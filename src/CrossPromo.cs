/*
 * Serializable cross-promotion entry with app id, image, description and loaded sprite.
 */
using UnityEngine;

[System.Serializable]
public class CrossPromo
{
    public string app_id;
    public string image;
    public string description;
    public bool boost;
    public Sprite sprite;
    public bool loadImage = false;
}
