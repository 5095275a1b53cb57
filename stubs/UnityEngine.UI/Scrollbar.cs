// Stand-in for UnityEngine.UI.Scrollbar: holds its position (0..1); nothing is drawn.
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        private float m_Value;

        public float value
        {
            get { return m_Value; }
            set { m_Value = value < 0f ? 0f : value > 1f ? 1f : value; }
        }
    }
}
