// Stands in for UIWidgets' custom list view (UIWidgets.ListViewCustom, ListViewItem, ObservableList): a list
// of items, kept sorted by its Comparison once one is set; draws nothing.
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
        private Comparison<T> comparison;

        public Comparison<T> Comparison
        {
            get { return comparison; }
            set
            {
                comparison = value;
                if (comparison != null)
                {
                    Sort(comparison);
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
