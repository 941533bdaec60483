using ATSIICore.ColorLibrary;
using ATSIICore.Targets;

namespace ATSIICore.Inks
{
    /// <summary>
    /// Turns a template's ink names and libraries into ink wells and back.
    /// </summary>
    public class InkWellsInterfaceCreator
    {
        private readonly ITargetColorLoader _loader;

        public InkWellsInterfaceCreator(ITargetColorLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// One well per entry; each named colour is loaded through the loader, an entry without a
        /// name or library gives an empty well.
        /// </summary>
        public InkWellsInterface CreateInkWellsInterface(ColorNameLibraryCollection colorKeys)
        {
            InkWellsInterface inkWells = new InkWellsInterface(colorKeys.Count);
            for (int i = 0; i < colorKeys.Count; i++)
            {
                string name = colorKeys.GetName(i);
                string libraryName = colorKeys.GetLibraryName(i);
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(libraryName))
                {
                    inkWells.SetInk(i, new Ink(_loader.LoadTargetColor(name, libraryName)));
                }
            }
            return inkWells;
        }

        /// <summary>
        /// The wells' colour names and libraries in well order; an empty well gives null, null.
        /// </summary>
        public ColorNameLibraryCollection CreateColorKeyCollection(InkWellsInterface inkWells)
        {
            ColorNameLibraryCollection colorKeys = new ColorNameLibraryCollection();
            foreach (Ink ink in inkWells.GetAllInks())
            {
                colorKeys.Add(ink?.ColorName, ink?.ColorGroupName);
            }
            return colorKeys;
        }
    }
}
