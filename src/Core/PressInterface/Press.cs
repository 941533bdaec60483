namespace PressInterface
{
    /// <summary>
    /// A printing press of the press library: its ink units, ink zones and the sides it prints.
    /// Created through PressFactory, which picks PressPerfected or PressSuperPerfected for a
    /// perfecting press with a tumbler.
    /// </summary>
    public class Press
    {
        #region Fields
        private readonly EPressType _pressType;
        private readonly int _iInkUnits;
        #endregion

        #region Constructors

        internal Press(string name, string description, EPressType pressType, int zoneCount, double dZoneWidth, double dFirstZoneOffset, int iInkUnits, bool bPrintsFront, bool bPrintsBack)
        {
            Name = name;
            Description = description;
            _pressType = pressType;
            ZoneCount = zoneCount;
            ZoneWidth = dZoneWidth;
            FirstZoneOffset = dFirstZoneOffset;
            _iInkUnits = iInkUnits;
            PrintsFront = bPrintsFront;
            PrintsBack = bPrintsBack;
        }

        #endregion

        #region Properties

        /// <summary>The press's name, unique in the press library.</summary>
        public string Name { get; }

        public string Description { get; }

        /// <summary>The number of ink zones across the press.</summary>
        public int ZoneCount { get; }

        /// <summary>The width of one ink zone, in mm.</summary>
        public double ZoneWidth { get; }

        /// <summary>The distance from the sheet's edge to the start of the first ink zone, in mm.</summary>
        public double FirstZoneOffset { get; }

        /// <summary>Whether the press prints the front of the sheet.</summary>
        public bool PrintsFront { get; }

        /// <summary>Whether the press prints the back of the sheet.</summary>
        public bool PrintsBack { get; }

        #endregion

        public EPressType GetPressType()
        {
            return _pressType;
        }

        /// <summary>
        /// The number of ink units (printing units) of the press, front and back together.
        /// </summary>
        public int GetInkUnits()
        {
            return _iInkUnits;
        }
    }
}
