namespace PressInterface
{
    /// <summary>
    /// A perfecting press: the sheet is turned at the tumbler, so the units on one side of it
    /// print the front and the others the back (InkUnitHelper splits them).
    /// </summary>
    public class PressPerfected : Press
    {
        internal PressPerfected(string name, string description, EPressType pressType, int zoneCount, double dZoneWidth, double dFirstZoneOffset, int iInkUnits, bool bPrintsFront, bool bPrintsBack, int tumblerLocation)
            : base(name, description, pressType, zoneCount, dZoneWidth, dFirstZoneOffset, iInkUnits, bPrintsFront, bPrintsBack)
        {
            TumblerLocation = tumblerLocation;
        }

        /// <summary>
        /// The number of ink units before the tumbler: with 8 units and the tumbler at 4, units
        /// 1-4 print before the sheet is turned and units 5-8 after.
        /// </summary>
        public int TumblerLocation { get; }
    }
}
