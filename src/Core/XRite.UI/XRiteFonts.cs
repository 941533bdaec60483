using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XRite.UI
{
    /// <summary>
    /// Maps the toolkit's font size, style and type to an installed font. Avenir Next is used when
    /// it is installed, otherwise the system's sans-serif face; Regular is the default font's face.
    /// Fonts are made once and shared by every control.
    /// </summary>
    public static class XRiteFonts
    {
        private static readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();
        private static FontFamily _avenirNext;

        /// <summary>
        /// The font for the given size, style and type.
        /// </summary>
        public static Font Get(EFontSize size, EFontStyle style, EFontType type)
        {
            string key = size + "/" + style + "/" + type;
            lock (_fonts)
            {
                Font font;
                if (!_fonts.TryGetValue(key, out font))
                {
                    font = new Font(
                        GetFamily(type),
                        GetPixelSize(size),
                        style == EFontStyle.Bold ? FontStyle.Bold : FontStyle.Regular,
                        GraphicsUnit.Pixel);
                    _fonts.Add(key, font);
                }
                return font;
            }
        }

        private static FontFamily GetFamily(EFontType type)
        {
            if (type == EFontType.Regular)
            {
                return Control.DefaultFont.FontFamily;
            }
            if (_avenirNext == null)
            {
                try
                {
                    _avenirNext = new FontFamily("Avenir Next");
                }
                catch (System.ArgumentException)
                {
                    // Not installed.
                    _avenirNext = FontFamily.GenericSansSerif;
                }
            }
            return _avenirNext;
        }

        private static float GetPixelSize(EFontSize size)
        {
            switch (size)
            {
                case EFontSize.Medium:
                    return 13f;
                case EFontSize.Large:
                    return 15f;
                case EFontSize.e17pt:
                    return 17f;
                case EFontSize.ExtraLarge:
                    return 18f;
                default:
                    return 20f;
            }
        }
    }
}
