// Stands in for the UIWidgets sample's list item component (UIWidgetsSamples.ListViewUnderlineSampleComponent),
// a companion of the game's copy of ListViewUnderlineSample; draws nothing.
using UIWidgets;

namespace UIWidgetsSamples
{
    public class ListViewUnderlineSampleComponent : ListViewItem
    {
    }
}
