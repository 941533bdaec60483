using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProjectLibrary;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// Test double of the library's shower: each dialog is handed to the next scripted user
    /// action instead of being shown, and every message, error and warning is recorded.
    /// </summary>
    public class ScriptedShower : ProjectLibraryShower
    {
        /// <summary>What the user does in each dialog, in the order the dialogs open.</summary>
        public readonly Queue<Action<Form>> Dialogs = new Queue<Action<Form>>();

        /// <summary>Every message, error and warning shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The answers to the Yes/No/Cancel questions, in order.</summary>
        public readonly Queue<DialogResult> YesNoCancelAnswers = new Queue<DialogResult>();

        public bool YesNoAnswer;

        /// <summary>The file the user picks in the export or import file dialog.</summary>
        public string FileName;

        public ScriptedShower()
            : base(null)
        {
        }

        /// <summary>
        /// Shows the dialog without blocking, lets the next scripted action work in it, then
        /// hides it if the action left it open.
        /// </summary>
        public override DialogResult PopupDialogAndBlock(Form form)
        {
            form.Show();
            Dialogs.Dequeue()(form);
            if (!form.IsDisposed)
            {
                form.Hide();
            }
            return form.DialogResult;
        }

        public override bool PopupYesNoMessageBox(string message, string title)
        {
            Messages.Add(message);
            return YesNoAnswer;
        }

        public override DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            Messages.Add(message);
            return YesNoCancelAnswers.Dequeue();
        }

        public override void PopupErrorMessageBox(Exception ex)
        {
            Messages.Add(ex.Message);
        }

        public override void PopupErrorMessageBox(string strErrorText, string strErrorDetail)
        {
            Messages.Add(strErrorText);
        }

        public override void PopupMessageBox(string message)
        {
            Messages.Add(message);
        }

        public override void PopupMessageBoxWithTitle(string message, string title)
        {
            Messages.Add(message);
        }

        public override string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
        {
            return FileName;
        }

        public override string PopupImportFileDialog(string fileFilter, string libraryType)
        {
            return FileName;
        }
    }
}
