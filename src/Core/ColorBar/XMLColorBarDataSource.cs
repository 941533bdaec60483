using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ColorBar
{
    /// <summary>
    /// The colour bar library in an XML file: a ColorBars element holding one ColorBar element
    /// per bar, with one Patch element per patch signature. Every call reads the file; every
    /// change writes the whole file. A missing file is an empty library.
    /// </summary>
    public class XMLColorBarDataSource : ColorBarDataSource
    {
        #region Fields
        private const string ROOT = "ColorBars";
        private const string COLOR_BAR = "ColorBar";
        private const string PATCH = "Patch";
        private const string NAME = "Name";
        private readonly string _strFilePath;
        #endregion

        /// <summary>
        /// The colour bar library in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLColorBarDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        #region ColorBarDataSource

        public override ArrayList ListColorBarNames()
        {
            return new ArrayList(LoadDocument().Root.Elements(COLOR_BAR).Select(bar => (string)bar.Attribute(NAME)).ToList());
        }

        public override ColorBarDefinition LoadColorBarDefinition(string name)
        {
            XElement bar = FindColorBar(LoadDocument(), name);
            if (bar == null)
            {
                throw new ApplicationException("Colour bar not found: " + name);
            }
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
            XDocument document = LoadDocument();
            XElement element = new XElement(COLOR_BAR, new XAttribute(NAME, cbd.Name));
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

            XElement existing = FindColorBar(document, cbd.Name);
            if (existing != null)
            {
                existing.ReplaceWith(element);
            }
            else
            {
                document.Root.Add(element);
            }
            document.Save(_strFilePath);
            return 0;
        }

        public override int RenameColorBarDefinition(string strCurrentColorBarName, string strNewColorBarName)
        {
            XDocument document = LoadDocument();
            XElement bar = FindColorBar(document, strCurrentColorBarName);
            if (bar == null)
            {
                throw new ApplicationException("Colour bar not found: " + strCurrentColorBarName);
            }
            if (strNewColorBarName != strCurrentColorBarName && FindColorBar(document, strNewColorBarName) != null)
            {
                throw new ApplicationException("A colour bar named " + strNewColorBarName + " already exists");
            }
            bar.SetAttributeValue(NAME, strNewColorBarName);
            document.Save(_strFilePath);
            return 0;
        }

        public override void RemoveColorBarDefinition(string name)
        {
            XDocument document = LoadDocument();
            XElement bar = FindColorBar(document, name);
            if (bar != null)
            {
                bar.Remove();
                document.Save(_strFilePath);
            }
        }

        /// <summary>
        /// Always true: nothing in the colour bar library depends on a bar.
        /// </summary>
        public override bool CanRemoveColorBarDefinition(string strName)
        {
            return true;
        }

        #endregion

        #region Private helpers

        private XDocument LoadDocument()
        {
            return File.Exists(_strFilePath) ? XDocument.Load(_strFilePath) : new XDocument(new XElement(ROOT));
        }

        private static XElement FindColorBar(XDocument document, string name)
        {
            return document.Root.Elements(COLOR_BAR).FirstOrDefault(bar => (string)bar.Attribute(NAME) == name);
        }

        #endregion
    }
}
