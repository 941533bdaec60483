namespace XRite.ColorEnumerations.ColorStructs
{
    /// <summary>
    /// A CIE L*a*b* colour coordinate.
    /// </summary>
    public struct CIELABCOORD
    {
        public CIELABCOORD(double l, double a, double b)
        {
            L = l;
            A = a;
            B = b;
        }

        /// <summary>Lightness L*.</summary>
        public double L { get; }

        /// <summary>Red-green axis a*.</summary>
        public double A { get; }

        /// <summary>Yellow-blue axis b*.</summary>
        public double B { get; }
    }
}
