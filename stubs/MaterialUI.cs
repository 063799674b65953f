// Stand-in for the MaterialUI plug-in: the members the daily bonus calls. Nothing is drawn here,
// so the grid has nothing to lay out.
using UnityEngine;

namespace MaterialUI
{
    public class SpriteSwapper : MonoBehaviour
    {
        public Sprite sprite1x, sprite2x, sprite4x;
    }

    public class AdaptiveGridLayoutGroup : MonoBehaviour
    {
        public void Scale() { }
    }
}
