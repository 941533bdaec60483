namespace XRite.UI.TigerStudio.Dialogs
{
    /// <summary>
    /// A form with an edit box that can be made ready for typing.
    /// </summary>
    public interface IEditBox
    {
        /// <summary>
        /// Focuses the edit box and selects its text.
        /// </summary>
        void FireEditBoxClick();
    }
}
