// Stand-in for UnityEngine.UI.Image: holds its sprite, fill amount and hit-test threshold; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        private Sprite m_Sprite;
        private float m_FillAmount = 1f;
        private float m_AlphaHitTestMinimumThreshold;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        // Kept within 0..1, as Unity does.
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = value < 0f ? 0f : value > 1f ? 1f : value; }
        }

        public float alphaHitTestMinimumThreshold
        {
            get { return m_AlphaHitTestMinimumThreshold; }
            set { m_AlphaHitTestMinimumThreshold = value; }
        }
    }
}
