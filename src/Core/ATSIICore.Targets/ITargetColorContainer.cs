using System.Drawing;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Something that shows as a target colour: its name and its colour on screen.
    /// </summary>
    public interface ITargetColorContainer
    {
        string ColorName { get; }

        /// <summary>
        /// The colour as shown on screen (sRGB).
        /// </summary>
        Color GetColor();
    }
}
