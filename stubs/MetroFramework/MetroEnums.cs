// Stand-in for the MetroFramework UI library (namespace MetroFramework): the style enums that the
// forms set on Metro controls.
namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default,
        Teal
    }

    public enum MetroThemeStyle
    {
        Default,
        Light
    }

    public enum MetroLabelSize
    {
        Medium
    }
}
