namespace ColorBar
{
    /// <summary>
    /// What one patch of a colour bar is: its type, the ink well of its (first) ink, and its
    /// tints of cyan, magenta, yellow and black in percent. A gray-balance patch is a CMY
    /// overprint known by its tints, e.g. C50 M40 Y40.
    /// </summary>
    public class TPatchSignature
    {
        /// <summary>
        /// A patch of that type; an ink well of 0 means the patch has no ink (paper).
        /// </summary>
        public TPatchSignature(EPatchType patchType, int iInkWell1, int cyan, int magenta, int yellow, int black)
        {
            PatchType = patchType;
            IInkWell1 = iInkWell1;
            Cyan = cyan;
            Magenta = magenta;
            Yellow = yellow;
            Black = black;
        }

        public EPatchType PatchType { get; }

        /// <summary>The ink well (1-based) of the patch's first ink; 0 for a patch without ink.</summary>
        public int IInkWell1 { get; }

        /// <summary>The cyan tint of the patch, in percent.</summary>
        public int Cyan { get; }

        /// <summary>The magenta tint of the patch, in percent.</summary>
        public int Magenta { get; }

        /// <summary>The yellow tint of the patch, in percent.</summary>
        public int Yellow { get; }

        /// <summary>The black tint of the patch, in percent.</summary>
        public int Black { get; }
    }
}
