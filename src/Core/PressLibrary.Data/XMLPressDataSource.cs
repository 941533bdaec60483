using System;
using System.Collections;
using System.Xml.Linq;
using PressInterface;
using XRite.Utility;

namespace PressLibrary.Data
{
    /// <summary>
    /// The press library in an XML file: a Presses element holding one Press element per press.
    /// Every call reads the file; every change writes the whole file. A missing file is an empty
    /// library.
    /// </summary>
    public class XMLPressDataSource : PressDataSource
    {
        private const string NAME = "Name";
        private readonly NamedElementFile _file;

        /// <summary>
        /// The press library in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLPressDataSource(string strFilePath)
        {
            _file = new NamedElementFile(strFilePath, "Presses", "Press", "press");
        }

        #region PressDataSource

        public override Press LoadPress(string name)
        {
            XElement press = _file.Get(_file.Load(), name);
            return PressFactory.Create(name, (string)press.Attribute("Description"),
                (EPressType)Enum.Parse(typeof(EPressType), (string)press.Attribute("Type")),
                (int)press.Attribute("ZoneCount"), (double)press.Attribute("ZoneWidth"), (double)press.Attribute("FirstZoneOffset"),
                (int)press.Attribute("InkUnits"), (bool)press.Attribute("PrintsFront"), (bool)press.Attribute("PrintsBack"),
                (int)press.Attribute("TumblerLocation"));
        }

        public override ArrayList ListPressNames()
        {
            return _file.ListNames();
        }

        public override int StorePress(Press press)
        {
            PressPerfected perfected = press as PressPerfected;
            _file.Store(new XElement("Press",
                new XAttribute(NAME, press.Name),
                new XAttribute("Description", press.Description ?? ""),
                new XAttribute("Type", press.GetPressType().ToString()),
                new XAttribute("ZoneCount", press.ZoneCount),
                new XAttribute("ZoneWidth", press.ZoneWidth),
                new XAttribute("FirstZoneOffset", press.FirstZoneOffset),
                new XAttribute("InkUnits", press.GetInkUnits()),
                new XAttribute("PrintsFront", press.PrintsFront),
                new XAttribute("PrintsBack", press.PrintsBack),
                new XAttribute("TumblerLocation", perfected != null ? perfected.TumblerLocation : -1)));
            return 0;
        }

        public override int RenamePress(string strCurrentName, string strNewName)
        {
            _file.Rename(strCurrentName, strNewName);
            return 0;
        }

        public override void RemovePress(string name)
        {
            _file.Remove(name);
        }

        /// <summary>
        /// Always true: nothing in the press library depends on a press.
        /// </summary>
        public override bool CanRemovePress(string name)
        {
            return true;
        }

        #endregion
    }
}
