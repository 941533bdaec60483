using System;
using System.Collections;

namespace LibraryUI
{
    /// <summary>
    /// The list of a library's item names, in which the user selects one.
    /// </summary>
    public interface ILibraryUserControl
    {
        /// <summary>
        /// Raised when the user selects an item, with its index in the list.
        /// </summary>
        event Action<int> SelectedIndexChanged;

        /// <summary>
        /// Shows the names and selects the one at iIndexToSelect (none when it is out of range).
        /// </summary>
        void ReloadSelectionList(ArrayList list, int iIndexToSelect);
    }
}
