namespace JobTypeLibrary.View
{
    partial class PnlEditProjectSheetSide
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobTypeLibrary.View.PnlEditProjectSheetSide));
            this._lstBoxColorbar = new XRite.UI.TigerStudio.ListBox.ScalableListBox();
            this._verticalDivider = new XRite.UI.TigerStudio.VerticalDivider();
            this._edtbxWideTolerance = new XRite.UI.TigerStudio.NumericEditBox();
            this._lblWideTolerance = new XRite.UI.Scalable.Control.ScalableLabel();
            this._btnGripper = new XRite.UI.TigerStudio.Buttons.BtnGripper();
            this._btnTail = new XRite.UI.TigerStudio.Buttons.BtnTailEdge();
            this._btnInkPicker = new XRite.UI.TigerStudio.Buttons.BtnInkPicker();
            this._btnPaperPicker = new XRite.UI.TigerStudio.Buttons.BtnPaperPicker();
            this._pnlGripperTailZoneControl = new ATSIICore.UI.ColorBars.PnlGripperTailZoneControl();
            this._g7TemplateLabel = new XRite.UI.Scalable.Control.ScalableLabel();
            this.btnScoringOptions1 = new XRite.UI.TigerStudio.Buttons.BtnScoringOptions();
            this._DynamicG7TemplateLabel = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel1 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.scalableLabel2 = new XRite.UI.Scalable.Control.ScalableLabel();
            this.btnCheckG7 = new XRite.UI.TigerStudio.Buttons.BtnScoringOptions();
            this.SuspendLayout();
            // 
            // _lstBoxColorbar
            // 
            this._lstBoxColorbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lstBoxColorbar.BackGroundImageSelected = null;
            this._lstBoxColorbar.BackGroundImageUnSelected = null;
            this._lstBoxColorbar.Selected = false;
            resources.ApplyResources(this._lstBoxColorbar, "_lstBoxColorbar");
            this._lstBoxColorbar.Name = "_lstBoxColorbar";
            this._lstBoxColorbar.ListBoxItemClicked += new System.Action<XRite.UI.TigerStudio.ListBox.ListBoxItem>(this.OnColorBarSelected);
            // 
            // _verticalDivider
            // 
            this._verticalDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            resources.ApplyResources(this._verticalDivider, "_verticalDivider");
            this._verticalDivider.Name = "_verticalDivider";
            // 
            // _edtbxWideTolerance
            // 
            this._edtbxWideTolerance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._edtbxWideTolerance.DisplayValueAsInteger = false;
            resources.ApplyResources(this._edtbxWideTolerance, "_edtbxWideTolerance");
            this._edtbxWideTolerance.Name = "_edtbxWideTolerance";
            this._edtbxWideTolerance.RoundCorners = 10;
            this._edtbxWideTolerance.Suffix = null;
            this._edtbxWideTolerance.NumericValueChanged += new System.Action<double>(this.OnWideToleranceChanged);
            // 
            // _lblWideTolerance
            // 
            this._lblWideTolerance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lblWideTolerance.BorderColor = System.Drawing.Color.Red;
            this._lblWideTolerance.CausesValidation = false;
            resources.ApplyResources(this._lblWideTolerance, "_lblWideTolerance");
            this._lblWideTolerance.Name = "_lblWideTolerance";
            this._lblWideTolerance.PaintBorder = false;
            this._lblWideTolerance.XRiteFontSize = XRite.UI.EFontSize.Medium;
            this._lblWideTolerance.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._lblWideTolerance.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _btnGripper
            // 
            this._btnGripper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnGripper.ForeColor = System.Drawing.Color.White;
            this._btnGripper.Icon = null;
            this._btnGripper.IconLocation = new System.Drawing.Point(0, 0);
            this._btnGripper.IconSize = new System.Drawing.Size(0, 0);
            this._btnGripper.InActive = false;
            resources.ApplyResources(this._btnGripper, "_btnGripper");
            this._btnGripper.Name = "_btnGripper";
            this._btnGripper.Selected = false;
            this._btnGripper.TextVerticalCentered = true;
            this._btnGripper.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnGripper.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._btnGripper.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this._btnGripper.XRiteFontType = XRite.UI.EFontType.Regular;
            this._btnGripper.Click += new System.EventHandler(this.OnGripperClicked);
            // 
            // _btnTail
            // 
            this._btnTail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnTail.ForeColor = System.Drawing.Color.White;
            this._btnTail.Icon = null;
            this._btnTail.IconLocation = new System.Drawing.Point(0, 0);
            this._btnTail.IconSize = new System.Drawing.Size(0, 0);
            this._btnTail.InActive = false;
            resources.ApplyResources(this._btnTail, "_btnTail");
            this._btnTail.Name = "_btnTail";
            this._btnTail.Selected = false;
            this._btnTail.TextVerticalCentered = true;
            this._btnTail.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnTail.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._btnTail.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this._btnTail.XRiteFontType = XRite.UI.EFontType.Regular;
            this._btnTail.Click += new System.EventHandler(this.OnTailClicked);
            // 
            // _btnInkPicker
            // 
            this._btnInkPicker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnInkPicker.ForeColor = System.Drawing.Color.White;
            this._btnInkPicker.Icon = null;
            this._btnInkPicker.IconLocation = new System.Drawing.Point(0, 0);
            this._btnInkPicker.IconSize = new System.Drawing.Size(0, 0);
            this._btnInkPicker.InActive = false;
            resources.ApplyResources(this._btnInkPicker, "_btnInkPicker");
            this._btnInkPicker.Name = "_btnInkPicker";
            this._btnInkPicker.Selected = false;
            this._btnInkPicker.TextVerticalCentered = true;
            this._btnInkPicker.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnInkPicker.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._btnInkPicker.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this._btnInkPicker.XRiteFontType = XRite.UI.EFontType.Regular;
            this._btnInkPicker.Click += new System.EventHandler(this.OnInksClicked);
            // 
            // _btnPaperPicker
            // 
            this._btnPaperPicker.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._btnPaperPicker.ForeColor = System.Drawing.Color.White;
            this._btnPaperPicker.Icon = null;
            this._btnPaperPicker.IconLocation = new System.Drawing.Point(0, 0);
            this._btnPaperPicker.IconSize = new System.Drawing.Size(0, 0);
            this._btnPaperPicker.InActive = false;
            resources.ApplyResources(this._btnPaperPicker, "_btnPaperPicker");
            this._btnPaperPicker.Name = "_btnPaperPicker";
            this._btnPaperPicker.Selected = false;
            this._btnPaperPicker.TextVerticalCentered = true;
            this._btnPaperPicker.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnPaperPicker.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._btnPaperPicker.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this._btnPaperPicker.XRiteFontType = XRite.UI.EFontType.Regular;
            this._btnPaperPicker.Click += new System.EventHandler(this.OnPaperClicked);
            // 
            // _pnlGripperTailZoneControl
            // 
            this._pnlGripperTailZoneControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._pnlGripperTailZoneControl.BackGroundImageSelected = null;
            this._pnlGripperTailZoneControl.BackGroundImageUnSelected = null;
            this._pnlGripperTailZoneControl.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this._pnlGripperTailZoneControl, "_pnlGripperTailZoneControl");
            this._pnlGripperTailZoneControl.MaximumKey = "30";
            this._pnlGripperTailZoneControl.Name = "_pnlGripperTailZoneControl";
            this._pnlGripperTailZoneControl.Selected = false;
            this._pnlGripperTailZoneControl.GripperButtonClicked += new System.Action(this.OnZoneControlGripper);
            this._pnlGripperTailZoneControl.TailButtonClicked += new System.Action(this.OnZoneControlTail);
            // 
            // _g7TemplateLabel
            // 
            this._g7TemplateLabel.BackColor = System.Drawing.Color.Transparent;
            this._g7TemplateLabel.BorderColor = System.Drawing.Color.Red;
            this._g7TemplateLabel.CausesValidation = false;
            resources.ApplyResources(this._g7TemplateLabel, "_g7TemplateLabel");
            this._g7TemplateLabel.Name = "_g7TemplateLabel";
            this._g7TemplateLabel.PaintBorder = false;
            this._g7TemplateLabel.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._g7TemplateLabel.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // btnScoringOptions1
            // 
            this.btnScoringOptions1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.btnScoringOptions1.ForeColor = System.Drawing.Color.White;
            this.btnScoringOptions1.Icon = null;
            this.btnScoringOptions1.IconLocation = new System.Drawing.Point(0, 0);
            this.btnScoringOptions1.IconSize = new System.Drawing.Size(0, 0);
            this.btnScoringOptions1.InActive = false;
            resources.ApplyResources(this.btnScoringOptions1, "btnScoringOptions1");
            this.btnScoringOptions1.Name = "btnScoringOptions1";
            this.btnScoringOptions1.Selected = false;
            this.btnScoringOptions1.TextVerticalCentered = true;
            this.btnScoringOptions1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnScoringOptions1.XRiteFontSize = XRite.UI.EFontSize.Large;
            this.btnScoringOptions1.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.btnScoringOptions1.XRiteFontType = XRite.UI.EFontType.Regular;
            this.btnScoringOptions1.Click += new System.EventHandler(this.btnScoringOptions1_Click);
            // 
            // _DynamicG7TemplateLabel
            // 
            this._DynamicG7TemplateLabel.BackColor = System.Drawing.Color.Transparent;
            this._DynamicG7TemplateLabel.BorderColor = System.Drawing.Color.Red;
            this._DynamicG7TemplateLabel.CausesValidation = false;
            resources.ApplyResources(this._DynamicG7TemplateLabel, "_DynamicG7TemplateLabel");
            this._DynamicG7TemplateLabel.Name = "_DynamicG7TemplateLabel";
            this._DynamicG7TemplateLabel.PaintBorder = false;
            this._DynamicG7TemplateLabel.XRiteFontSize = XRite.UI.EFontSize.Large;
            this._DynamicG7TemplateLabel.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // scalableLabel1
            // 
            this.scalableLabel1.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel1.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel1.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel1, "scalableLabel1");
            this.scalableLabel1.Name = "scalableLabel1";
            this.scalableLabel1.PaintBorder = false;
            this.scalableLabel1.XRiteFontSize = XRite.UI.EFontSize.Large;
            this.scalableLabel1.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // scalableLabel2
            // 
            this.scalableLabel2.BackColor = System.Drawing.Color.Transparent;
            this.scalableLabel2.BorderColor = System.Drawing.Color.Red;
            this.scalableLabel2.CausesValidation = false;
            resources.ApplyResources(this.scalableLabel2, "scalableLabel2");
            this.scalableLabel2.Name = "scalableLabel2";
            this.scalableLabel2.PaintBorder = false;
            this.scalableLabel2.XRiteFontSize = XRite.UI.EFontSize.Large;
            this.scalableLabel2.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // btnCheckG7
            // 
            this.btnCheckG7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.btnCheckG7.ForeColor = System.Drawing.Color.White;
            this.btnCheckG7.Icon = null;
            this.btnCheckG7.IconLocation = new System.Drawing.Point(0, 0);
            this.btnCheckG7.IconSize = new System.Drawing.Size(0, 0);
            this.btnCheckG7.InActive = false;
            resources.ApplyResources(this.btnCheckG7, "btnCheckG7");
            this.btnCheckG7.Name = "btnCheckG7";
            this.btnCheckG7.Selected = false;
            this.btnCheckG7.TextVerticalCentered = true;
            this.btnCheckG7.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnCheckG7.XRiteFontSize = XRite.UI.EFontSize.Large;
            this.btnCheckG7.XRiteFontStyle = XRite.UI.EFontStyle.Regular;
            this.btnCheckG7.XRiteFontType = XRite.UI.EFontType.Regular;
            this.btnCheckG7.Click += new System.EventHandler(this.btnCheckG7_Click);
            // 
            // PnlEditProjectSheetSide
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.btnCheckG7);
            this.Controls.Add(this.scalableLabel2);
            this.Controls.Add(this.btnScoringOptions1);
            this.Controls.Add(this._btnPaperPicker);
            this.Controls.Add(this._btnInkPicker);
            this.Controls.Add(this._btnTail);
            this.Controls.Add(this._btnGripper);
            this.Controls.Add(this._lblWideTolerance);
            this.Controls.Add(this._edtbxWideTolerance);
            this.Controls.Add(this._verticalDivider);
            this.Controls.Add(this._lstBoxColorbar);
            this.Controls.Add(this._pnlGripperTailZoneControl);
            this.Name = "PnlEditProjectSheetSide";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        private XRite.UI.TigerStudio.ListBox.ScalableListBox _lstBoxColorbar;
        private XRite.UI.TigerStudio.VerticalDivider _verticalDivider;
        private XRite.UI.TigerStudio.NumericEditBox _edtbxWideTolerance;
        private XRite.UI.Scalable.Control.ScalableLabel _lblWideTolerance;
        private XRite.UI.TigerStudio.Buttons.BtnGripper _btnGripper;
        private XRite.UI.TigerStudio.Buttons.BtnTailEdge _btnTail;
        private XRite.UI.TigerStudio.Buttons.BtnInkPicker _btnInkPicker;
        private XRite.UI.TigerStudio.Buttons.BtnPaperPicker _btnPaperPicker;
        private ATSIICore.UI.ColorBars.PnlGripperTailZoneControl _pnlGripperTailZoneControl;
        private XRite.UI.Scalable.Control.ScalableLabel _g7TemplateLabel;
        private XRite.UI.TigerStudio.Buttons.BtnScoringOptions btnScoringOptions1;
        private XRite.UI.Scalable.Control.ScalableLabel _DynamicG7TemplateLabel;
        private XRite.UI.Scalable.Control.ScalableLabel scalableLabel1;
        private XRite.UI.Scalable.Control.ScalableLabel scalableLabel2;
        private XRite.UI.TigerStudio.Buttons.BtnScoringOptions btnCheckG7;
    }
}
