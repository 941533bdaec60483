using System.Drawing;
using ATSIICore.Targets;

namespace XRite.UI.TigerStudio.ListBox
{
    /// <summary>
    /// One row of a ScalableListBox: a name, and for a target colour its swatch, with optional G7
    /// marks. Items are compared by reference. Changing Selected redraws the list box that shows
    /// the item.
    /// </summary>
    public class ListBoxItem
    {
        private readonly string _name;
        private readonly Color _swatchColor = Color.Empty;
        private bool _selected;
        private bool _g7Compatible;
        private bool _dynamicG7Compatible;

        /// <summary>
        /// An item showing a name.
        /// </summary>
        public ListBoxItem(string name)
        {
            _name = name;
        }

        /// <summary>
        /// An item showing a target colour: its swatch and its name.
        /// </summary>
        public ListBoxItem(ITargetColorContainer container)
        {
            _name = container.ColorName;
            _swatchColor = container.GetColor();
        }

        #region Properties

        /// <summary>
        /// The name shown (a target colour's colour name).
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Whether the item is shown selected.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Redraw();
            }
        }

        /// <summary>
        /// Marks the item "G7" (passes the static G7 rules).
        /// </summary>
        public bool G7Compatible
        {
            get { return _g7Compatible; }
            set
            {
                _g7Compatible = value;
                Redraw();
            }
        }

        /// <summary>
        /// Marks the item "G7 dynamic" (passes the dynamic G7 rules).
        /// </summary>
        public bool DynamicG7Compatible
        {
            get { return _dynamicG7Compatible; }
            set
            {
                _dynamicG7Compatible = value;
                Redraw();
            }
        }

        /// <summary>
        /// The swatch colour, or Color.Empty for an item without a swatch.
        /// </summary>
        internal Color SwatchColor
        {
            get { return _swatchColor; }
        }

        /// <summary>
        /// The list box showing the item, if any.
        /// </summary>
        internal ScalableListBox Owner { get; set; }

        #endregion

        private void Redraw()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
