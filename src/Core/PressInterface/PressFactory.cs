namespace PressInterface
{
    /// <summary>
    /// Creates presses, choosing the class from the press type and the tumbler location.
    /// </summary>
    public static class PressFactory
    {
        /// <summary>
        /// A PressPerfected for EPressPerfected and a PressSuperPerfected for ESuperPerfected when
        /// the press has a tumbler; a plain Press otherwise. A tumbler location of -1 means none.
        /// </summary>
        /// <param name="zoneCount">The number of ink zones.</param>
        /// <param name="dZoneWidth">The width of one ink zone, in mm.</param>
        /// <param name="dFirstZoneOffset">The distance from the sheet's edge to the first zone, in mm.</param>
        /// <param name="iInkUnits">The number of ink units.</param>
        /// <param name="bPrintsFront">Whether the press prints the front of the sheet.</param>
        /// <param name="bPrintsBack">Whether the press prints the back of the sheet.</param>
        /// <param name="tumblerLocation">The number of units before the tumbler, or -1.</param>
        public static Press Create(string name, string description, EPressType pressType, int zoneCount, double dZoneWidth, double dFirstZoneOffset, int iInkUnits, bool bPrintsFront, bool bPrintsBack, int tumblerLocation)
        {
            if (tumblerLocation >= 0)
            {
                if (pressType == EPressType.EPressPerfected)
                {
                    return new PressPerfected(name, description, pressType, zoneCount, dZoneWidth, dFirstZoneOffset, iInkUnits, bPrintsFront, bPrintsBack, tumblerLocation);
                }
                if (pressType == EPressType.ESuperPerfected)
                {
                    return new PressSuperPerfected(name, description, pressType, zoneCount, dZoneWidth, dFirstZoneOffset, iInkUnits, bPrintsFront, bPrintsBack, tumblerLocation);
                }
            }
            return new Press(name, description, pressType, zoneCount, dZoneWidth, dFirstZoneOffset, iInkUnits, bPrintsFront, bPrintsBack);
        }
    }
}
