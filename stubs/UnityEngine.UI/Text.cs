// Stand-in for UnityEngine.UI.Text: a label that holds its text and font style; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        private string m_Text = string.Empty;
        private FontStyle m_FontStyle = FontStyle.Normal;

        // As in Unity, null is kept as the empty string.
        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        public FontStyle fontStyle
        {
            get { return m_FontStyle; }
            set { m_FontStyle = value; }
        }
    }
}
