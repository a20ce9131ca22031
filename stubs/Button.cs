// Stand-in for Unity UI's Button: a click is the call of the public method it is wired to.
namespace UnityEngine.UI
{
    public sealed class Button : Component
    {
    }
}
