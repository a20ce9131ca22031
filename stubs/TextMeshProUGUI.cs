// Stand-in for TextMeshPro's TextMeshProUGUI: the text it would show.
using UnityEngine;

namespace TMPro
{
    public sealed class TextMeshProUGUI : Component
    {
        public string text;
    }
}
