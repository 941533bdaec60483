namespace ATSIICore.Editors
{
    /// <summary>
    /// The kind of library an editor works on.
    /// </summary>
    public enum EEditorType
    {
        eProjectTemplate
    }

    /// <summary>
    /// What the user asks of a library from its actions view.
    /// </summary>
    public enum EEditorAction
    {
        Create,
        Edit,
        Duplicate,
        Rename,
        Delete,
        Export,
        Import,
        Help
    }
}
