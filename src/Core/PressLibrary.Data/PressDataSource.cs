using System.Collections;
using PressInterface;

namespace PressLibrary.Data
{
    /// <summary>
    /// The press library: the presses a template can be printed on, known by their names.
    /// </summary>
    public abstract class PressDataSource
    {
        /// <summary>
        /// The press of that name; throws an ApplicationException when there is none.
        /// </summary>
        public abstract Press LoadPress(string name);

        /// <summary>
        /// The names (strings) of all presses, in the library's order.
        /// </summary>
        public abstract ArrayList ListPressNames();

        /// <summary>
        /// Adds the press, or replaces the press of the same name. Returns 0.
        /// </summary>
        public abstract int StorePress(Press press);

        /// <summary>
        /// Gives a press a new name. Returns 0; throws an ApplicationException when the press is
        /// not there or the new name is taken.
        /// </summary>
        public abstract int RenamePress(string strCurrentName, string strNewName);

        /// <summary>
        /// Removes the press of that name, if there is one.
        /// </summary>
        public abstract void RemovePress(string name);

        /// <summary>
        /// Whether the press of that name may be removed.
        /// </summary>
        public abstract bool CanRemovePress(string name);
    }
}
