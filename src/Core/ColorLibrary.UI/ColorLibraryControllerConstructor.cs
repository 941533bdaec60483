using ATSIICore.UI.ColorChooser;
using ColorBar;

namespace ColorLibrary.UI
{
    /// <summary>
    /// Creates the controller that fills a colour chooser with the colour libraries.
    /// </summary>
    public class ColorLibraryControllerConstructor
    {
        /// <summary>
        /// A controller that lists the model's libraries in the view and the colours of the patch
        /// type of the library the user picks.
        /// </summary>
        public ColorLibraryController GetColorLibraryController(IColorLibraryChooserView view, ColorLibraryModel model, EPatchType patchType)
        {
            return new ColorLibraryController(view, model, patchType);
        }
    }
}
