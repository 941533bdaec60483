using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using XRite.Utility;

namespace ColorBar
{
    /// <summary>
    /// The colour bar library in an XML file: a ColorBars element holding one ColorBar element
    /// per bar, with one Patch element per patch signature. Every call reads the file; every
    /// change writes the whole file. A missing file is an empty library.
    /// </summary>
    public class XMLColorBarDataSource : ColorBarDataSource
    {
        private const string PATCH = "Patch";
        private readonly NamedElementFile _file;

        /// <summary>
        /// The colour bar library in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLColorBarDataSource(string strFilePath)
        {
            _file = new NamedElementFile(strFilePath, "ColorBars", "ColorBar", "colour bar");
        }

        #region ColorBarDataSource

        public override ArrayList ListColorBarNames()
        {
            return _file.ListNames();
        }

        public override ColorBarDefinition LoadColorBarDefinition(string name)
        {
            XElement bar = _file.Get(_file.Load(), name);
            return new ColorBarDefinition(name, bar.Elements(PATCH).Select(patch => new TPatchSignature(
                (EPatchType)Enum.Parse(typeof(EPatchType), (string)patch.Attribute("Type")), (int)patch.Attribute("InkWell"),
                (int)patch.Attribute("C"), (int)patch.Attribute("M"), (int)patch.Attribute("Y"), (int)patch.Attribute("K"))));
        }

        /// <summary>
        /// The library keeps one definition per bar, so this is the same as LoadColorBarDefinition(name).
        /// </summary>
        public override ColorBarDefinition LoadColorBarDefinition(string name, EColorBarTier tier, bool bIsFront)
        {
            return LoadColorBarDefinition(name);
        }

        public override int StoreColorBarDefinition(ColorBarDefinition cbd)
        {
            XElement element = new XElement("ColorBar", new XAttribute("Name", cbd.Name));
            foreach (TPatchSignature patch in cbd.GetTPatchSignaturesSet())
            {
                element.Add(new XElement(PATCH,
                    new XAttribute("Type", patch.PatchType.ToString()),
                    new XAttribute("InkWell", patch.IInkWell1),
                    new XAttribute("C", patch.Cyan),
                    new XAttribute("M", patch.Magenta),
                    new XAttribute("Y", patch.Yellow),
                    new XAttribute("K", patch.Black)));
            }
            _file.Store(element);
            return 0;
        }

        public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
        {
            _file.Rename(strCurrentColorBarName, strNewColorBarName);
            return 0;
        }

        public override void RemoveColorBarDefinition(string name)
        {
            _file.Remove(name);
        }

        /// <summary>
        /// Always true: nothing in the colour bar library depends on a bar.
        /// </summary>
        public override bool CanRemoveColorBarDefinition(string strName)
        {
            return true;
        }

        #endregion
    }
}
