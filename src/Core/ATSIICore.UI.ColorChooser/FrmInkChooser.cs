/*
 * Hosts a dialog where the user fills one sheet side's ink wells from the colour libraries, acting
 * as a passive view for a controller that subscribes to its events. Clicks on a well, the Empty
 * Ink Well button, the library list and the colour list only raise events. The controller answers
 * through the public setters, each of which updates the controls inside
 * SynchronizedInvokeHelper.ExecuteOnCreateThread. Two dictionaries map the list items back to a
 * library index or a TargetColor and are rebuilt whenever their list is reloaded, so
 * ReloadLibrariesSelectionList must precede SelectLibrary. OK and Cancel set DialogResult and
 * close the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Help;
using ATSIICore.Inks;
using ATSIICore.Targets;
using JobData;
using XRite.Help.UI;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.ListBox;
using XRite.Utility;

namespace ATSIICore.UI.ColorChooser
{
    /// <summary>
    /// The ink chooser of one sheet side: a row of ink wells (one per ink unit, each showing its
    /// unit label, its ink's swatch and name), the colour libraries and the colours of the chosen
    /// library. The user clicks a well, then a colour to put into it, or empties it; OK keeps the
    /// wells, Cancel and Close drop them. Laid out in code.
    /// </summary>
    public class FrmInkChooser : FrmTemplate, IColorLibraryChooserView
    {
        #region Layout

        private const int EdgeMargin = 22;
        private const int WellWidth = 76;
        private const int WellHeight = 136;
        /// <summary>
        /// WellSpacing exceeds WellWidth by 4, so neighbouring wells keep a 4-pixel gap; well i's
        /// left edge is 22 + 80·i, e.g. 182 for index 2.
        /// </summary>
        private const int WellSpacing = 80;
        private const int SwatchSize = 62;
        private const int ListTop = 330;
        /// <summary>
        /// The library list sits at x 22 and the colour list at 1000 − 22 − 460 = 518, leaving 36
        /// pixels between them on the 1000-wide form.
        /// </summary>
        private const int ListWidth = 460;
        private const int ListHeight = 480;
        private static readonly Size ButtonSize = new Size(186, 44);
        private static readonly Color TextColor = Color.FromArgb(91, 91, 91);
        private static readonly Color ListBackColor = Color.FromArgb(242, 242, 242);

        #endregion

        /// <summary>
        /// No click in this form raises TargetColorSelected; only FireTargetColorSelectedEvent
        /// does, whereas a click in the colour list raises ColorSelected.
        /// </summary>
        public event Action<TargetColor> TargetColorSelected;
        public event Action<string> ColorLibrarySelected;
        public event Action<string> ColorSelected;

        /// <summary>
        /// Raised with the index of the well the user clicked (or SelectInkwell selected).
        /// </summary>
        public event Action<int> InkwellSelected;

        /// <summary>
        /// Raised when the user asks to empty the selected well.
        /// </summary>
        public event Action EmptyInkwellClicked;

        /// <summary>
        /// Never raised: this chooser offers no process colours (the editor hides them).
        /// </summary>
        public event Action<int> ProcessInkSelected
        {
            // The empty accessors discard every handler, so subscribing through the interface
            // succeeds but nothing is ever called.
            add { }
            remove { }
        }

        /// <summary>
        /// The value is the library's position in the list last passed to
        /// ReloadLibrariesSelectionList, which is what SelectLibrary compares against.
        /// </summary>
        private readonly IDictionary<ListBoxItem, int> _availableLibraries = new Dictionary<ListBoxItem, int>();
        /// <summary>
        /// Keeps the TargetColor behind each colour item so SelectedColor can return the object
        /// rather than just the shown name.
        /// </summary>
        private readonly IDictionary<ListBoxItem, TargetColor> _availableColors = new Dictionary<ListBoxItem, TargetColor>();
        /// <summary>
        /// Holds one well per EJobInks slot; the wells themselves are created in
        /// InitializeComponent, and every index passed to SetInkwell must lie within this length.
        /// </summary>
        private readonly InkWell[] _inkWells = new InkWell[(int)EJobInks.NumberOfSlots];
        private ScalableListBox _lstBoxLibrary;
        private ScalableListBox _lstBoxTargets;

        public FrmInkChooser()
        {
            // Must run first: it creates the wells and both lists that every other member uses.
            InitializeComponent();

            CloseVisible = true;
            HelpVisible = true;
            InfoVisible = false;
            CenterPanelVisible = true;
            HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(GetType(), this, "JTE_Editor_InkPicker.htm");
            HelpAction += helpEvent.DisplayHelpDialog;
            AdjustFormToUsersResolution();
        }

        #region Ink wells

        /// <summary>
        /// Shows the first count wells and hides the others.
        /// </summary>
        public void SetNumberVisibleInkwells(int count)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                for (int i = 0; i < _inkWells.Length; i++)
                {
                    // A count of 0 hides every well; a count at or above the slot count shows them
                    // all.
                    _inkWells[i].Visible = i < count;
                }
            });
        }

        /// <summary>
        /// Labels the wells in order with their ink unit labels.
        /// </summary>
        public void SetInkwellLabels(List<string> labels)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                // Stops at the shorter of the two; surplus labels are ignored and wells beyond the
                // list keep their old label, initially their 1-based number.
                for (int i = 0; i < labels.Count && i < _inkWells.Length; i++)
                {
                    _inkWells[i].Label = labels[i];
                }
            });
        }

        /// <summary>
        /// Shows the ink of a well; null shows the well empty.
        /// </summary>
        public void SetInkwell(int index, Ink ink)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                _inkWells[index].ShowInk(ink);
            });
        }

        /// <summary>
        /// Shows the well at the index as the only selected one and raises InkwellSelected.
        /// </summary>
        public void SelectInkwell(int index)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                for (int i = 0; i < _inkWells.Length; i++)
                {
                    // An index outside the wells leaves none selected, yet InkwellSelected is
                    // still raised with it.
                    _inkWells[i].SetSelected(i == index);
                }
            });
            // Raised outside the delegate handed to ExecuteOnCreateThread, so it runs on the
            // caller's thread; well clicks reach here through the handlers set in
            // InitializeComponent.
            InkwellSelected?.Invoke(index);
        }

        #endregion

        #region IColorLibraryChooserView members

        /// <summary>
        /// Does nothing: this chooser offers no process colours.
        /// </summary>
        public void SetProcessColors(IList<Color> colors)
        {
        }

        public void ReloadLibrariesSelectionList(IList<TemplateColorGroup> libraries)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                // The dictionary and the list are cleared together so no stale item keeps an index
                // from an earlier library list.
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

        public void SelectLibrary(int libraryIndex)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
            {
                // Marks every item; only the one whose stored index matches raises
                // ColorLibrarySelected. No match, or no libraries loaded, selects nothing and
                // raises nothing.
                foreach (KeyValuePair<ListBoxItem, int> item in _availableLibraries)
                {
                    item.Key.Selected = item.Value == libraryIndex;
                    if (item.Key.Selected)
                    {
                        OnLibrarySelected(item.Key);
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
        /// The listed colour shown selected; setting null clears the selection.
        /// </summary>
        public TargetColor SelectedColor
        {
            get
            {
                // Yields the first selected item found in dictionary order, or null when none is
                // selected.
                return _availableColors.Where(availableColor => availableColor.Key.Selected)
                    .Select(availableColor => availableColor.Value).FirstOrDefault();
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, () =>
                {
                    foreach (KeyValuePair<ListBoxItem, TargetColor> item in _availableColors)
                    {
                        // Matches by ColorName with case-sensitive ordinal equality, so every
                        // listed colour with that name is selected; null deselects all.
                        item.Key.Selected = value != null && item.Value.ColorName.Equals(value.ColorName);
                    }
                });
            }
        }

        public void FireTargetColorSelectedEvent(TargetColor tc)
        {
            TargetColorSelected?.Invoke(tc);
        }

        /// <summary>
        /// Only stored; nothing in this form reads it, since process colours are never shown.
        /// </summary>
        public bool ProcessColorsVisible { get; set; }

        #endregion

        #region Event handlers

        private void OnLibrarySelected(ListBoxItem item)
        {
            ColorLibrarySelected?.Invoke(item.Name);
        }

        private void OnTargetSelected(ListBoxItem item)
        {
            // Passes the clicked item's Name rather than its TargetColor; the listener resolves
            // the name itself.
            ColorSelected?.Invoke(item.Name);
        }

        private void OnEmptyInkwellClicked(object sender, EventArgs e)
        {
            ((BtnBase)sender).Selected = false;
            // The event carries no index; the listener must already know the selected well from
            // InkwellSelected.
            EmptyInkwellClicked?.Invoke();
        }

        private void OnOKClicked(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the code that showed the dialog sees OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        /// <summary>
        /// Each well lambda captures its own copy of the loop index, so a click selects that well.
        /// Wells sit at y 80; Cancel's left edge is 1000 − 22 − 372 − 10 = 596 and OK's is 792,
        /// both at y 836.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(1000, 900);
            Name = "FrmInkChooser";
            TitleText = "Choose Inks";
            SetTitleTextLocation(new Point(20, 20));

            for (int i = 0; i < _inkWells.Length; i++)
            {
                int index = i;
                _inkWells[i] = new InkWell
                {
                    Location = new Point(EdgeMargin + i * WellSpacing, 80),
                    Name = "_inkWell" + (i + 1),
                    Label = (i + 1).ToString()
                };
                _inkWells[i].Click += (s, e) => SelectInkwell(index);
                Controls.Add(_inkWells[i]);
            }

            BtnAction btnEmptyInkwell = new BtnAction { Location = new Point(EdgeMargin, 232), Size = new Size(240, 44), Name = "_btnEmptyInkwell", Text = "Empty Ink Well" };
            btnEmptyInkwell.Click += OnEmptyInkwellClicked;

            _lstBoxLibrary = new ScalableListBox { Location = new Point(EdgeMargin, ListTop), Size = new Size(ListWidth, ListHeight), BackColor = ListBackColor, Name = "_lstBoxLibrary" };
            _lstBoxLibrary.ListBoxItemClicked += OnLibrarySelected;
            _lstBoxTargets = new ScalableListBox { Location = new Point(1000 - EdgeMargin - ListWidth, ListTop), Size = new Size(ListWidth, ListHeight), BackColor = ListBackColor, Name = "_lstBoxTargets" };
            _lstBoxTargets.ListBoxItemClicked += OnTargetSelected;

            BtnAction btnCancel = new BtnAction { Location = new Point(1000 - EdgeMargin - 2 * ButtonSize.Width - 10, 836), Size = ButtonSize, Name = "_btnCancel", Text = "Cancel" };
            btnCancel.Click += OnCancelClicked;
            BtnActionHighlighted btnOK = new BtnActionHighlighted { Location = new Point(1000 - EdgeMargin - ButtonSize.Width, 836), Size = ButtonSize, Name = "_btnOK", Text = "OK", XRiteFontStyle = EFontStyle.Bold };
            btnOK.Click += OnOKClicked;

            Controls.Add(CreateDescription("Color Libraries", _lstBoxLibrary.Left));
            Controls.Add(CreateDescription("Colors", _lstBoxTargets.Left));
            Controls.AddRange(new Control[] { btnEmptyInkwell, _lstBoxLibrary, _lstBoxTargets, btnCancel, btnOK });
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The caption above a list.
        /// </summary>
        private static ScalableLabel CreateDescription(string text, int left)
        {
            // Placed 36 pixels above the lists, at y 294, and as wide as a list.
            return new ScalableLabel
            {
                Location = new Point(left, ListTop - 36),
                Size = new Size(ListWidth, 32),
                Text = text,
                ForeColor = TextColor,
                XRiteFontSize = EFontSize.ExtraLarge
            };
        }

        /// <summary>
        /// One ink well: its ink unit label over its ink's swatch and name. A click anywhere on it
        /// is the well's Click.
        /// </summary>
        private sealed class InkWell : ScalablePanel
        {
            private static readonly Color SelectedBackColor = Color.FromArgb(0, 114, 190);

            private readonly ScalableLabel _lblUnit;
            private readonly ColorSwatch _swatch;
            private readonly ScalableLabel _lblInk;

            public InkWell()
            {
                Size = new Size(WellWidth, WellHeight);
                ForeColor = TextColor;
                _lblUnit = new ScalableLabel
                {
                    Location = new Point(0, 2),
                    Size = new Size(WellWidth, 24),
                    TextAlign = ContentAlignment.MiddleCenter,
                    XRiteFontStyle = EFontStyle.Bold
                };
                _swatch = new ColorSwatch
                {
                    Location = new Point((WellWidth - SwatchSize) / 2, 28),
                    Size = new Size(SwatchSize, SwatchSize),
                    EmptySwatch = true
                };
                _lblInk = new ScalableLabel
                {
                    Location = new Point(0, 94),
                    Size = new Size(WellWidth, WellHeight - 96),
                    TextAlign = ContentAlignment.TopCenter,
                    XRiteFontSize = EFontSize.Medium
                };
                foreach (Control control in new Control[] { _lblUnit, _swatch, _lblInk })
                {
                    // Forwards each child's click to the panel's OnClick, so the well's Click
                    // event fires whichever part is hit, and SelectInkwell hooks that event.
                    control.Click += (s, e) => OnClick(e);
                    Controls.Add(control);
                }
            }

            public string Label
            {
                set { _lblUnit.Text = value; }
            }

            /// <summary>
            /// Shows the ink's swatch and name, or an empty well for null.
            /// </summary>
            public void ShowInk(Ink ink)
            {
                if (ink == null)
                {
                    _swatch.EmptySwatch = true;
                    _lblInk.Text = string.Empty;
                }
                else
                {
                    // Setting Color is all a non-null ink does to the swatch; EmptySwatch is
                    // assigned only in the null branch.
                    _swatch.Color = ink.GetColor();
                    _lblInk.Text = ink.ColorName;
                }
            }

            /// <summary>
            /// A selected well is drawn on the accent colour with a heavy swatch border.
            /// </summary>
            public void SetSelected(bool selected)
            {
                Selected = selected;
                _swatch.Selected = selected;
                // White text is used on the blue accent; deselecting restores the grey text.
                ForeColor = selected ? Color.White : TextColor;
                if (selected)
                {
                    BackColor = SelectedBackColor;
                }
                else
                {
                    // Drops the explicit back colour so the well again takes its colour from its
                    // parent.
                    ResetBackColor();
                }
            }
        }
    }
}
