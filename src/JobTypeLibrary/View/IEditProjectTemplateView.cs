/*
 * Extends the project template view into a closable dialog with cancel and save events and a
 * save-selected setter.
 */
using System;
using System.Windows.Forms;
using ATSIICore;


namespace JobTypeLibrary.View
{
    public interface IEditProjectTemplateView : IWin32Window, IProjectTemplateControlView
    {
        event Action CancelAction;
        event Action SaveAction;

        bool SaveSelected { set; }
        void Close();
    }
}
