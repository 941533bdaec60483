using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace XRite.Utility
{
    /// <summary>
    /// An XML file whose root element holds one element per item, named by its Name attribute.
    /// Every call reads the file and every change writes the whole file; a missing file holds no
    /// items.
    /// </summary>
    public class NamedElementFile
    {
        private const string NAME = "Name";

        private readonly string _strPath;
        private readonly string _strRoot;
        private readonly string _strElement;
        private readonly string _strKind;

        /// <summary>
        /// The file at strPath with strRoot holding strElement items; strKind names an item in
        /// messages, e.g. "press".
        /// </summary>
        public NamedElementFile(string strPath, string strRoot, string strElement, string strKind)
        {
            _strPath = strPath;
            _strRoot = strRoot;
            _strElement = strElement;
            _strKind = strKind;
        }

        public XDocument Load()
        {
            return File.Exists(_strPath) ? XDocument.Load(_strPath) : new XDocument(new XElement(_strRoot));
        }

        public void Save(XDocument document)
        {
            document.Save(_strPath);
        }

        /// <summary>The items' elements, in file order.</summary>
        public IEnumerable<XElement> Items(XDocument document)
        {
            return document.Root.Elements(_strElement);
        }

        /// <summary>The items' names, in file order.</summary>
        public ArrayList ListNames()
        {
            return new ArrayList(Items(Load()).Select(item => (string)item.Attribute(NAME)).ToList());
        }

        /// <summary>The element of the item of that name, or null.</summary>
        public XElement Find(XDocument document, string name)
        {
            return Items(document).FirstOrDefault(item => (string)item.Attribute(NAME) == name);
        }

        /// <summary>The element of the item of that name; throws when there is none.</summary>
        public XElement Get(XDocument document, string name)
        {
            XElement item = Find(document, name);
            if (item == null)
            {
                throw new ApplicationException(string.Format("No {0} named [{1}] was found.", _strKind, name));
            }
            return item;
        }

        /// <summary>Replaces the item of the element's name, or adds the element at the end.</summary>
        public void Store(XElement element)
        {
            Store(Load(), element);
        }

        /// <summary>As Store(element), on the document the caller has already loaded.</summary>
        public void Store(XDocument document, XElement element)
        {
            XElement existing = Find(document, (string)element.Attribute(NAME));
            if (existing != null)
            {
                existing.ReplaceWith(element);
            }
            else
            {
                document.Root.Add(element);
            }
            Save(document);
        }

        /// <summary>
        /// Renames an item and returns its element; throws when there is no such item or another
        /// item has the new name.
        /// </summary>
        public XElement Rename(string strCurrentName, string strNewName)
        {
            XDocument document = Load();
            XElement item = Get(document, strCurrentName);
            if (strNewName != strCurrentName && Find(document, strNewName) != null)
            {
                throw new ApplicationException(string.Format("A {0} named [{1}] already exists.", _strKind, strNewName));
            }
            item.SetAttributeValue(NAME, strNewName);
            Save(document);
            return item;
        }

        /// <summary>Removes the item of that name when there is one.</summary>
        public void Remove(string name)
        {
            XDocument document = Load();
            XElement item = Find(document, name);
            if (item != null)
            {
                item.Remove();
                Save(document);
            }
        }
    }
}
