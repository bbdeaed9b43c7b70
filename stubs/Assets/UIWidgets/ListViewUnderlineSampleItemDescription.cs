// Stands in for the UIWidgets sample's item (UIWidgetsSamples.ListViewUnderlineSampleItemDescription), a
// companion of the game's copy of ListViewUnderlineSample, which sorts the items by Name.
using System;

namespace UIWidgetsSamples
{
    [Serializable]
    public class ListViewUnderlineSampleItemDescription
    {
        public string Name;
    }
}
