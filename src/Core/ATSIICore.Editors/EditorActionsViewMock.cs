using System;

namespace ATSIICore.Editors
{
    /// <summary>
    /// Test fixture: an actions view that only keeps which actions are enabled, for the tests to
    /// read back.
    /// </summary>
    public class EditorActionsViewMock : IEditorActionsView
    {
#pragma warning disable 67
        public event Action<EEditorAction, EEditorType> ActionRequested;
#pragma warning restore 67

        public bool CreateEnabled { get; set; }

        public bool EditEnabled { get; set; }

        public bool DuplicateEnabled { get; set; }

        public bool RenameEnabled { get; set; }

        public bool DeleteEnabled { get; set; }

        public bool ExportEnabled { get; set; }

        public bool ImportEnabled { get; set; }
    }
}
