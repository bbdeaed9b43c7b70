// Stands in for TextMesh Pro's input field (TMPro.TMP_InputField): keeps the text typed or set (null is kept
// as empty text, as the field does).
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        private string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
