// Research_Data imports BBC_Utility but uses nothing from it. A namespace exists for "using" only
// when it declares a type, so it holds this one placeholder.
namespace BBC_Utility
{
    internal static class BBC_UtilityPlaceholder
    {
    }
}
