using System.Windows.Forms;

namespace XRite.Utility
{
    /// <summary>
    /// Runs code on the thread that created a control.
    /// </summary>
    public static class SynchronizedInvokeHelper
    {
        /// <summary>
        /// Invokes the action on the control's thread and waits for it; runs it inline when the
        /// caller is already on that thread or the control has no window handle yet.
        /// </summary>
        public static void ExecuteOnCreateThread(Control control, MethodInvoker action)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
