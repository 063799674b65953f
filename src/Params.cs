/*
 * Hands the scene's word area, curtain and cross-promotion panel, set in the inspector, to other
 * scripts through the static Instance, which stays null until Awake runs.
 */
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
    private GameObject curtain;
    [SerializeField]
    private GameObject crossPromoPanel;

    private void Awake()
    {
        instance = this;
    }

    public static Params Instance { get => instance; }
    public GameObject Word { get => word; }
    public GameObject Curtain { get => curtain; }
    public GameObject CrossPromoPanel { get => crossPromoPanel; }
}
