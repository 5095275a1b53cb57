// Stand-in for UnityEngine.UI.VertexHelper and UnityEngine.UIVertex: mesh-building types that appear
// only in the SpringGUI interface signatures (src/SpringGUI/EnumExType.cs); nothing builds a mesh here.
namespace UnityEngine.UI
{
    public class VertexHelper
    {
    }
}

namespace UnityEngine
{
    public struct UIVertex
    {
    }
}
