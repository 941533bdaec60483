using System;

namespace ATSIICore.Notes
{
    /// <summary>
    /// A note from the notes library: a job note (a template keeps the texts of its job notes as
    /// tags) or a sheet note. Notes sort by their text.
    /// </summary>
    public class Note : IComparable
    {
        public Note(string text, bool bIsSheetNote)
        {
            Text = text;
            IsSheetNote = bIsSheetNote;
        }

        /// <summary>The note's text, unique among the notes of its kind.</summary>
        public string Text { get; }

        /// <summary>True for a sheet note, false for a job note.</summary>
        public bool IsSheetNote { get; }

        /// <summary>
        /// Compares the texts in the current culture; any note sorts after null.
        /// </summary>
        public int CompareTo(object obj)
        {
            Note other = obj as Note;
            return other == null ? 1 : string.Compare(Text, other.Text, StringComparison.CurrentCulture);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
