/*
 * On a pointer click, opens a tweet-compose page prefilled with the game's share text in the
 * browser, then reports a share event to analytics.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Для чего этот код: постинг в твиттер
/// </summary>
public class ShareOnTwitter : MonoBehaviour, IPointerClickHandler {
    const string ADDRESS = "http://twitter.com/intent/tweet";
    public void OnPointerClick(PointerEventData eventData) {
        // EscapeURL encodes the share text so spaces, ampersands or other reserved characters stay
        // inside the text parameter.
        Application.OpenURL( $"{ADDRESS}?text={WWW.EscapeURL(Game.Instance.ShareText)}");
        AppMetrica.Instance.ReportEvent("share", new System.Collections.Generic.Dictionary<string, object> { { "share_twitter", string.Empty } });
    }
}
