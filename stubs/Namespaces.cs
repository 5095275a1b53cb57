// Stand-in for namespaces that the game imports but takes nothing from (UnityEngine.SceneManagement,
// UnityEngine.Networking, UnityStandardAssets.ImageEffects, LuaInterface, GameLibrary): each holds one
// placeholder type so that the namespace exists.
namespace UnityEngine.SceneManagement
{
    internal static class Placeholder
    {
    }
}

namespace UnityEngine.Networking
{
    internal static class Placeholder
    {
    }
}

namespace UnityStandardAssets.ImageEffects
{
    internal static class Placeholder
    {
    }
}

namespace LuaInterface
{
    internal static class Placeholder
    {
    }
}

namespace GameLibrary
{
    internal static class Placeholder
    {
    }
}
