// Stand-in for UnityEngine.UI.Graphic: the base of the drawn UI parts. It holds its colour and
// material; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;
        private Material m_Material;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }
    }
}
