/*
 * A Windows Forms dialog for editing a project template. It shows the press list, status labels,
 * logos and sheet-side panels, and raises events (save, cancel, press change, ink and paper
 * choice) for another object to handle. It holds one single-side panel from the designer and two
 * perfecting panels (top and bottom) that the constructor places in a tab control;
 * PerfectingPressOptionsVisible decides which layout is shown. Top-side setters write to both the
 * single-side and top panels, and top-side getters read whichever layout is visible. Most setters
 * run their work through SynchronizedInvokeHelper on the thread that created the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Help;
using ATSIICore.Jobs;
using ATSIICore.WideTolerance;
using GenericGUI;
using ProjectEditor;
using ProjectLibrary;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;
using XRite.Help.UI;
using XRite.UI.TigerStudio.ListBox;
using XRite.UI.TigerStudio.TabbedControl;
using XRite.Utility;

namespace JobTypeLibrary.View
{
    public class FrmEditProjectTemplate : FrmTemplate, IEditProjectTemplateView, IProjectTemplateControlView
    {

        #region Members

        /// <summary>
        /// Maps each list item to its position in the list last passed to SetPressList; that
        /// position is what SelectedPressIndex returns and SelectedPressIndexChanged reports.
        /// </summary>
        private readonly IDictionary<ListBoxItem, int> _availablePresses;
        private PnlEditProjectSheetSide _topSheetSideInfo;
        private PnlEditProjectSheetSide _bottomSheetSideInfo;
        /// <summary>
        /// Panel from the designer, shown in place of the tab control when the press is not
        /// perfecting.
        /// </summary>
        PnlEditProjectSheetSide _pnlSheetSideInfo;
        Shower _shower;
        private ProjectEditorController _projectEditorController;
        /// <summary>
        /// Created on the first read of TopWideToleranceView and then reused, so its panel
        /// subscriptions are made only once.
        /// </summary>
        private FrontWideToleranceView _frontWideToleranceView;
        #endregion

        #region Events
        public event Action CancelAction;
        public event Action SaveAction;
        /// <summary>
        /// The argument is the press's position in the list given to SetPressList.
        /// </summary>
        public event Action<int> SelectedPressIndexChanged;
        public event Action ChooseTopInks;
        public event Action ChooseTopPaper;
        public event Action ChooseBottomInks;
        public event Action ChooseBottomPaper;
        #endregion

        #region Constructors
        /// <summary>
        /// The order matters: InitializeComponent creates _pnlSheetSideInfo and the tab control,
        /// InitializePerfectingSheetSides creates the top and bottom panels, and
        /// AttachSheetSideInfoEvents subscribes to all three, so none may move ahead of the step it
        /// depends on.
        /// </summary>
        public FrmEditProjectTemplate()
        {
            _availablePresses = new Dictionary<ListBoxItem, int>();

            InitializeComponent();
            _pnlSheetSideInfo.isFront = true;

            _shower = new Shower(this);

            HelpVisible = true;
            InfoVisible = false;
            CloseVisible = true;
            CenterPanelVisible = true;

            AdjustFormToUsersResolution();

            InitializePerfectingSheetSides();
            HelpEvent helpEvent = HelpHelper.CreateHelpEventWithOutApplicationName(GetType(), this, "JTE.htm");
            HelpAction += helpEvent.DisplayHelpDialog;

            AttachSheetSideInfoEvents();
        }
        #endregion
        /// <summary>
        /// The setter passes the controller to the single-side, top and bottom panels, whose G7
        /// check reads the inks through it.
        /// </summary>
        public ProjectEditorController projectEditorController
        {
            get { return _projectEditorController; }
            set
            {
                // Dereferences all three panels, so it works only after the constructor has run;
                // the panels get null until this setter is called.
                _pnlSheetSideInfo.projectEditorController = value;
                _topSheetSideInfo.projectEditorController = value;
                _bottomSheetSideInfo.projectEditorController = value;
                _projectEditorController = value;
            }
        }

        #region Public Methods
        public string ProjectTemplateName
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        // The resource text is a format string that takes the template name as its
                        // argument.
                        TitleText = string.Format(GetString("EditProjectTitle"), value);
                    }));
            }
        }

        public string DensityStatus
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _lblDensityStatus.Text = string.Format(GetString("DensityStatusTitle"), value);
                    }));
            }
        }

        public string IlluminantObserver
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _lblIllumObserver.Text = string.Format(GetString("IllumObsTitle"), value);


                    }));
            }
        }

        /// <summary>
        /// Clears the map and the list box together and rebuilds both, so index i always matches
        /// presses[i]; for presses ["A", "B"], "A" maps to 0 and "B" to 1.
        /// </summary>
        public void SetPressList(IList<string> presses)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(
                this,
                new MethodInvoker(() =>
                {
                    _availablePresses.Clear();
                    _lstBoxPress.ClearItems();
                    for (int i = 0; i < presses.Count; i++)
                    {
                        ListBoxItem boxItem = new ListBoxItem(presses[i]);

                        // Each call creates a new ListBoxItem key, so two presses with the same
                        // name still get separate entries.
                        _availablePresses.Add(boxItem, i);
                        _lstBoxPress.AddItem(boxItem);
                    }
                }));
        }

        public string SelectedPress
        {
            get
            {
                // Not marshalled to the UI thread; returns the name of the first selected item met
                // in enumeration, or null when nothing is selected.
                return _availablePresses.Keys
                    .Where(availablePress => availablePress.Selected)
                    .Select(availablePress => availablePress.Name)
                    .FirstOrDefault();
            }

            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        foreach (var availablePress in _availablePresses.Keys)
                        {
                            // Every item whose name equals value is selected and all others are
                            // cleared; a null value clears the whole selection.
                            availablePress.Selected = availablePress.Name.Equals(value);
                        }
                    }));
            }
        }

        public int SelectedPressIndex
        {
            get
            {
                // Returns the stored index of the first selected item met; -1 when the list is
                // empty or nothing is selected.
                foreach (var availablePress in _availablePresses.Where(availablePress => availablePress.Key.Selected))
                {
                    return availablePress.Value;
                }

                return -1;
            }
        }

        public bool XRGALogoVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _xrgaLogo.Visible = value;
                        
                    }));
            }
        }

        public bool PantoneLiveLogoVisible
        {
            get { return _plLogo.Visible; }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _plLogo.Visible = value;
                    }));
            }
        }

        public bool PerfectingPressOptionsVisible
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        // Layout is suspended so the form relays out once after both visibility
                        // changes.
                        SuspendLayout();
                        _pnlSheetSideInfo.Visible = !value;
                        _perfectingSheetInfo.Visible = value;
                        ResumeLayout(true);
                    }));
            }
        }

        public EColorbarLocation TopColorBarLocation
        {
            get
            {
                // The tab control is hidden in single-side mode, so the single-side panel holds
                // the value the user sees.
                if (_perfectingSheetInfo.Visible == false)
                {
                    return _pnlSheetSideInfo.ColorBarLocation;
                }

                return _topSheetSideInfo.ColorBarLocation;

            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        // Both panels are written so the value is already in place whichever
                        // layout is shown later.
                        _topSheetSideInfo.ColorBarLocation = value;
                        _pnlSheetSideInfo.ColorBarLocation = value;
                    }));
            }
        }

        public EColorbarLocation BottomColorBarLocation
        {
            get
            {
                // Only the perfecting layout has a bottom side.
                return _bottomSheetSideInfo.ColorBarLocation;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _bottomSheetSideInfo.ColorBarLocation = value;

                    }));
            }
        }

        public void SetAvailableColorBarList(IList<string> colorBars)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(
                this,
                new MethodInvoker(() =>
                {
                    // All three panels get the same list.
                    _pnlSheetSideInfo.SetAvailableColorBars(colorBars);
                    _topSheetSideInfo.SetAvailableColorBars(colorBars);
                    _bottomSheetSideInfo.SetAvailableColorBars(colorBars);
                }));
        }

        public string SelectedTopColorBar
        {
            get
            {
                if (_perfectingSheetInfo.Visible == false)
                {
                    return _pnlSheetSideInfo.SelectedColorBar;
                }
                return _topSheetSideInfo.SelectedColorBar;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _topSheetSideInfo.SelectedColorBar = value;
                        _pnlSheetSideInfo.SelectedColorBar = value;
                    }));
            }
        }

        public string SelectedBottomColorBar
        {
            get
            {
                return _bottomSheetSideInfo.SelectedColorBar;
            }
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(
                    this,
                    new MethodInvoker(() =>
                    {
                        _bottomSheetSideInfo.SelectedColorBar = value;

                    }));
            }
        }

        /// <summary>
        /// Not wrapped in ExecuteOnCreateThread, unlike the setters above, so it runs on the
        /// caller's thread.
        /// </summary>
        public void SetTopColorBarMaxKey(int zoneCount)
        {
            _pnlSheetSideInfo.SetColorBarMaxKey(zoneCount);
            _topSheetSideInfo.SetColorBarMaxKey(zoneCount);
        }

        public void SetBottomColorBarMaxKey(int zoneCount)
        {
            _bottomSheetSideInfo.SetColorBarMaxKey(zoneCount);
        }

        /// <summary>
        /// The top-side tolerance view serves both front panels, because it is asked for before
        /// the press decides which layout the user edits.
        /// </summary>
        public IWideToleranceView TopWideToleranceView
        {
            get
            {
                // The single-side panel is passed first, so GetValue on the shared view reads it.
                return _frontWideToleranceView ?? (_frontWideToleranceView = new FrontWideToleranceView(_pnlSheetSideInfo, _topSheetSideInfo));
            }
        }



        public IWideToleranceView BottomWideToleranceView
        {
            get
            {
                // The bottom panel itself implements IWideToleranceView, so no wrapper is needed.
                return _bottomSheetSideInfo;

            }
        }

        public virtual bool SaveSelected
        {
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(() => { _btnSave.Selected = value; }));
            }
        }

        #endregion

        #region Private methods

        private void InitializePerfectingSheetSides()
        {
            // The top and bottom panels get the same fixed size of 702 by 580.
            _topSheetSideInfo = new PnlEditProjectSheetSide
            {
                Anchor = AnchorStyles.None,
                Size = new Size(702, 580)
            };
            _topSheetSideInfo.isFront = true;
            // Reads the property while it is still null during construction; the real controller
            // reaches these panels later through the projectEditorController setter.
            _topSheetSideInfo.projectEditorController = projectEditorController;

            _bottomSheetSideInfo = new PnlEditProjectSheetSide
            {
                Anchor = AnchorStyles.None,
                Size = new Size(702, 580)
            };

            _bottomSheetSideInfo.isFront = false;
            _bottomSheetSideInfo.projectEditorController = projectEditorController;

            var resourceBundle = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary();
            // Top is tab 0 and bottom is tab 1; the tab control starts hidden until
            // PerfectingPressOptionsVisible is set to true.
            _perfectingSheetInfo.AddTabPage(resourceBundle.GetString("Top Side"), _topSheetSideInfo);
            _perfectingSheetInfo.AddTabPage(resourceBundle.GetString("Bottom Side"), _bottomSheetSideInfo);
            _perfectingSheetInfo.SelectedTabIndex = 0;
            _perfectingSheetInfo.Visible = false;
        }

        private void AttachSheetSideInfoEvents()
        {
            // The single-side and top panels both raise the top events, so a handler sees one top
            // path whichever layout is shown; each null check skips raising an event that has no
            // subscribers.
            _pnlSheetSideInfo.ChooseInksAction += () =>
            {
                if (ChooseTopInks != null)
                {
                    ChooseTopInks();
                }
            };
            _pnlSheetSideInfo.ChoosePaperAction += () =>
            {
                if (ChooseTopPaper != null)
                {
                    ChooseTopPaper();
                }
            };
            _topSheetSideInfo.ChooseInksAction += () =>
                {
                    if (ChooseTopInks != null)
                    {
                        ChooseTopInks();
                    }
                };
            _topSheetSideInfo.ChoosePaperAction += () =>
                {
                    if (ChooseTopPaper != null)
                    {
                        ChooseTopPaper();
                    }
                };
            _bottomSheetSideInfo.ChooseInksAction += () =>
                {
                    if (ChooseBottomInks != null)
                    {
                        ChooseBottomInks();
                    }
                };
            _bottomSheetSideInfo.ChoosePaperAction += () =>
                {
                    if (ChooseBottomPaper != null)
                    {
                        ChooseBottomPaper();
                    }
                };
        }

        /// <summary>
        /// CancelAction runs while the form is still open, and the form then closes with
        /// DialogResult.Cancel.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            if (CancelAction != null)
            {
                CancelAction();
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Save does not close the form; a SaveAction handler can close it through
        /// IEditProjectTemplateView.Close.
        /// </summary>
        private void OnSaveClicked(object sender, EventArgs e)
        {
            if (SaveAction != null)
            {
                SaveAction();
            }
        }

        private void OnPressSelected(ListBoxItem item)
        {
            if (SelectedPressIndexChanged != null)
            {
                // The dictionary indexer needs an item added by SetPressList; any other item
                // throws KeyNotFoundException.
                SelectedPressIndexChanged(_availablePresses[item]);
            }
        }

        /// <summary>
        /// Opens the template's profiling window through the editor's controller.
        /// </summary>
        private void OnProfilingClicked(object sender, EventArgs e)
        {
            // Needs projectEditorController to be set. The button is deselected after the handler
            // returns.
            projectEditorController.ProfilingButtonClickedEventHandler();
            _btnProfiling.Selected = false;
        }

        private static string GetString(string key)
        {
            // Template titles and status labels use this project library resource bundle.
            return ResourceBundleProjectLibrary
                .GetResourceBundleProjectLibrary()
                .GetString(key);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEditProjectTemplate));
            this._btnSave = new BtnActionHighlighted();
            this._btnCancel = new BtnAction();
            this._btnProfiling = new BtnAction();
            this._lstBoxPress = new ScalableListBox();
            this._colorSwatch = new ColorSwatch();
            this._lblDensityStatus = new ScalableLabel();
            this._lblIllumObserver = new ScalableLabel();
            this._xrgaLogo = new XRGALogo();
            this._perfectingSheetInfo = new ScalableTabControl();
            this._plLogo = new PantoneLiveLogoVSmall();
            this._pnlSheetSideInfo = new PnlEditProjectSheetSide();
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._plLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnSave
            // 
            resources.ApplyResources(this._btnSave, "_btnSave");
            this._btnSave.BackColor = Color.White;
            this._btnSave.ForeColor = Color.White;
            this._btnSave.Icon = null;
            this._btnSave.IconLocation = new Point(0, 0);
            this._btnSave.IconSize = new Size(0, 0);
            this._btnSave.InActive = false;
            this._btnSave.Name = "_btnSave";
            this._btnSave.Selected = false;
            this._btnSave.TextVerticalCentered = true;
            this._btnSave.TransparentColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnSave.XRiteFontSize = EFontSize.e17pt;
            this._btnSave.XRiteFontStyle = EFontStyle.Regular;
            this._btnSave.XRiteFontType = EFontType.AvenirNext;
            this._btnSave.Click += new EventHandler(OnSaveClicked);
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnCancel.ForeColor = Color.White;
            this._btnCancel.Icon = null;
            this._btnCancel.IconLocation = new Point(0, 0);
            this._btnCancel.IconSize = new Size(0, 0);
            this._btnCancel.InActive = false;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Selected = false;
            this._btnCancel.TextVerticalCentered = true;
            this._btnCancel.TransparentColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnCancel.XRiteFontSize = EFontSize.e17pt;
            this._btnCancel.XRiteFontStyle = EFontStyle.Regular;
            this._btnCancel.XRiteFontType = EFontType.AvenirNext;
            this._btnCancel.Click += new EventHandler(OnCancelClicked);
            // 
            // _btnProfiling
            // 
            resources.ApplyResources(this._btnProfiling, "_btnProfiling");
            this._btnProfiling.Name = "_btnProfiling";
            this._btnProfiling.Click += new EventHandler(OnProfilingClicked);
            // 
            // _lstBoxPress
            // 
            resources.ApplyResources(this._lstBoxPress, "_lstBoxPress");
            this._lstBoxPress.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lstBoxPress.BackGroundImageSelected = null;
            this._lstBoxPress.BackGroundImageUnSelected = null;
            this._lstBoxPress.ListBoxItemClicked += new Action<ListBoxItem>(OnPressSelected);
            this._lstBoxPress.Name = "_lstBoxPress";
            this._lstBoxPress.Selected = false;
            // 
            // _colorSwatch
            // 
            resources.ApplyResources(this._colorSwatch, "_colorSwatch");
            this._colorSwatch.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._colorSwatch.BackGroundImageSelected = null;
            this._colorSwatch.BackGroundImageUnSelected = null;
            this._colorSwatch.BorderColor = Color.White;
            this._colorSwatch.Color = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._colorSwatch.EmptySwatch = false;
            this._colorSwatch.Name = "_colorSwatch";
            this._colorSwatch.Selected = false;
            // 
            // _lblDensityStatus
            // 
            resources.ApplyResources(this._lblDensityStatus, "_lblDensityStatus");
            this._lblDensityStatus.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblDensityStatus.BorderColor = Color.Red;
            this._lblDensityStatus.CausesValidation = false;
            this._lblDensityStatus.ForeColor = Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblDensityStatus.Name = "_lblDensityStatus";
            this._lblDensityStatus.PaintBorder = false;
            this._lblDensityStatus.XRiteFontSize = EFontSize.e20pt;
            this._lblDensityStatus.XRiteFontType = EFontType.AvenirNext;
            // 
            // _lblIllumObserver
            // 
            resources.ApplyResources(this._lblIllumObserver, "_lblIllumObserver");
            this._lblIllumObserver.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblIllumObserver.BorderColor = Color.Red;
            this._lblIllumObserver.CausesValidation = false;
            this._lblIllumObserver.ForeColor = Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblIllumObserver.Name = "_lblIllumObserver";
            this._lblIllumObserver.PaintBorder = false;
            this._lblIllumObserver.XRiteFontSize = EFontSize.e20pt;
            this._lblIllumObserver.XRiteFontType = EFontType.AvenirNext;
            // 
            // _xrgaLogo
            // 
            resources.ApplyResources(this._xrgaLogo, "_xrgaLogo");
            this._xrgaLogo.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._xrgaLogo.Name = "_xrgaLogo";
            this._xrgaLogo.TabStop = false;
            this._xrgaLogo.TransparentColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _perfectingSheetInfo
            // 
            this._perfectingSheetInfo.ActiveTabColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this._perfectingSheetInfo, "_perfectingSheetInfo");
            this._perfectingSheetInfo.BackColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._perfectingSheetInfo.BackGroundImageSelected = null;
            this._perfectingSheetInfo.BackGroundImageUnSelected = null;
            this._perfectingSheetInfo.ForeColor = Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._perfectingSheetInfo.InactiveTabColor = Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._perfectingSheetInfo.Name = "_perfectingSheetInfo";
            this._perfectingSheetInfo.NumberTabPages = 0;
            this._perfectingSheetInfo.Selected = false;
            this._perfectingSheetInfo.SelectedTabIndex = 0;
            // 
            // _plLogo
            // 
            resources.ApplyResources(this._plLogo, "_plLogo");
            this._plLogo.BackColor = Color.Transparent;
            this._plLogo.Name = "_plLogo";
            this._plLogo.TabStop = false;
            this._plLogo.TransparentColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _pnlSheetSideInfo
            // 
            this._pnlSheetSideInfo.BackColor = Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlSheetSideInfo.BackGroundImageSelected = null;
            this._pnlSheetSideInfo.BackGroundImageUnSelected = null;
            this._pnlSheetSideInfo.ColorBarLocation = EColorbarLocation.Left;
            resources.ApplyResources(this._pnlSheetSideInfo, "_pnlSheetSideInfo");
            this._pnlSheetSideInfo.Name = "_pnlSheetSideInfo";
            this._pnlSheetSideInfo.Selected = false;
            this._pnlSheetSideInfo.SelectedColorBar = null;
            // 
            // FrmEditProjectTemplate
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._pnlSheetSideInfo);
            this.Controls.Add(this._plLogo);
            this.Controls.Add(this._xrgaLogo);
            this.Controls.Add(this._lblIllumObserver);
            this.Controls.Add(this._lblDensityStatus);
            this.Controls.Add(this._colorSwatch);
            this.Controls.Add(this._lstBoxPress);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnProfiling);
            this.Controls.Add(this._perfectingSheetInfo);
            this.Name = "FrmEditProjectTemplate";
            this.Controls.SetChildIndex(this._perfectingSheetInfo, 0);
            this.Controls.SetChildIndex(this._btnCancel, 0);
            this.Controls.SetChildIndex(this._btnSave, 0);
            this.Controls.SetChildIndex(this._lstBoxPress, 0);
            this.Controls.SetChildIndex(this._colorSwatch, 0);
            this.Controls.SetChildIndex(this._lblDensityStatus, 0);
            this.Controls.SetChildIndex(this._lblIllumObserver, 0);
            this.Controls.SetChildIndex(this._xrgaLogo, 0);
            this.Controls.SetChildIndex(this._plLogo, 0);
            this.Controls.SetChildIndex(this._pnlSheetSideInfo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._xrgaLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._plLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private BtnActionHighlighted _btnSave;
        private BtnAction _btnCancel;
        private BtnAction _btnProfiling;
        private ScalableListBox _lstBoxPress;
        private ColorSwatch _colorSwatch;
        private ScalableLabel _lblDensityStatus;
        private ScalableLabel _lblIllumObserver;
        private XRGALogo _xrgaLogo;
        /// <summary>
        /// Holds the top and bottom pages that InitializePerfectingSheetSides adds.
        /// </summary>
        private ScalableTabControl _perfectingSheetInfo;
        private PantoneLiveLogoVSmall _plLogo;
        #endregion

        /// <summary>
        /// Shows the front factor in the single-side and the top panel, and reports an edit made
        /// in either.
        /// </summary>
        private class FrontWideToleranceView : IWideToleranceView
        {
            /// <summary>
            /// Kept in the order passed in; the first panel is the one GetValue reads.
            /// </summary>
            private readonly PnlEditProjectSheetSide[] _panels;

            public event GenericEventHandler ValueUpdated;

            public FrontWideToleranceView(params PnlEditProjectSheetSide[] panels)
            {
                _panels = panels;
                foreach (PnlEditProjectSheetSide panel in panels)
                {
                    // An edit in either panel is copied to every panel before the event is passed
                    // on. For example, entering 1.5 in the top panel also sets 1.5 in the
                    // single-side panel, then ValueUpdated fires once.
                    panel.ValueUpdated += () =>
                    {
                        SetValue(panel.GetValue());
                        ValueUpdated?.Invoke();
                    };
                }
            }

            /// <summary>
            /// Only stored here; it is not passed on to the panels.
            /// </summary>
            public bool Visible { get; set; }

            /// <summary>
            /// This setter and the ones below pass each call to every panel.
            /// </summary>
            public void SetMinValue(double d) => Array.ForEach(_panels, panel => panel.SetMinValue(d));

            public void SetMaxValue(double d) => Array.ForEach(_panels, panel => panel.SetMaxValue(d));

            public void SetValue(double d) => Array.ForEach(_panels, panel => panel.SetValue(d));

            public void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack) => Array.ForEach(_panels, panel => panel.SetWideToleranceLabelBasedOnBackAndFront(strFrontOrBack));

            /// <summary>
            /// Reading only the first panel is enough because the ValueUpdated handler keeps all
            /// panels equal after each edit.
            /// </summary>
            public double GetValue() => _panels[0].GetValue();
        }

        #region IEditProjectTemplateView Members

        void IEditProjectTemplateView.Close()
        {
            // Routes the interface's Close to the form's own Close.
            Close();
        }

        #endregion
    }
}
