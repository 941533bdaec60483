namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// Names a colour: its name and the name of its colour library.
    /// </summary>
    public class ColorKey
    {
        public ColorKey(string name, string library)
        {
            Name = name;
            Library = library;
        }

        public string Name { get; }

        public string Library { get; }

        /// <summary>
        /// The name followed by the library in parentheses, e.g. "Cyan (XRGA Process)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, Library);
        }
    }
}
