using UnityEngine;

/// <summary>
/// The word cell's click component; disabled once the answer is right.
/// </summary>
public class WordCellClick : MonoBehaviour
{
}
