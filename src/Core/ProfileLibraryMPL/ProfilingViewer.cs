/*
 * Lets the user pick a template's profiling target from a list with "(None)" first.
 * ProfilerMPLController calls SetProfilingTargets before showing the window, then reads
 * SelectedProfilingTarget only when the dialog returns OK. The _targets map ties each list row
 * back to its target, with null for "(None)". OK and Cancel set DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Help;
using ATSIICore.Profiling;
using GenericGUI;
using XRite.Help.UI;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.ListBox;

namespace ProfileLibraryMPL
{
    /// <summary>
    /// The profiling window of a template: the profiling targets, "(None)" first, with the
    /// template's target selected. OK keeps the selected target, Cancel and Close drop it.
    /// Laid out in code.
    /// </summary>
    public class ProfilingViewer : FrmTemplate
    {
        private const string NONE = "(None)";
        private const int EdgeMargin = 22;
        private static readonly Size ButtonSize = new Size(186, 44);

        /// <summary>
        /// Keyed by list row; the "(None)" row maps to null, so no separate flag is needed for "no
        /// target".
        /// </summary>
        private readonly IDictionary<ListBoxItem, ProfilingTargetItem> _targets = new Dictionary<ListBoxItem, ProfilingTargetItem>();
        private ScalableListBox _lstBoxTargets;

        public ProfilingViewer()
        {
            InitializeComponent();

            CloseVisible = true;
            HelpVisible = true;
            InfoVisible = false;
            CenterPanelVisible = true;
            HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(GetType(), this, "JTE_Profiling.htm");
            HelpAction += helpEvent.DisplayHelpDialog;
            AdjustFormToUsersResolution();
        }

        /// <summary>
        /// The editor hands over its shower. The window's only popup is its help, which shows
        /// itself, so the viewer needs none.
        /// </summary>
        public void SetShower(Shower shower)
        {
        }

        /// <summary>
        /// Lists "(None)" and the targets, and selects the current target (matched by id), or
        /// "(None)" when there is none.
        /// </summary>
        public void SetProfilingTargets(IList<ProfilingTargetItem> targets, ProfilingTargetItem current)
        {
            // The map and the list box are cleared together so the map holds exactly the rows
            // shown, and a second call replaces the list instead of adding to it.
            _targets.Clear();
            _lstBoxTargets.ClearItems();
            AddTarget(NONE, null, current == null);
            foreach (ProfilingTargetItem target in targets)
            {
                // Compared by Id, so a current target that is a different instance with the same
                // id is still selected.
                AddTarget(target.Name, target, current != null && target.Id == current.Id);
            }
        }

        /// <summary>
        /// The selected target, or null for "(None)".
        /// </summary>
        public ProfilingTargetItem SelectedProfilingTarget
        {
            get
            {
                // FirstOrDefault gives null both for the "(None)" row and when no row is selected
                // at all.
                return _targets.Where(target => target.Key.Selected).Select(target => target.Value).FirstOrDefault();
            }
        }

        private void AddTarget(string name, ProfilingTargetItem target, bool selected)
        {
            ListBoxItem item = new ListBoxItem(name);
            _targets.Add(item, target);
            _lstBoxTargets.AddItem(item);
            item.Selected = selected;
        }

        private void OnOKClicked(object sender, EventArgs e)
        {
            // The controller copies the selection into the model only on DialogResult.OK, so
            // Cancel and Close leave the model unchanged.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Buttons are right-aligned in the 640-pixel form: OK starts at 640 - 22 - 186 = 432 and
        /// Cancel at 236, ending 10 pixels left of OK.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(640, 620);
            Name = "ProfilingViewer";
            TitleText = "Profiling";
            SetTitleTextLocation(new Point(20, 20));

            ScalableLabel lblTargetDesc = new ScalableLabel
            {
                Location = new Point(EdgeMargin, 84),
                Size = new Size(400, 32),
                Text = "Profiling Target",
                ForeColor = Color.FromArgb(91, 91, 91),
                XRiteFontSize = EFontSize.ExtraLarge
            };
            _lstBoxTargets = new ScalableListBox
            {
                Location = new Point(EdgeMargin, 120),
                Size = new Size(640 - 2 * EdgeMargin, 400),
                BackColor = Color.FromArgb(242, 242, 242),
                Name = "_lstBoxTargets"
            };
            BtnAction btnCancel = new BtnAction
            {
                Location = new Point(640 - EdgeMargin - 2 * ButtonSize.Width - 10, 556),
                Size = ButtonSize,
                Name = "_btnCancel",
                Text = "Cancel"
            };
            btnCancel.Click += OnCancelClicked;
            BtnActionHighlighted btnOK = new BtnActionHighlighted
            {
                Location = new Point(640 - EdgeMargin - ButtonSize.Width, 556),
                Size = ButtonSize,
                Name = "_btnOK",
                Text = "OK",
                XRiteFontStyle = EFontStyle.Bold
            };
            btnOK.Click += OnOKClicked;

            Controls.AddRange(new Control[] { lblTargetDesc, _lstBoxTargets, btnCancel, btnOK });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
