// DailyEventController imports LuaInterface but uses nothing from it. A namespace exists for
// "using" only when it declares a type, so it holds this one placeholder.
namespace LuaInterface
{
    internal static class LuaInterfacePlaceholder
    {
    }
}
