// Stand-in for the Unity.Linq plug-in; the client imports the namespace and calls none of it, so
// it holds one empty class to make the namespace exist.
namespace Unity.Linq
{
    public static class GameObjectExtensions
    {
    }
}
