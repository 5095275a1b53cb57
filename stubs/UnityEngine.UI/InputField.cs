// Stand-in for UnityEngine.UI.InputField: holds the typed text and the placeholder graphic shown while
// it is empty. There is no keyboard: the host or a test sets text as the player would type it.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        private string m_Text = string.Empty;
        private Graphic m_Placeholder;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }

        // An input field made in the editor has a "Placeholder" child with a Text; where none was set,
        // that child is made on first use.
        public Graphic placeholder
        {
            get
            {
                if (m_Placeholder == null)
                {
                    GameObject child = new GameObject("Placeholder");
                    child.transform.SetParent(transform, false);
                    m_Placeholder = child.AddComponent<Text>();
                }
                return m_Placeholder;
            }
            set { m_Placeholder = value; }
        }
    }
}
