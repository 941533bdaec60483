using System.Collections;

namespace ColorBar
{
    /// <summary>
    /// The colour bar library: the colour bars a sheet side can carry, known by their names.
    /// </summary>
    public abstract class ColorBarDataSource
    {
        /// <summary>
        /// The names (strings) of all colour bars, in the library's order.
        /// </summary>
        public abstract ArrayList ListColorBarNames();

        /// <summary>
        /// The colour bar of that name; throws an ApplicationException when there is none.
        /// </summary>
        public abstract ColorBarDefinition LoadColorBarDefinition(string name);

        /// <summary>
        /// The colour bar of that name as printed in that tier on the front or back.
        /// </summary>
        public abstract ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier tier, bool bIsFront);

        /// <summary>
        /// Adds the colour bar, or replaces the one of the same name. Returns 0.
        /// </summary>
        public abstract int StoreColorBarDefinition(ColorBarDefinition cbd);

        /// <summary>
        /// Gives a colour bar a new name. Returns 0; throws an ApplicationException when the bar
        /// is not there or the new name is taken.
        /// </summary>
        public abstract int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName);

        /// <summary>
        /// Removes the colour bar of that name, if there is one.
        /// </summary>
        public abstract void RemoveColorBarDefinition(string name);

        /// <summary>
        /// Whether the colour bar of that name may be removed.
        /// </summary>
        public abstract bool CanRemoveColorBarDefinition(string strName);
    }
}
