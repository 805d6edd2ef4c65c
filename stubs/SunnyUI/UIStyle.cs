// Stand-in for SunnyUI's UIStyle (not served by any registry): only the colour themes this program names.
namespace Sunny.UI
{
    public enum UIStyle
    {
        Custom,
        Blue,
        Orange
    }
}
