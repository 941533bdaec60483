namespace LibraryUI
{
    /// <summary>
    /// A control in which the user enters the name of a library item.
    /// </summary>
    public interface INameUserControl
    {
        string ItemName { get; set; }
    }
}
