using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ATSIICore.Notes
{
    /// <summary>
    /// The notes library in an XML file: a Notes element holding a JobNotes and a SheetNotes
    /// element, each with one Note element per note (its text). Every call reads the file;
    /// every change writes the whole file. A missing file is an empty library.
    /// </summary>
    public class XMLNotesDataSource : NotesDataSource
    {
        #region Fields
        private const string ROOT = "Notes";
        private const string JOB_NOTES = "JobNotes";
        private const string SHEET_NOTES = "SheetNotes";
        private const string NOTE = "Note";
        private readonly string _strFilePath;
        #endregion

        /// <summary>
        /// The notes library in the file at that path; the file is read only when it is used.
        /// </summary>
        public XMLNotesDataSource(string strFilePath)
        {
            _strFilePath = strFilePath;
        }

        #region NotesDataSource

        public override ArrayList GetJobNotes()
        {
            return ReadNotes(false);
        }

        public override ArrayList GetSheetNotes()
        {
            return ReadNotes(true);
        }

        public override Note GetJobNoteByNoteText(string strNoteText)
        {
            return ReadNotes(false).Cast<Note>().FirstOrDefault(note => note.Text == strNoteText);
        }

        public override Note GetSheetNoteByNoteText(string strNoteText)
        {
            return ReadNotes(true).Cast<Note>().FirstOrDefault(note => note.Text == strNoteText);
        }

        public override int StoreNote(Note note)
        {
            XDocument document = LoadDocument();
            XElement list = GetList(document, note.IsSheetNote);
            if (FindNote(list, note.Text) == null)
            {
                list.Add(new XElement(NOTE, note.Text));
                document.Save(_strFilePath);
            }
            return 0;
        }

        public override void RemoveNote(Note note)
        {
            XDocument document = LoadDocument();
            XElement element = FindNote(GetList(document, note.IsSheetNote), note.Text);
            if (element != null)
            {
                element.Remove();
                document.Save(_strFilePath);
            }
        }

        #endregion

        #region Private helpers

        private XDocument LoadDocument()
        {
            return File.Exists(_strFilePath) ? XDocument.Load(_strFilePath) : new XDocument(new XElement(ROOT));
        }

        /// <summary>
        /// The element listing the job notes or the sheet notes, added when it is not there.
        /// </summary>
        private static XElement GetList(XDocument document, bool bSheetNotes)
        {
            string name = bSheetNotes ? SHEET_NOTES : JOB_NOTES;
            XElement list = document.Root.Element(name);
            if (list == null)
            {
                list = new XElement(name);
                document.Root.Add(list);
            }
            return list;
        }

        private static XElement FindNote(XElement list, string text)
        {
            return list.Elements(NOTE).FirstOrDefault(note => note.Value == text);
        }

        private ArrayList ReadNotes(bool bSheetNotes)
        {
            return new ArrayList(GetList(LoadDocument(), bSheetNotes).Elements(NOTE).Select(note => new Note(note.Value, bSheetNotes)).ToList());
        }

        #endregion
    }
}
