// Stand-in for Unity UI's Slider: a value kept within 0 and maxValue.
namespace UnityEngine.UI
{
    public sealed class Slider : Component
    {
        private float _value;

        public float maxValue = 1;

        public float value
        {
            get => _value;
            set => _value = value < 0 ? 0 : value > maxValue ? maxValue : value;
        }
    }
}
