// Stand-in for Unity's Color: red, green, blue and alpha from 0 to 1, compared by value.
namespace UnityEngine
{
    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);

        public static Color red => new Color(1, 0, 0, 1);

        public static Color clear => new Color(0, 0, 0, 0);
    }
}
