using System;
using System.Collections;

namespace ATSIICore.Library.Model
{
    /// <summary>
    /// The items of a library: their names, the one the user selected, and what can be done with
    /// them. A subclass holds the store.
    /// </summary>
    public abstract class LibraryModel
    {
        private int _iItemListIndex = -1;

        #region Store

        /// <summary>The filter of the file dialogs for this library's files.</summary>
        public abstract string GetFileFilterString(bool bForImport);

        /// <summary>The names of the items, as last loaded.</summary>
        public abstract ArrayList GetItemNames();

        /// <summary>Loads the names of the items again from the store.</summary>
        public abstract void ReloadItemNames();

        public abstract void RenameLibraryItem(string strCurrentName, string strNewName);

        /// <summary>The name of the kind of item, for titles and messages.</summary>
        public abstract string GetLibraryType();

        public abstract void RemoveLibraryItem(string name);

        public abstract bool IsPantoneLive();

        public abstract bool CanRemoveLibraryItem(string strName);

        #endregion

        #region Selection

        /// <summary>
        /// The index of the selected item in the names, or -1 for none.
        /// </summary>
        public virtual int ItemListIndex
        {
            get { return _iItemListIndex; }
            set { _iItemListIndex = value; }
        }

        /// <summary>
        /// True when the index points at one of the names.
        /// </summary>
        public virtual bool IsItemSelectionListSelected
        {
            get { return ItemListIndex >= 0 && ItemListIndex < GetItemNames().Count; }
        }

        /// <summary>
        /// A name is invalid when it is empty or another item already has it.
        /// </summary>
        public virtual bool IsInvalidItemName(string name)
        {
            return string.IsNullOrEmpty(name) || name.Trim().Length == 0 || GetItemNames().Contains(name);
        }

        /// <summary>
        /// Removes the selected item from the store and clears the selection.
        /// </summary>
        public virtual void RemoveSelectedItem()
        {
            string name = (string)GetItemNames()[ItemListIndex];
            if (!CanRemoveLibraryItem(name))
            {
                throw new ApplicationException(string.Format("{0} [{1}] can't be removed.", GetLibraryType(), name));
            }
            RemoveLibraryItem(name);
            ItemListIndex = -1;
        }

        #endregion
    }
}
