// Stand-in for UnityEngine.UI.Outline: a text/graphic outline effect that the game only switches on
// and off (Behaviour.enabled); nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Outline : UIBehaviour
    {
    }
}
