using System.Windows.Forms;
using XRite.Localization;
using GenericGUI;

namespace ProjectLibrary
{
    /// <summary>
    /// Wraps the ShowDialog method of a form so that the form can be modeless.
    /// </summary>
    public class ProjectLibraryShower : Shower
    {
        /// <summary>
        /// Adds nothing to Shower; it exists only to give this library its own showing type.
        /// </summary>
        public ProjectLibraryShower(Form frmParent)
            : base(frmParent)
        {
        }
    }
}
