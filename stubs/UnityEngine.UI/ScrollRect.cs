// Stand-in for UnityEngine.UI.ScrollRect: the game only switches it on and off (Behaviour.enabled).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
    }
}
