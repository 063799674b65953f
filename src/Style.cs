/*
 * Gives the word cell colours for a wrong and a right answer through the static Instance set in
 * Awake. They are red and green unless the inspector sets others.
 */
using UnityEngine;

/// <summary>
/// Colours set in the inspector.
/// </summary>
public class Style : MonoBehaviour
{
    private static Style instance;

    [SerializeField]
    private Color badWordCellColor = Color.red;
    [SerializeField]
    private Color successWordCellColor = Color.green;

    private void Awake()
    {
        instance = this;
    }

    public static Style Instance { get => instance; }
    public Color BadWordCellColor { get => badWordCellColor; }
    public Color SuccessWordCellColor { get => successWordCellColor; }
}
