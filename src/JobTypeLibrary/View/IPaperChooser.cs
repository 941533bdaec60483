/*
 * Contract for a paper picker view that raises an event with the chosen target colour and accepts
 * a swatch colour, names, logo visibility and a clearing of the selection.
 */
using ATSIICore.Targets;
using System;
using System.Drawing;
using System.Windows.Forms;



namespace JobTypeLibrary.View
{
    public interface IPaperChooser
    {
        event Action<TargetColor> TargetColorSelected;

        void SetPaperSwatchColor(Color color);

        string PaperLibraryColorName { set; }

        string PaperColorName { set; }

        bool XRGALogoVisible { set; }

        void ClearPaperSelection();

        ATSIICore.UI.ColorChooser.IColorLibraryChooserView ColorChooser { get; }
    }
}
