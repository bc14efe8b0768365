// Stand-in for the MetroFramework UI library (namespace MetroFramework.Drawing): the forms only
// import this namespace and use nothing from it.
namespace MetroFramework.Drawing
{
    internal static class MetroDrawing
    {
    }
}
