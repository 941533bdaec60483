/*
 * Lists a library's item names and raises SelectedIndexChanged with the clicked item's index. The
 * _items list mirrors the list box item for item, so an item's position in _items is its index in
 * the names last loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using XRite.UI.TigerStudio.ListBox;

namespace LibraryUI
{
    /// <summary>
    /// Shows a library's item names in a list; a click selects an item.
    /// </summary>
    public class LibraryUserControl : UserControl, ILibraryUserControl
    {
        private readonly ScalableListBox _lstBoxItems;
        private readonly List<ListBoxItem> _items = new List<ListBoxItem>();

        public event Action<int> SelectedIndexChanged;

        public LibraryUserControl()
        {
            _lstBoxItems = new ScalableListBox { Dock = DockStyle.Fill, Name = "_lstBoxItems" };
            // The index comes from the mirror list; an item not found there gives -1.
            _lstBoxItems.ListBoxItemClicked += item => SelectedIndexChanged?.Invoke(_items.IndexOf(item));
            Controls.Add(_lstBoxItems);
        }

        public virtual void ReloadSelectionList(ArrayList list, int iIndexToSelect)
        {
            _items.Clear();
            // Both are cleared together so the mirror list's indices stay in step with the shown
            // items.
            _lstBoxItems.ClearItems();
            for (int i = 0; i < list.Count; i++)
            {
                // Only the item at iIndexToSelect is marked, so an index out of range marks none.
                ListBoxItem item = new ListBoxItem((string)list[i]) { Selected = i == iIndexToSelect };
                _items.Add(item);
                _lstBoxItems.AddItem(item);
            }
        }
    }
}
