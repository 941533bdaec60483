namespace PressInterface
{
    /// <summary>
    /// A super-perfected press: a perfecting press whose units before the tumbler print the back
    /// of the sheet and the units after it the front.
    /// </summary>
    public class PressSuperPerfected : PressPerfected
    {
        internal PressSuperPerfected(string name, string description, EPressType pressType, int zoneCount, double dZoneWidth, double dFirstZoneOffset, int iInkUnits, bool bPrintsFront, bool bPrintsBack, int tumblerLocation)
            : base(name, description, pressType, zoneCount, dZoneWidth, dFirstZoneOffset, iInkUnits, bPrintsFront, bPrintsBack, tumblerLocation)
        {
        }
    }
}
