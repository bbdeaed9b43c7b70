// Stands in for TextMesh Pro's input field (TMPro.TMP_InputField): keeps the text typed or set.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        public string text;
    }
}
