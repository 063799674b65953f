using UnityEngine;

/// <summary>
/// The scene's objects that the scripts share.
/// </summary>
public class Params : MonoBehaviour
{
    private static Params instance;

    [SerializeField]
    private GameObject word;
    [SerializeField]
    private GameObject сurtain;
    [SerializeField]
    private GameObject crossPromoPanel;

    private void Awake()
    {
        instance = this;
    }

    public static Params Instance { get => instance; }
    public GameObject Word { get => word; }
    public GameObject Сurtain { get => сurtain; }
    public GameObject CrossPromoPanel { get => crossPromoPanel; }
}
