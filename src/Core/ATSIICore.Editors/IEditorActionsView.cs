using System;

namespace ATSIICore.Editors
{
    /// <summary>
    /// The buttons of a library's actions. The controller turns them on and off; the view reports
    /// the action the user chose, with the type of the library it belongs to.
    /// </summary>
    public interface IEditorActionsView
    {
        event Action<EEditorAction, EEditorType> ActionRequested;

        bool CreateEnabled { set; }

        bool EditEnabled { set; }

        bool DuplicateEnabled { set; }

        bool RenameEnabled { set; }

        bool DeleteEnabled { set; }

        bool ExportEnabled { set; }

        bool ImportEnabled { set; }
    }
}
