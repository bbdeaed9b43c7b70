// Stands in for UIWidgets' custom list view (UIWidgets.ListViewCustom, ListViewItem, ObservableList): a list
// of items, sorted by the Comparison set on it; draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
    public class ListViewItem : MonoBehaviour
    {
    }

    public class ObservableList<T> : List<T>
    {
        /// <summary>Sorts the items by the comparison set.</summary>
        public Comparison<T> Comparison
        {
            set
            {
                if (value != null)
                {
                    Sort(value);
                }
            }
        }
    }

    public class ListViewCustom<TComponent, TItem> : MonoBehaviour where TComponent : ListViewItem
    {
        public ObservableList<TItem> DataSource = new ObservableList<TItem>();

        public virtual void Start()
        {
        }
    }
}
