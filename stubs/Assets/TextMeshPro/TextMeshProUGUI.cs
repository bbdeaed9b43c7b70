// Stands in for TextMesh Pro's UI text (TMPro.TextMeshProUGUI): keeps its text; draws nothing.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        public string text;
    }
}
