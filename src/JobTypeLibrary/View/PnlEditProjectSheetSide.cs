/*
 * Edits one side of a project sheet: the color bar list, the gripper or tail location, ink and
 * paper pickers, a wide tolerance value and a G7 check. SetAvailableColorBars fills both the list
 * box and a map from list items to color bar paths; SelectedColorBar and the selection event read
 * paths back through that map. Each user action is passed on as an event, and callers push values
 * in through setters that run on the control's creating thread. The G7 checks load color bar
 * definitions through the data source built in the constructor, and read inks from
 * projectEditorController according to isFront.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ATSIICore.Jobs;
using ATSIICore.Inks;
using ATSIICore.WideTolerance;
using ATSIICore.Standards.G7;
using ATSIICore.Standards;
using ATSIICore;
using ATSIICore.Targets;
using ColorBar;
using GenericGUI;
using ProjectEditor;
using ProjectLibrary;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.ListBox;
using XRite.Utility;
using XRite.Utility.Collections;
using ATSIICore.UI.ColorBars;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.Dialogs;

namespace JobTypeLibrary.View
{
    public partial class PnlEditProjectSheetSide : ScalablePanel, IWideToleranceView
    {
        #region member fields
        /// <summary>
        /// Each item shown in the list box maps to the path it was built from. The list and this
        /// map are cleared and filled together, so every list item has exactly one entry here.
        /// </summary>
        private readonly IDictionary<ListBoxItem, String> _availableColorBars = new Dictionary<ListBoxItem, String>();
        private Shower _errorShower;
        /// <summary>
        /// Template color bar data source from which every compatibility check loads definitions by
        /// path. The constructor creates it; only ColorBarHasAtLeastOneCMYKTint rebuilds it when it
        /// is null.
        /// </summary>
        private ColorBarDataSource _cbDataSource;
        private ColorBarDataSourceFactory _dataSourceFactory = new ColorBarDataSourceFactory();
        private G7Utility _g7Utility = new G7Utility();
        /// <summary>
        /// Supplies the localized text for every message CheckG7Requirements shows, looked up by
        /// the keys passed to GetString.
        /// </summary>
        private XRite.Localization.ResourceBundle _resources = ResourceBundleProjectLibrary.GetResourceBundleProjectLibrary();


        #endregion member fields

        #region public properties
        /// <summary>
        /// Chooses whether CheckG7Requirements reads the front or the back ink wells.
        /// </summary>
        public bool isFront { get; set; }

        /// <summary>
        /// Must be assigned before the Check G7 button is clicked, because CheckG7Requirements
        /// calls it to get the ink wells.
        /// </summary>
        public ProjectEditorController projectEditorController { get; set; }
        
        /// <summary>
        /// Runs on the creating thread and replaces the whole list. Each path gets a new
        /// ListBoxItem key, so a path given twice yields two items. Every path's definition is
        /// loaded here to set the compatibility flags.
        /// </summary>
        public void SetAvailableColorBars(IList<String> colorbars)
        {
           SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
            _availableColorBars.Clear();
            _lstBoxColorbar.ClearItems();
            
            foreach (String path in colorbars)
            {
                ListBoxItem lbItem = new ListBoxItem(path);
                _availableColorBars.Add(lbItem,path);
                // The dynamic flag is set first so the static flag can exclude it. A bar that
                // meets both sets of criteria is marked only DynamicG7Compatible, never both.
                lbItem.DynamicG7Compatible = isDynamicG7CompatibleColorBar(path);
                lbItem.G7Compatible = isStaticG7CompatibleColorBar(path) && !lbItem.DynamicG7Compatible;
                _lstBoxColorbar.AddItem(lbItem);
            }
                
            });
        }

        /// <summary>
        /// Tests only the static criteria, so dynamic-compatible bars are included too, unlike the
        /// list item flags. If loading any bar throws, the partial results are dropped and an empty
        /// list is returned.
        /// </summary>
        public ArrayList GetG7CompatibleColorBars()
        {
            ArrayList compatibleColorBars = new ArrayList();
            try
            {
                foreach (string path in _availableColorBars.Values)
                {
                    if (isStaticG7CompatibleColorBar(path))
                    {
                        compatibleColorBars.Add(path);
                    }
                }
            }
            catch (Exception)
            {
                //if it fails, return an empty list
                return new ArrayList();
            }
            return compatibleColorBars;
        }

        /// <summary>
        /// Its result is always a subset of GetG7CompatibleColorBars, because the dynamic test
        /// requires the static one; it handles failures the same way.
        /// </summary>
        public ArrayList GetDynamicG7CompatibleColorBars()
        {
            ArrayList compatibleColorBars = new ArrayList();
            try
            {
                foreach (string path in _availableColorBars.Values)
                {
                    if (isDynamicG7CompatibleColorBar(path))
                    {
                        compatibleColorBars.Add(path);
                    }
                }
            }
            catch (Exception)
            {
                //if it fails, return an empty list
                return new ArrayList();
            }
            return compatibleColorBars;
        }

        /// <summary>
        /// Scans the bar's patch signatures for three gray-balance kinds: highlight range,
        /// highlight contrast and shadow contrast. It returns true as soon as all three have been
        /// seen, and false if the set ends first or is empty. Because of the else-if chain, each
        /// patch counts toward only one kind: a patch that is both highlight range and highlight
        /// contrast sets only the range flag. Exceptions from loading the definition reach the
        /// caller.
        /// </summary>
        public bool isStaticG7CompatibleColorBar(String name)
        {
            Set tPatchSigs = _cbDataSource.LoadColorBarDefinition(name).GetTPatchSignaturesSet();
            Boolean grayBalanceHighlightRange = false, grayBalanceHighlightContrast = false, grayBalanceShadowContrast = false;
            
            foreach (TPatchSignature patchSig in tPatchSigs)
            {
                if (_g7Utility.IsGrayBalanceHighlightRange(patchSig))
                {
                    grayBalanceHighlightRange = true;
                }
                else if (_g7Utility.IsGrayBalanceHighlightContrast(patchSig))
                {
                    grayBalanceHighlightContrast = true;
                }
                else if (_g7Utility.IsGrayBalanceShadowContrast(patchSig))
                {
                    grayBalanceShadowContrast = true;
                }
                // if all boolean values are true, this color bar meets the static compatibility criteria
                if (grayBalanceHighlightContrast && grayBalanceHighlightRange && grayBalanceShadowContrast)
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// The static check comes first and returns early; otherwise the definition is loaded a
        /// second time to look for a paper patch and a CMY300 gray-balance patch.
        /// </summary>
        public bool isDynamicG7CompatibleColorBar(String name)
        {
            if (!isStaticG7CompatibleColorBar(name))
            {
                return false;
            }
   
            Set tPatchSigs = _cbDataSource.LoadColorBarDefinition(name).GetTPatchSignaturesSet();
            Boolean cmy300 = false, paperPatch = false;
            
            foreach (TPatchSignature patchSig in tPatchSigs)
            {
                //checks for paper patch
                if (patchSig.PatchType == EPatchType.TPatch_Paper)
                {
                    paperPatch = true;
                }
                //checks for cmy300 patch
                else if (_g7Utility.IsGrayBalanceCMY300(patchSig))
                {
                    cmy300 = true;
                }
                // if both boolean values are true, this color bar meets the dynamic compatibility criteria
                if (cmy300 && paperPatch)
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Checks whether the project colorbar is G7 compliant, and displays a warning dialog to the user if it is not.
        /// </summary>
        private void CheckG7Requirements()
        {
            InkWellsInterface projectInks;

            //Determine if we are front or back and pass the correct inks to be used in the check
            if (this.isFront)
            {
                projectInks = projectEditorController.GetFrontInkWells();
            }
            else
            {
                projectInks = projectEditorController.GetBackInkWells();
            }

            Ink[] inksUsed = projectInks.GetAllUsedInks();

            // Each check below stops at the first failure and shows its own message. The order
            // therefore decides which message the user sees, and every exit clears
            // btnCheckG7.Selected so the button does not stay pressed.
            if (inksUsed.Length < 1)
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("No ink was selected"));
                this.btnCheckG7.Selected = false;
                return;
            }
            if (String.IsNullOrEmpty(SelectedColorBar))
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("No color bar was selected"));
                this.btnCheckG7.Selected = false;
                return;
            }

            // Counts used inks whose standard type is CMYK; it counts inks, not distinct types.
            // For example, three process inks plus one spot ink give 3, which fails the next test.
            int numberOfPrimary = 0;

            foreach (Ink inkDensity in inksUsed)
            {
                if (inkDensity.StandardType == EStandardType.CMYK)
                {
                    numberOfPrimary++;
                }
            }

            if (numberOfPrimary < 4)
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("ProjectNotG7CompatibleInks"));
                //Reset the button
                this.btnCheckG7.Selected = false;
                return;
            }

            if (!ColorBarHasCMYKSolids())
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("ProjectNotG7CompatibleCMYK"));
                this.btnCheckG7.Selected = false;
                return;
            }
            
            if (!ColorBarHasAtLeastOneCMYKTint())
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("ProjectNotG7CompatibleCMYK50"));
                this.btnCheckG7.Selected = false;
                return;
            }
            
            // Static is tested before dynamic, so the message for a failed dynamic test can state
            // that the bar meets the static criteria.
            if (!isStaticG7CompatibleColorBar(SelectedColorBar))
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("ProjectNotG7CompatibleGrayBalance"));
                this.btnCheckG7.Selected = false;
                return;
            }

            if (!isDynamicG7CompatibleColorBar(SelectedColorBar))
            {
                this._errorShower.PopupMessageBox(this._resources.GetString("ProjectG7CompatibleStatic"));
                this.btnCheckG7.Selected = false;
                return;
            }
            
            // Reached only when every check has passed.
            this._errorShower.PopupMessageBox(this._resources.GetString("ProjectG7CompatibleDynamic"));
            this.btnCheckG7.Selected = false;
        }

        /// <summary>
        /// Needs both a highlight-range gray-balance patch and a step patch. Because of the
        /// else-if, a patch that counts as gray balance is not also counted as a step. Any
        /// exception, including one from loading the definition, gives false.
        /// </summary>
        private bool ColorBarHasAtLeastOneCMYKTint()
        {
            if (SelectedColorBar == null)
            {
                return false;
            }

            try
            {
                if (_dataSourceFactory == null)
                {
                    _dataSourceFactory = new ColorBarDataSourceFactory();
                }
                // Rebuilds the factory and data source if either is null, so this check never
                // meets a null source.
                if (_cbDataSource == null)
                {
                    _cbDataSource = _dataSourceFactory.CreateTemplateColorBarDataSource();
                }
                Set patches = _cbDataSource.LoadColorBarDefinition(SelectedColorBar).GetTPatchSignaturesSet();

                bool has50GB = false, has50Tint = false;
                foreach (TPatchSignature patch in patches)
                {
                    // checks for highlight range gray balance
                    if (_g7Utility.IsGrayBalanceHighlightRange(patch))
                    {
                        has50GB = true;
                    }
                    // checks for step patches (aka tints)
                    else if (patch.PatchType == EPatchType.TPatch_Step)
                    {
                        has50Tint = true;
                    }
                    if (has50GB & has50Tint)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                //if it fails, return false
                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Collects the distinct ink well numbers used by solid patches and passes with four or
        /// more. For example, solids on wells 1, 2, 3 and 1 give 3 and fail. It does not look at
        /// which inks those wells hold, and load errors reach the caller.
        /// </summary>
        private bool ColorBarHasCMYKSolids()
        {
            if (SelectedColorBar == null)
            {
                return false;
            }

            Dictionary<int, int> inkHolder = new Dictionary<int, int>();
            foreach (TPatchSignature patch in _cbDataSource.LoadColorBarDefinition(SelectedColorBar).GetTPatchSignaturesSet())
            {
                if (patch.PatchType == EPatchType.TPatch_Solid)
                {
                    if (!inkHolder.ContainsKey(patch.IInkWell1))
                    {
                        inkHolder.Add(patch.IInkWell1, 0);
                    }
                }
            }

            return inkHolder.Count >= 4;
        }

        /// <summary>
        /// Returns true at the first paper patch; false for no selection or no paper patch.
        /// </summary>
        private bool ColorBarHasPaperPatch()
        {
            if (SelectedColorBar == null)
            {
                return false;
            }

            foreach (TPatchSignature patch in _cbDataSource.LoadColorBarDefinition(SelectedColorBar).GetTPatchSignaturesSet())
            {
                if (patch.PatchType == EPatchType.TPatch_Paper)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The getter looks only at the gripper button, so anything other than a selected gripper
        /// reads as TailEdge, including neither button selected.
        /// </summary>
        public EColorbarLocation ColorBarLocation
        {
            get
            {
                if (_btnGripper.Selected)
                {
                    return EColorbarLocation.GripperEdge;
                }
                else
                {
                    return EColorbarLocation.TailEdge;
                }
            }
            // Values other than GripperEdge and TailEdge change nothing. Layout is suspended
            // across both button changes and resumed with a layout pass.
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                    {
                        //when we finish this call, then we call resume layout
                        this.SuspendLayout();


                        if (value == EColorbarLocation.GripperEdge)
                        {

                            this._btnGripper.Selected = true;
                            this._btnTail.Selected = false;

                            _pnlGripperTailZoneControl.SetColorbarLocation(value);

                        }
                        else if (value == EColorbarLocation.TailEdge)
                        {

                            this._btnGripper.Selected = false;
                            this._btnTail.Selected = true;

                            _pnlGripperTailZoneControl.SetColorbarLocation(value);
                        }
                        this.ResumeLayout(true);
                    });
            }
        }

        /// <summary>
        /// The getter returns the path of the first selected item, or null when nothing is selected
        /// or the list is empty.
        /// </summary>
        public string SelectedColorBar
        {
            get
            {
                return _availableColorBars.Where(availableColorBar => availableColorBar.Key.Selected).
                    Select(availableColorBar => availableColorBar.Value).FirstOrDefault();
            }
            // Selects every item whose path equals the value and clears all others. A null or
            // unknown path therefore deselects everything, and a duplicated path selects both of
            // its items.
            set
            {
                SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    foreach (var availableColorBar in _availableColorBars)
                    {
                        availableColorBar.Key.Selected = availableColorBar.Value.Equals(value);
                    }
                });
            }
        }

        /// <summary>
        /// The press's zone count is the highest key the zone control offers.
        /// </summary>
        public void SetColorBarMaxKey(int zoneCount)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
            {
                // Written with the invariant culture, in the same plain digit form as the
                // designer's default.
                _pnlGripperTailZoneControl.MaximumKey = zoneCount.ToString(CultureInfo.InvariantCulture);
            });
        }
        #endregion public properties
        /// <summary>
        /// The data source is created here, and the compatibility checks rely on it.
        /// </summary>
        public PnlEditProjectSheetSide()
        {
            InitializeComponent();
            _errorShower = new GenericGUI.Shower(this);
            _cbDataSource = _dataSourceFactory.CreateTemplateColorBarDataSource();

            // In the verifier application, the gripper and tail buttons are hidden and the zone
            // control is shown with the gripper edge preset; other applications get the reverse.
            if (ATSIIAppsHelper.GetApplicationType() == XRite.Utility.Application.EApplicationType.Verifier)
            {
                // make location options invisible
                _btnGripper.Visible = false;
                _btnTail.Visible = false;
                _pnlGripperTailZoneControl.Visible = true;
                _pnlGripperTailZoneControl.SetColorbarLocation(EColorbarLocation.GripperEdge);
            }
            else
            {
                // make location options visible - use normal option for non-verifier apps
                _btnGripper.Visible = true;
                _btnTail.Visible = true;
                _pnlGripperTailZoneControl.Visible = false;
            }
            // Formatted with the current culture so the decimal separator matches the user's, for
            // example "1.00", or "1,00" where a comma is the separator.
            this._edtbxWideTolerance.NumericTextValue = (1.0).ToString("F2", CultureInfo.CurrentCulture);
        }
        #region event handlers

        #region event declarations

        /// <summary>
        /// Raised by both the location buttons and the zone control buttons.
        /// </summary>
        public event Action<EColorbarLocation> GripperTailSelected;
        /// <summary>
        /// Carries the clicked item's path, not the item.
        /// </summary>
        public event Action<string> ColorBarSelected;
        public event Action ChooseInksAction;
        public event Action ChoosePaperAction;
        public event GenericEventHandler ValueUpdated;

        #endregion declarations

        /// <summary>
        /// Keeps gripper and tail mutually exclusive, then raises GripperTailSelected. The handler
        /// is copied to a local first, so it cannot become null between the check and the call.
        /// </summary>
        private void OnGripperClicked(object sender, EventArgs e)
        {
            this.SuspendLayout();
            _btnGripper.Selected = true;
            _btnTail.Selected = false;
            this.ResumeLayout();
            var handler = GripperTailSelected;
            if (handler != null)
            {
                handler(EColorbarLocation.GripperEdge);
            }
        }

        private void OnTailClicked(object sender, EventArgs e)
        {
            this.SuspendLayout();
            _btnGripper.Selected = false;
            _btnTail.Selected = true;
            this.ResumeLayout();
            var handler = GripperTailSelected;
            if (handler != null)
            {
                handler(EColorbarLocation.TailEdge);
            }
        }

        /// <summary>
        /// Subscribers run synchronously, so the button is reset only after the chooser they open
        /// returns.
        /// </summary>
        private void OnPaperClicked(object sender, EventArgs e)
        {
            var paperAction = ChoosePaperAction;
            if (paperAction != null)
            {
                paperAction();
            }
            //don't keep this guy down - even if we cancel the form
            this._btnPaperPicker.Selected = false;
        }

        private void OnInksClicked(object sender, EventArgs e)
        {
            var inkAction = ChooseInksAction;
            if (inkAction != null)
            {
                inkAction();
            }
            //don't keep this guy down - even if we cancel the form
            this._btnInkPicker.Selected = false;
        }

        /// <summary>
        /// The new value is not passed on; subscribers read it through GetValue.
        /// </summary>
        void OnWideToleranceChanged(double value)
        {
            if (this.ValueUpdated != null)
            {
                this.ValueUpdated();
            }
        }

        private void OnColorBarSelected(ListBoxItem item)
        {
            Action<string> changed = ColorBarSelected;
            if (changed != null)
            {
                // item must be one added by SetAvailableColorBars. Any other item makes the
                // indexer throw.
                changed(_availableColorBars[item]);
            }
        }
        #endregion event handlers

        #region IWideTolerance methods
        /// <summary>
        /// These setters run on the creating thread, so they can be called from other threads.
        /// </summary>
        public void SetMinValue(Double d)
        {
            
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate 
                {
                    this._edtbxWideTolerance.MinValue = d;
                });
        }
        public void SetMaxValue(Double d)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    this._edtbxWideTolerance.MaxValue = d;
                });
        }

        public void SetValue(Double d)
        {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, delegate
                {
                    // Two decimals in the current culture, for example 1.5 becomes "1.50".
                    this._edtbxWideTolerance.NumericTextValue = d.ToString("F2", CultureInfo.CurrentCulture);
                });
        }

        public void SetWideToleranceLabelBasedOnBackAndFront(String strFrontOrBack)
        {
            
        }

        /// <summary>
        /// Reads the edit box directly, without switching threads.
        /// </summary>
        public Double GetValue()
        {
            return this._edtbxWideTolerance.GetValue();
        }
        
       

        #endregion IWideTolerance methods


        #region Other Panel Controls

        /// <summary>
        /// Forwards the interface's Visible to the panel's own Visible.
        /// </summary>
        bool IWideToleranceView.Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        #endregion Other Panel Controls

        /// <summary>
        /// Copies the zone control's choice onto the location buttons, even when they are hidden,
        /// so the ColorBarLocation getter reports it, then raises GripperTailSelected.
        /// </summary>
        private void OnZoneControlGripper()
        {
            this._btnGripper.Selected = true;
            this._btnTail.Selected = false;
            var action = GripperTailSelected;
            if (action != null)
            {
                action(EColorbarLocation.GripperEdge);
            }
        }

        private void OnZoneControlTail()
        {
            this._btnGripper.Selected = false;
            this._btnTail.Selected = true;

            var action = GripperTailSelected;
            if (action != null)
            {
                action(EColorbarLocation.TailEdge);
            }
        }

        /// <summary>
        /// Shows the scoring options modally, disposes the dialog after it closes, and then resets
        /// the button.
        /// </summary>
        private void btnScoringOptions1_Click(object sender, EventArgs e)
        {
            FrmScoringOptions frmScoringOptions = new FrmScoringOptions();
            frmScoringOptions.ShowDialog();
            frmScoringOptions.Dispose();

            btnScoringOptions1.Selected = false;
        }

        private void btnCheckG7_Click(object sender, EventArgs e)
        {
            this.CheckG7Requirements();
        }

    }
}
