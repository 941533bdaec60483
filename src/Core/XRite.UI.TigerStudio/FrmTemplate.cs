using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI.TigerStudio
{
    /// <summary>
    /// The frame of the toolkit's windows, drawn by the form itself (it has no system border): a
    /// title strip across the top with the title text and the Help, Info and Close buttons at its
    /// right, over a centre panel. The window is moved by dragging its title strip. Subclasses
    /// place their own controls below the strip.
    /// </summary>
    public class FrmTemplate : Form
    {
        /// <summary>
        /// The height of the title strip; subclasses place their controls below it.
        /// </summary>
        protected const int TitleStripHeight = 60;

        private const int ChromeButtonSize = 36;
        private const int CenterPanelMargin = 8;
        private static readonly Color TitleStripColor = Color.FromArgb(64, 72, 80);

        private readonly Button _btnHelp;
        private readonly Button _btnInfo;
        private readonly Button _btnClose;
        private string _titleText = string.Empty;
        private Point _titleTextLocation = new Point(20, 18);
        private bool _centerPanelVisible = true;
        private bool _helpVisible;
        private bool _infoVisible;
        private bool _closeVisible = true;
        private Point? _dragStart;

        /// <summary>
        /// Raised by the Help button.
        /// </summary>
        public event Action HelpAction;

        /// <summary>
        /// Raised by the Info button.
        /// </summary>
        public event Action InfoAction;

        public FrmTemplate()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.FromArgb(196, 204, 210);

            _btnHelp = CreateChromeButton("?", (s, e) => HelpAction?.Invoke());
            _btnInfo = CreateChromeButton("i", (s, e) => InfoAction?.Invoke());
            _btnClose = CreateChromeButton("X", OnCloseClicked);
            _btnHelp.Visible = false;
            _btnInfo.Visible = false;
            Controls.AddRange(new System.Windows.Forms.Control[] { _btnClose, _btnHelp, _btnInfo });
        }

        #region Properties

        /// <summary>
        /// The title shown in the title strip (and as the window's caption).
        /// </summary>
        public string TitleText
        {
            get { return _titleText; }
            set
            {
                _titleText = value ?? string.Empty;
                Text = _titleText;
                Invalidate();
            }
        }

        /// <summary>
        /// Whether the Help button shows.
        /// </summary>
        public bool HelpVisible
        {
            get { return _helpVisible; }
            set { _helpVisible = SetChromeButtonVisible(_btnHelp, value); }
        }

        /// <summary>
        /// Whether the Info button shows.
        /// </summary>
        public bool InfoVisible
        {
            get { return _infoVisible; }
            set { _infoVisible = SetChromeButtonVisible(_btnInfo, value); }
        }

        /// <summary>
        /// Whether the Close button shows; it closes the form with DialogResult.Cancel.
        /// </summary>
        public bool CloseVisible
        {
            get { return _closeVisible; }
            set { _closeVisible = SetChromeButtonVisible(_btnClose, value); }
        }

        /// <summary>
        /// Whether the centre panel (the framed area below the title strip) is drawn.
        /// </summary>
        public bool CenterPanelVisible
        {
            get { return _centerPanelVisible; }
            set
            {
                _centerPanelVisible = value;
                Invalidate();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Moves the title text within the title strip.
        /// </summary>
        public void SetTitleTextLocation(Point location)
        {
            _titleTextLocation = location;
            Invalidate();
        }

        /// <summary>
        /// Fits the form into the primary screen's working area, scrolling its content when it
        /// had to shrink, and centres it there.
        /// </summary>
        public void AdjustFormToUsersResolution()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            if (Width > area.Width || Height > area.Height)
            {
                AutoScroll = true;
                Size = new Size(Math.Min(Width, area.Width), Math.Min(Height, area.Height));
            }
            StartPosition = FormStartPosition.Manual;
            Location = new Point(area.X + (area.Width - Width) / 2, area.Y + (area.Height - Height) / 2);
        }

        #endregion

        #region Chrome

        private Button CreateChromeButton(string text, EventHandler onClick)
        {
            Button button = new Button
            {
                Text = text,
                Size = new Size(ChromeButtonSize, ChromeButtonSize),
                FlatStyle = FlatStyle.Flat,
                BackColor = TitleStripColor,
                ForeColor = Color.White,
                Font = XRiteFonts.Get(EFontSize.Large, EFontStyle.Bold, EFontType.Regular),
                TabStop = false
            };
            button.FlatAppearance.BorderColor = Color.FromArgb(150, 160, 170);
            button.Click += onClick;
            return button;
        }

        private bool SetChromeButtonVisible(Button button, bool visible)
        {
            button.Visible = visible;
            PerformLayout();
            return visible;
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Lines the visible chrome buttons up at the right of the title strip, Close rightmost.
        /// (Button.Visible reads false until the form is shown, so the stored flags are asked.)
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (_btnClose == null)
            {
                // Laid out by the Form constructor, before the buttons exist.
                return;
            }
            Rectangle area = DisplayRectangle;
            int x = Math.Max(ClientSize.Width, area.Width) - CenterPanelMargin;
            int y = (TitleStripHeight - ChromeButtonSize) / 2;
            bool[] visible = { _closeVisible, _helpVisible, _infoVisible };
            Button[] buttons = { _btnClose, _btnHelp, _btnInfo };
            for (int i = 0; i < buttons.Length; i++)
            {
                if (visible[i])
                {
                    x -= ChromeButtonSize;
                    buttons[i].Location = new Point(area.X + x, area.Y + y);
                    x -= 6;
                }
            }
        }

        #region Moving by the title strip

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Y - DisplayRectangle.Y < TitleStripHeight)
            {
                _dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragStart.HasValue)
            {
                Location = new Point(Left + e.X - _dragStart.Value.X, Top + e.Y - _dragStart.Value.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragStart = null;
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = DisplayRectangle;
            int width = Math.Max(ClientSize.Width, area.Width);
            int height = Math.Max(ClientSize.Height, area.Height);
            using (Brush strip = new SolidBrush(TitleStripColor))
            {
                g.FillRectangle(strip, area.X, area.Y, width, TitleStripHeight);
            }
            TextRenderer.DrawText(g, _titleText, XRiteFonts.Get(EFontSize.ExtraLarge, EFontStyle.Bold, EFontType.Regular),
                new Point(area.X + _titleTextLocation.X, area.Y + _titleTextLocation.Y), Color.White);
            using (Pen frame = new Pen(TitleStripColor))
            {
                g.DrawRectangle(frame, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
            if (_centerPanelVisible)
            {
                using (Pen pen = new Pen(Color.FromArgb(232, 236, 239)))
                {
                    g.DrawRectangle(pen, area.X + CenterPanelMargin, area.Y + TitleStripHeight + CenterPanelMargin,
                        width - 2 * CenterPanelMargin - 1, height - TitleStripHeight - 2 * CenterPanelMargin - 1);
                }
            }
        }

        #endregion
    }
}
