using System.Drawing;
using ATSIICore.Standards;
using ATSIICore.Targets;

namespace ATSIICore.Inks
{
    /// <summary>
    /// An ink in an ink well: a target colour of a colour library.
    /// </summary>
    public class Ink : ITargetColorContainer
    {
        public Ink(TargetColor targetColor)
        {
            TargetColor = targetColor;
        }

        public TargetColor TargetColor { get; }

        public string ColorName
        {
            get { return TargetColor.ColorName; }
        }

        /// <summary>The name of the ink's colour library.</summary>
        public string ColorGroupName
        {
            get { return TargetColor.ColorGroupName; }
        }

        /// <summary>CMYK for a process ink, None for a spot ink.</summary>
        public EStandardType StandardType
        {
            get { return TargetColor.StandardType; }
        }

        public bool IsRealPantoneLive()
        {
            return TargetColor.IsRealPantoneLive();
        }

        public Color GetColor()
        {
            return TargetColor.GetColor();
        }
    }
}
