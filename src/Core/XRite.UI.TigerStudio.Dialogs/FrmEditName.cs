using System;
using System.Drawing;
using System.Windows.Forms;
using LibraryUI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;

namespace XRite.UI.TigerStudio.Dialogs
{
    /// <summary>
    /// Asks for the name of a library item. OK is enabled only while the name is not blank; OK
    /// closes with DialogResult.OK, Cancel and Close with DialogResult.Cancel.
    /// </summary>
    public class FrmEditName : FrmTemplate, INameUserControl, IEditBox
    {
        private readonly ScalableLabel _lblKeyboardTitle;
        private readonly TextBox _txtName;
        private readonly BtnActionHighlighted _btnOk;
        private readonly BtnAction _btnCancel;
        private string _itemName;

        public FrmEditName()
        {
            ClientSize = new Size(520, 250);
            HelpVisible = false;
            InfoVisible = false;
            CloseVisible = true;

            _lblKeyboardTitle = new ScalableLabel
            {
                Location = new Point(24, TitleStripHeight + 18),
                Size = new Size(472, 24),
                BackColor = Color.Transparent,
                ForeColor = Color.FromArgb(64, 64, 64),
                XRiteFontStyle = EFontStyle.Bold
            };
            _txtName = new TextBox
            {
                Location = new Point(24, TitleStripHeight + 46),
                Width = 472,
                Font = XRiteFonts.Get(EFontSize.ExtraLarge, EFontStyle.Regular, EFontType.Regular)
            };
            _txtName.TextChanged += OnNameChanged;
            _btnOk = new BtnActionHighlighted
            {
                Text = "OK",
                Location = new Point(244, 186),
                Size = new Size(120, 44),
                DialogResult = DialogResult.OK
            };
            _btnCancel = new BtnAction
            {
                Text = "Cancel",
                Location = new Point(376, 186),
                Size = new Size(120, 44),
                DialogResult = DialogResult.Cancel
            };
            Controls.AddRange(new System.Windows.Forms.Control[] { _lblKeyboardTitle, _txtName, _btnOk, _btnCancel });
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            UpdateOkEnabled();
        }

        #region Properties

        /// <summary>
        /// The name in the edit box. Until the user edits it, this is the very string that was
        /// set.
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                _txtName.Text = value ?? string.Empty;
                UpdateOkEnabled();
            }
        }

        /// <summary>
        /// The caption above the edit box.
        /// </summary>
        public string KeyboardTitle
        {
            get { return _lblKeyboardTitle.Text; }
            set { _lblKeyboardTitle.Text = value; }
        }

        #endregion

        /// <summary>
        /// Focuses the edit box and selects its text, ready for typing.
        /// </summary>
        public void FireEditBoxClick()
        {
            _txtName.Select();
            _txtName.SelectAll();
        }

        private void OnNameChanged(object sender, EventArgs e)
        {
            if (_txtName.Text != (_itemName ?? string.Empty))
            {
                _itemName = _txtName.Text;
            }
            UpdateOkEnabled();
        }

        private void UpdateOkEnabled()
        {
            _btnOk.Enabled = !string.IsNullOrWhiteSpace(_txtName.Text);
        }
    }
}
