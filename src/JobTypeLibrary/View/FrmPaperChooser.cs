/*
 * Implements a paper-color picking dialog with a library list, a target-color list, a paper swatch
 * and name labels. Callers fill the lists through ReloadLibrariesSelectionList and
 * ReloadColorsSelectionList. Clicking an item raises ColorLibrarySelected or ColorSelected with
 * that item's name. Two dictionaries map each list item back to its library index or TargetColor,
 * and selection state is kept on the items themselves. Every member that changes controls runs its
 * work through SynchronizedInvokeHelper.ExecuteOnCreateThread, so it can be called from another
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ATSIICore;
using ATSIICore.Help;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;

using XRite.Help.UI;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.ListBox;
using XRite.Utility;

namespace JobTypeLibrary.View
{
    public class FrmPaperChooser : FrmTemplate, IPaperChooser, IColorLibraryChooserView
    {
        public event Action<TargetColor> TargetColorSelected;
        public event Action<int> ProcessInkSelected;
        public event Action<string> ColorLibrarySelected;
        public event Action<string> ColorSelected;

        /// <summary>
        /// Maps each library list item to its position in the list last passed to
        /// ReloadLibrariesSelectionList; SelectLibrary looks items up by that position.
        /// </summary>
        private readonly IDictionary<ListBoxItem, int> _availableLibraries;
        /// <summary>
        /// Maps each target list item to the TargetColor it was built from; SelectedColor reads and
        /// writes the selection through these keys.
        /// </summary>
        private readonly IDictionary<ListBoxItem, TargetColor> _availableColors;

        private IContainer components;
        private ScalableListBox _lstBoxTargets;
        private ScalableListBox _lstBoxLibrary;
        private BtnActionHighlighted _btnSave;
        private ScalableLabel _lblColorName;
        private ScalableLabel _lblColorLibrary;
        private XRGALogo _xrgaLogo;
        private ScalableLabel _lblLibraryDesc;
        private ScalableLabel _lblPaperDesc;
        private ColorSwatch _paperColor;

        public FrmPaperChooser()
        {
            _availableLibraries = new Dictionary<ListBoxItem, int>();
            _availableColors = new Dictionary<ListBoxItem, TargetColor>();
            InitializeComponent();
            // Must follow InitializeComponent, because it positions controls that only exist once
            // that call has created them.
            FixJapaneseAndItalianLayout();

            CloseVisible = true;
            HelpVisible = true;
            InfoVisible = false;
            CenterPanelVisible = true;
            HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(GetType(), this, "JTE_Editor_PaperPicker.htm");
            HelpAction += helpEvent.DisplayHelpDialog;
            // Called last, after every size and position has been set.
            AdjustFormToUsersResolution();
        }

        /// <summary>
        /// Replaces the positions and sizes applied from resources with fixed pixel values for the
        /// whole form and its controls.
        /// </summary>
        private void FixJapaneseAndItalianLayout()
        {
            Size = new Size(1000, 962);
            _btnSave.Location = new Point(802, 906);
            _btnSave.Size = new Size(186, 44);

            _lblColorLibrary.Location = new Point(48, 262);
            _lblColorLibrary.Size = new Size(195, 36);
            _lblColorName.Location = new Point(47, 344);
            _lblColorName.Size = new Size(183, 36);

            _lblLibraryDesc.Location = new Point(22, 228);
            _lblLibraryDesc.Size = new Size(330, 37);
            _lblPaperDesc.Location = new Point(22, 310);
            _lblPaperDesc.Size = new Size(200, 37);

            _lstBoxLibrary.Location = new Point(314, 129);
            _lstBoxLibrary.Size = new Size(646, 328);
            _lstBoxTargets.Location = new Point(314, 477);
            _lstBoxTargets.Size = new Size(646, 328);

            _paperColor.Location = new Point(26, 129);
            _paperColor.Size = new Size(62, 64);

            _xrgaLogo.Location = new Point(107, 153);
            _xrgaLogo.Size = new Size(39, 40);

            SetTitleTextLocation(new Point(20, 20));
        }

        #region IPaperChooser Members

        /// <summary>
        /// The form itself also serves as the color library chooser view.
        /// </summary>
        public IColorLibraryChooserView ColorChooser => this;

        public void SetPaperSwatchColor(Color color)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _paperColor.Color = color;
            });
        }

        public string PaperLibraryColorName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _lblColorLibrary.Text = value;
                });
            }
        }

        public string PaperColorName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _lblColorName.Text = value;
                });
            }
        }

        public bool XRGALogoVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    _xrgaLogo.Visible = value;
                });
            }
        }

        /// <summary>
        /// Marks the swatch as empty without changing its Color, so the last color set is still
        /// held.
        /// </summary>
        public void ClearPaperSelection()
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _paperColor.EmptySwatch = true;
            });
        }

        #endregion

        #region IColorLibraryChooserView members

        public void SetProcessColors(IList<Color> colors)
        {
        }

        /// <summary>
        /// Both the dictionary and the list box are cleared first so they stay in step. Each item
        /// stores its loop index; for example, three libraries get 0, 1 and 2, which match their
        /// positions in the given list.
        /// </summary>
        public void ReloadLibrariesSelectionList(IList<TemplateColorGroup> libraries)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _availableLibraries.Clear();
                _lstBoxLibrary.ClearItems();

                for (int i = 0; i < libraries.Count; i++)
                {
                    ListBoxItem item = new ListBoxItem(libraries[i].Name);
                    _availableLibraries.Add(item, i);
                    _lstBoxLibrary.AddItem(item);
                }
            });
        }

        /// <summary>
        /// Selects the item whose stored index matches, deselects every other one, and raises
        /// ColorLibrarySelected for the match. An index that was never loaded leaves all items
        /// deselected and raises nothing.
        /// </summary>
        public void SelectLibrary(int libraryIndex)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                foreach (KeyValuePair<ListBoxItem, int> item in _availableLibraries)
                {
                    if (item.Value == libraryIndex)
                    {
                        item.Key.Selected = true;
                        OnLibrarySelected(item.Key);
                    }
                    else
                    {
                        item.Key.Selected = false;
                    }
                }
            });
        }

        public void ReloadColorsSelectionList(IList<TargetColor> targetColors)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _availableColors.Clear();
                _lstBoxTargets.ClearItems();

                foreach (TargetColor tc in targetColors)
                {
                    ListBoxItem item = new ListBoxItem(tc);
                    _availableColors.Add(item, tc);
                    _lstBoxTargets.AddItem(item);
                }
            });
        }

        /// <summary>
        /// The getter returns the color of the first selected item found, or null when none is
        /// selected; it reads the dictionary without switching threads.
        /// </summary>
        public TargetColor SelectedColor
        {
            get
            {
                return _availableColors.Where(availableColor => availableColor.Key.Selected)
                .Select(availableColor => availableColor.Value).FirstOrDefault();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    foreach (KeyValuePair<ListBoxItem, TargetColor> item in _availableColors)
                    {
                        // Matches by ColorName, so every item with an equal name becomes selected.
                        // A null value throws here whenever the list has items.
                        item.Key.Selected = item.Value.ColorName.Equals(value.ColorName);
                    }
                });
            }
        }

        /// <summary>
        /// Lets outside code raise TargetColorSelected; with no subscribers the call does nothing.
        /// </summary>
        public void FireTargetColorSelectedEvent(TargetColor tc)
        {
            TargetColorSelected?.Invoke(tc);
        }

        public bool ProcessColorsVisible { get; set; }

        private void OnSaveClicked(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that a caller of ShowDialog sees OK only when
            // Save was pressed.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Wired to the library list's ListBoxItemClicked and also called by SelectLibrary; it
        /// forwards the item's Name, not its index.
        /// </summary>
        private void OnLibrarySelected(ListBoxItem item)
        {
            ColorLibrarySelected?.Invoke(item.Name);
        }

        /// <summary>
        /// Wired to the target list's ListBoxItemClicked; subscribers get the item's Name and must
        /// find the color by it.
        /// </summary>
        private void OnPaperTargetSelected(ListBoxItem item)
        {
            ColorSelected?.Invoke(item.Name);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control first gets its resource values, and the explicit settings after that call
        /// override them. Each SetChildIndex call with 0 moves that control to the front, so
        /// _paperColor, which is moved last, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPaperChooser));
            _lstBoxTargets = new ScalableListBox();
            _lstBoxLibrary = new ScalableListBox();
            _btnSave = new BtnActionHighlighted();
            _lblColorName = new ScalableLabel();
            _lblColorLibrary = new ScalableLabel();
            _xrgaLogo = new XRGALogo();
            _lblLibraryDesc = new ScalableLabel();
            _lblPaperDesc = new ScalableLabel();
            _paperColor = new ColorSwatch();
            ((ISupportInitialize)_xrgaLogo).BeginInit();
            SuspendLayout();

            resources.ApplyResources(_lstBoxTargets, "_lstBoxTargets");
            _lstBoxTargets.BackColor = Color.FromArgb(242, 242, 242);
            _lstBoxTargets.BackGroundImageSelected = null;
            _lstBoxTargets.BackGroundImageUnSelected = null;
            _lstBoxTargets.Name = "_lstBoxTargets";
            _lstBoxTargets.Selected = false;
            _lstBoxTargets.ListBoxItemClicked += OnPaperTargetSelected;

            resources.ApplyResources(_lstBoxLibrary, "_lstBoxLibrary");
            _lstBoxLibrary.BackColor = Color.FromArgb(242, 242, 242);
            _lstBoxLibrary.BackGroundImageSelected = null;
            _lstBoxLibrary.BackGroundImageUnSelected = null;
            _lstBoxLibrary.Name = "_lstBoxLibrary";
            _lstBoxLibrary.Selected = false;
            _lstBoxLibrary.ListBoxItemClicked += OnLibrarySelected;

            resources.ApplyResources(_btnSave, "_btnSave");
            _btnSave.BackColor = Color.White;
            _btnSave.ForeColor = Color.White;
            _btnSave.Icon = null;
            _btnSave.IconLocation = new Point(0, 0);
            _btnSave.IconSize = new Size(0, 0);
            _btnSave.InActive = false;
            _btnSave.Name = "_btnSave";
            _btnSave.Selected = false;
            _btnSave.TextVerticalCentered = true;
            _btnSave.TransparentColor = Color.FromArgb(255, 0, 0);
            _btnSave.XRiteFontSize = EFontSize.Large;
            _btnSave.XRiteFontStyle = EFontStyle.Bold;
            _btnSave.XRiteFontType = EFontType.Regular;
            _btnSave.Click += OnSaveClicked;

            resources.ApplyResources(_lblColorName, "_lblColorName");
            _lblColorName.BackColor = Color.FromArgb(196, 204, 210);
            _lblColorName.BorderColor = Color.Red;
            _lblColorName.CausesValidation = false;
            _lblColorName.ForeColor = Color.FromArgb(91, 91, 91);
            _lblColorName.Name = "_lblColorName";
            _lblColorName.PaintBorder = false;
            _lblColorName.XRiteFontSize = EFontSize.ExtraLarge;
            _lblColorName.XRiteFontStyle = EFontStyle.Bold;
            _lblColorName.XRiteFontType = EFontType.Regular;

            resources.ApplyResources(_lblColorLibrary, "_lblColorLibrary");
            _lblColorLibrary.BackColor = Color.FromArgb(196, 204, 210);
            _lblColorLibrary.BorderColor = Color.Red;
            _lblColorLibrary.CausesValidation = false;
            _lblColorLibrary.ForeColor = Color.FromArgb(91, 91, 91);
            _lblColorLibrary.Name = "_lblColorLibrary";
            _lblColorLibrary.PaintBorder = false;
            _lblColorLibrary.XRiteFontSize = EFontSize.ExtraLarge;
            _lblColorLibrary.XRiteFontStyle = EFontStyle.Bold;
            _lblColorLibrary.XRiteFontType = EFontType.Regular;

            resources.ApplyResources(_xrgaLogo, "_xrgaLogo");
            _xrgaLogo.BackColor = Color.FromArgb(196, 204, 210);
            _xrgaLogo.Name = "_xrgaLogo";
            _xrgaLogo.TabStop = false;
            _xrgaLogo.TransparentColor = Color.FromArgb(255, 0, 0);

            resources.ApplyResources(_lblLibraryDesc, "_lblLibraryDesc");
            _lblLibraryDesc.BackColor = Color.FromArgb(196, 204, 210);
            _lblLibraryDesc.BorderColor = Color.Red;
            _lblLibraryDesc.CausesValidation = false;
            _lblLibraryDesc.ForeColor = Color.FromArgb(91, 91, 91);
            _lblLibraryDesc.Name = "_lblLibraryDesc";
            _lblLibraryDesc.PaintBorder = false;
            _lblLibraryDesc.XRiteFontSize = EFontSize.ExtraLarge;
            _lblLibraryDesc.XRiteFontType = EFontType.Regular;

            resources.ApplyResources(_lblPaperDesc, "_lblPaperDesc");
            _lblPaperDesc.BackColor = Color.FromArgb(196, 204, 210);
            _lblPaperDesc.BorderColor = Color.Red;
            _lblPaperDesc.CausesValidation = false;
            _lblPaperDesc.ForeColor = Color.FromArgb(91, 91, 91);
            _lblPaperDesc.Name = "_lblPaperDesc";
            _lblPaperDesc.PaintBorder = false;
            _lblPaperDesc.XRiteFontSize = EFontSize.ExtraLarge;
            _lblPaperDesc.XRiteFontType = EFontType.Regular;

            resources.ApplyResources(_paperColor, "_paperColor");
            _paperColor.BackColor = Color.Transparent;
            _paperColor.BackGroundImageSelected = null;
            _paperColor.BackGroundImageUnSelected = null;
            _paperColor.BorderColor = Color.White;
            _paperColor.Color = Color.Empty;
            _paperColor.EmptySwatch = true;
            _paperColor.Name = "_paperColor";
            _paperColor.Selected = false;

            AutoScaleMode = AutoScaleMode.None;
            CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            Controls.Add(_paperColor);
            Controls.Add(_lblPaperDesc);
            Controls.Add(_lblLibraryDesc);
            Controls.Add(_lblColorName);
            Controls.Add(_lblColorLibrary);
            Controls.Add(_xrgaLogo);
            Controls.Add(_lstBoxTargets);
            Controls.Add(_lstBoxLibrary);
            Controls.Add(_btnSave);
            Name = "FrmPaperChooser";
            Controls.SetChildIndex(_btnSave, 0);
            Controls.SetChildIndex(_lstBoxLibrary, 0);
            Controls.SetChildIndex(_lstBoxTargets, 0);
            Controls.SetChildIndex(_xrgaLogo, 0);
            Controls.SetChildIndex(_lblColorLibrary, 0);
            Controls.SetChildIndex(_lblColorName, 0);
            Controls.SetChildIndex(_lblLibraryDesc, 0);
            Controls.SetChildIndex(_lblPaperDesc, 0);
            Controls.SetChildIndex(_paperColor, 0);
            ((ISupportInitialize)_xrgaLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
