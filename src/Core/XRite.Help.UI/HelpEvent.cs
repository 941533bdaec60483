// Stand-in for the help viewer: the real viewer is a host program that is not part of this
// project, so DisplayHelpDialog only shows a plain dialog naming the help topic it was given.
using System.Windows.Forms;

namespace XRite.Help.UI
{
    /// <summary>
    /// Shows the help topic of one window.
    /// </summary>
    public class HelpEvent
    {
        private readonly IWin32Window _owner;
        private readonly string _helpTopic;

        protected HelpEvent()
        {
        }

        /// <summary>
        /// Help on the given topic (a help page name such as "JTE.htm"), shown over the owner.
        /// </summary>
        public HelpEvent(IWin32Window owner, string helpTopic)
        {
            _owner = owner;
            _helpTopic = helpTopic;
        }

        /// <summary>
        /// Shows the help topic.
        /// </summary>
        public void DisplayHelpDialog()
        {
            MessageBox.Show(_owner, "Help topic: " + _helpTopic, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
