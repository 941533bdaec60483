using System;
using System.Windows.Forms;
using XRite.Help.UI;

namespace ATSIICore.Help
{
    /// <summary>
    /// Makes the help of a window.
    /// </summary>
    public static class HelpHelper
    {
        /// <summary>
        /// The help of a window of the given type on the given help page, shown over the owner.
        /// The page name alone names the topic (no application name is put before it).
        /// </summary>
        public static HelpEvent CreateHelpEventWithOutApplicationName(Type formType, IWin32Window owner, string helpFileName)
        {
            return new HelpEvent(owner, helpFileName);
        }
    }
}
