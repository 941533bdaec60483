using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PressInterface;

namespace PressLibrary.Data
{
    /// <summary>
    /// The press library in an XML file: a Presses element holding one Press element per press.
    /// Every call reads the file; every change writes the whole file. A missing file is an empty
    /// library.
    /// </summary>
    public class XMLPressDataSource : PressDataSource
    {
        #region Fields
        private const string ROOT = "Presses";
        private const string PRESS = "Press";
        private const string NAME = "Name";
        private readonly string _strFilePath;
        #endregion

        /// <summary>
        /// The press library in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLPressDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        #region PressDataSource

        public override Press LoadPress(string name)
        {
            XElement press = FindPress(LoadDocument(), name);
            if (press == null)
            {
                throw new ApplicationException("Press not found: " + name);
            }
            return PressFactory.Create(name, (string)press.Attribute("Description"),
                (EPressType)Enum.Parse(typeof(EPressType), (string)press.Attribute("Type")),
                (int)press.Attribute("ZoneCount"), (double)press.Attribute("ZoneWidth"), (double)press.Attribute("FirstZoneOffset"),
                (int)press.Attribute("InkUnits"), (bool)press.Attribute("PrintsFront"), (bool)press.Attribute("PrintsBack"),
                (int)press.Attribute("TumblerLocation"));
        }

        public override ArrayList ListPressNames()
        {
            return new ArrayList(LoadDocument().Root.Elements(PRESS).Select(press => (string)press.Attribute(NAME)).ToList());
        }

        public override int StorePress(Press press)
        {
            XDocument document = LoadDocument();
            PressPerfected perfected = press as PressPerfected;
            XElement element = new XElement(PRESS,
                new XAttribute(NAME, press.Name),
                new XAttribute("Description", press.Description ?? ""),
                new XAttribute("Type", press.GetPressType().ToString()),
                new XAttribute("ZoneCount", press.ZoneCount),
                new XAttribute("ZoneWidth", press.ZoneWidth),
                new XAttribute("FirstZoneOffset", press.FirstZoneOffset),
                new XAttribute("InkUnits", press.GetInkUnits()),
                new XAttribute("PrintsFront", press.PrintsFront),
                new XAttribute("PrintsBack", press.PrintsBack),
                new XAttribute("TumblerLocation", perfected != null ? perfected.TumblerLocation : -1));

            XElement existing = FindPress(document, press.Name);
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

        public override int RenamePress(string strCurrentName, string strNewName)
        {
            XDocument document = LoadDocument();
            XElement press = FindPress(document, strCurrentName);
            if (press == null)
            {
                throw new ApplicationException("Press not found: " + strCurrentName);
            }
            if (strNewName != strCurrentName && FindPress(document, strNewName) != null)
            {
                throw new ApplicationException("A press named " + strNewName + " already exists");
            }
            press.SetAttributeValue(NAME, strNewName);
            document.Save(_strFilePath);
            return 0;
        }

        public override void RemovePress(string name)
        {
            XDocument document = LoadDocument();
            XElement press = FindPress(document, name);
            if (press != null)
            {
                press.Remove();
                document.Save(_strFilePath);
            }
        }

        /// <summary>
        /// Always true: nothing in the press library depends on a press.
        /// </summary>
        public override bool CanRemovePress(string name)
        {
            return true;
        }

        #endregion

        #region Private helpers

        private XDocument LoadDocument()
        {
            return File.Exists(_strFilePath) ? XDocument.Load(_strFilePath) : new XDocument(new XElement(ROOT));
        }

        private static XElement FindPress(XDocument document, string name)
        {
            return document.Root.Elements(PRESS).FirstOrDefault(press => (string)press.Attribute(NAME) == name);
        }

        #endregion
    }
}
