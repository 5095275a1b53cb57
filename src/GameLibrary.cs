// Several appointment and BBC scripts import GameLibrary but use nothing from it. A namespace
// exists for "using" only when it declares a type, so it holds this one placeholder.
namespace GameLibrary
{
    internal static class GameLibraryPlaceholder
    {
    }
}
