using System;
using System.Windows.Forms;

namespace GenericGUI
{
    /// <summary>
    /// Shows message boxes, dialogs and file choosers owned by one parent window (or by no window
    /// when the parent is null). Every popup is virtual so that a test double can answer instead.
    /// </summary>
    public class Shower
    {
        private readonly IWin32Window _parent;

        public Shower(IWin32Window parent)
        {
            _parent = parent;
        }

        #region Message boxes

        /// <summary>
        /// Asks a Yes/No question; true for Yes.
        /// </summary>
        public virtual bool PopupYesNoMessageBox(string message, string title)
        {
            return MessageBox.Show(_parent, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Asks a Yes/No/Cancel question and returns the answer.
        /// </summary>
        public virtual DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            return MessageBox.Show(_parent, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the exception's own message.
        /// </summary>
        public virtual void PopupErrorMessageBox(Exception ex)
        {
            MessageBox.Show(_parent, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows an error text with its detail below it.
        /// </summary>
        public virtual void PopupErrorMessageBox(string strErrorText, string strErrorDetail)
        {
            string text = string.IsNullOrEmpty(strErrorDetail)
                ? strErrorText
                : strErrorText + Environment.NewLine + Environment.NewLine + strErrorDetail;
            MessageBox.Show(_parent, text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows a message.
        /// </summary>
        public virtual void PopupMessageBox(string message)
        {
            MessageBox.Show(_parent, message);
        }

        /// <summary>
        /// Shows a message with a title.
        /// </summary>
        public virtual void PopupMessageBoxWithTitle(string message, string title)
        {
            MessageBox.Show(_parent, message, title);
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// Shows the form modally, owned by the parent, and returns how it was closed.
        /// </summary>
        public virtual DialogResult PopupDialogAndBlock(Form form)
        {
            return form.ShowDialog(_parent);
        }

        /// <summary>
        /// Asks for a file to export to, proposing the default file name; null when cancelled.
        /// </summary>
        public virtual string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = fileFilter;
                dialog.FileName = strDefaultFileName;
                dialog.OverwritePrompt = true;
                return dialog.ShowDialog(_parent) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        /// <summary>
        /// Asks for an existing file to import, titled with the library type; null when cancelled.
        /// </summary>
        public virtual string PopupImportFileDialog(string fileFilter, string libraryType)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = fileFilter;
                dialog.Title = "Import " + libraryType;
                dialog.CheckFileExists = true;
                return dialog.ShowDialog(_parent) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        #endregion
    }
}
