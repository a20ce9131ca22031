// Stand-in for TextMeshPro's TMP_Dropdown: the index of the selected option, -1 for none.
using UnityEngine;

namespace TMPro
{
    public sealed class TMP_Dropdown : Component
    {
        public int value;
    }
}
