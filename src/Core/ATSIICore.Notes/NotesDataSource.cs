using System.Collections;

namespace ATSIICore.Notes
{
    /// <summary>
    /// The notes library: the job notes and the sheet notes a user can attach.
    /// </summary>
    public abstract class NotesDataSource
    {
        /// <summary>
        /// All job notes (Note), in the library's order.
        /// </summary>
        public abstract ArrayList GetJobNotes();

        /// <summary>
        /// All sheet notes (Note), in the library's order.
        /// </summary>
        public abstract ArrayList GetSheetNotes();

        /// <summary>
        /// The job note with that text, or null when there is none.
        /// </summary>
        public abstract Note GetJobNoteByNoteText(string strNoteText);

        /// <summary>
        /// The sheet note with that text, or null when there is none.
        /// </summary>
        public abstract Note GetSheetNoteByNoteText(string strNoteText);

        /// <summary>
        /// Adds the note to the notes of its kind unless one with the same text is there. Returns 0.
        /// </summary>
        public abstract int StoreNote(Note note);

        /// <summary>
        /// Removes the note of that kind and text, if there is one.
        /// </summary>
        public abstract void RemoveNote(Note note);
    }
}
