using System;
using System.Windows.Forms;
using ATSIICore.Editors;
using ATSIICore.Library.Model;
using GenericGUI;
using LibraryUI;
using XRite.Help.UI;
using XRite.UI.TigerStudio.Dialogs;

namespace ATSIICore.Library
{
    /// <summary>
    /// Runs the screen of one library: it keeps the list of names and the action buttons in step
    /// with the model, and turns the actions of its kind of library into the handlers a subclass
    /// writes.
    /// </summary>
    public abstract class LibraryController
    {
        #region Members

        protected readonly ILibraryUserControl m_userControl;
        protected readonly IEditorActionsView m_actionsView;
        protected readonly LibraryModel m_model;
        protected readonly Shower m_shower;
        protected readonly HelpEvent m_helpEvent;
        protected readonly ATS2IniFile _ats2INIFile;

        #endregion

        #region Constructor

        /// <summary>
        /// Shows the library's names once and sets the buttons for the selection.
        /// </summary>
        protected LibraryController(ILibraryUserControl userControl, IEditorActionsView actionsView, LibraryModel model, Shower shower, HelpEvent helpEvent,
            ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions, PressToolOptionsFromIniFile pressToolOptions)
        {
            m_userControl = userControl;
            m_actionsView = actionsView;
            m_model = model;
            m_shower = shower;
            m_helpEvent = helpEvent;
            _ats2INIFile = ats2INIFile;

            m_userControl.SelectedIndexChanged += OnSelectedIndexChanged;
            m_actionsView.ActionRequested += OnActionRequested;

            ReloadSelectionList();
            RefreshWidgetsEnabled();
        }

        #endregion

        #region Handlers of a kind of library

        /// <summary>True for the kind of library this controller runs.</summary>
        protected abstract bool IsMatchingEditorType(EEditorType editorType);

        protected abstract string CreateEventHandler();

        protected abstract void EditEventHandler();

        protected abstract void DuplicateEventHandler();

        protected abstract void DeleteEventHandler();

        protected abstract void ExportEventHandler();

        protected abstract void ImportEventHandler();

        /// <summary>
        /// Asks for a new name of the selected item and renames it.
        /// </summary>
        protected virtual void RenameEventHandler()
        {
            if (!m_model.IsItemSelectionListSelected)
            {
                return;
            }

            string strCurrentName = (string)m_model.GetItemNames()[m_model.ItemListIndex];
            FrmEditName frmGetName = new FrmEditName();
            frmGetName.ItemName = strCurrentName;
            frmGetName.TitleText = "Rename " + m_model.GetLibraryType();
            frmGetName.Load += (sender, e) => frmGetName.FireEditBoxClick();
            if (GetGoodItemNameInformation(frmGetName))
            {
                try
                {
                    m_model.RenameLibraryItem(strCurrentName, frmGetName.ItemName);
                }
                catch (Exception ex)
                {
                    m_shower.PopupErrorMessageBox(ex);
                }
                ReloadSelectionList();
                RefreshWidgetsEnabled();
            }
        }

        /// <summary>
        /// Shows the name prompt until the user enters a name that is neither empty nor taken, or
        /// cancels; returns false on cancel.
        /// </summary>
        protected virtual bool GetGoodItemNameInformation(INameUserControl nameControl)
        {
            while (m_shower.PopupDialogAndBlock((Form)nameControl) == DialogResult.OK)
            {
                if (!m_model.IsInvalidItemName(nameControl.ItemName))
                {
                    return true;
                }
                m_shower.PopupMessageBox(string.Format("The name [{0}] is empty or already used by another {1}. Please enter another name.", nameControl.ItemName, m_model.GetLibraryType()));
            }
            return false;
        }

        #endregion

        #region List and buttons

        /// <summary>
        /// Loads the names again and shows them with the selected one.
        /// </summary>
        protected void ReloadSelectionList()
        {
            m_model.ReloadItemNames();
            m_userControl.ReloadSelectionList(m_model.GetItemNames(), m_model.ItemListIndex);
        }

        /// <summary>
        /// Create and Import are always possible; the other actions need a selected item.
        /// </summary>
        protected void RefreshWidgetsEnabled()
        {
            bool bSelected = m_model.IsItemSelectionListSelected;
            m_actionsView.CreateEnabled = true;
            m_actionsView.ImportEnabled = true;
            m_actionsView.EditEnabled = bSelected;
            m_actionsView.DuplicateEnabled = bSelected;
            m_actionsView.RenameEnabled = bSelected;
            m_actionsView.DeleteEnabled = bSelected;
            m_actionsView.ExportEnabled = bSelected;
        }

        private void OnSelectedIndexChanged(int index)
        {
            m_model.ItemListIndex = index;
            RefreshWidgetsEnabled();
        }

        private void OnActionRequested(EEditorAction action, EEditorType editorType)
        {
            if (!IsMatchingEditorType(editorType))
            {
                return;
            }
            switch (action)
            {
                case EEditorAction.Create:
                    CreateEventHandler();
                    break;
                case EEditorAction.Edit:
                    EditEventHandler();
                    break;
                case EEditorAction.Duplicate:
                    DuplicateEventHandler();
                    break;
                case EEditorAction.Rename:
                    RenameEventHandler();
                    break;
                case EEditorAction.Delete:
                    DeleteEventHandler();
                    break;
                case EEditorAction.Export:
                    ExportEventHandler();
                    break;
                case EEditorAction.Import:
                    ImportEventHandler();
                    break;
                case EEditorAction.Help:
                    m_helpEvent.DisplayHelpDialog();
                    break;
            }
        }

        #endregion
    }
}
