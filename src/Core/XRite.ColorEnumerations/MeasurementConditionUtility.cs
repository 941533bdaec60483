namespace XRite.ColorEnumerations
{
    /// <summary>
    /// Texts of the measurement conditions, for messages.
    /// </summary>
    public static class MeasurementConditionUtility
    {
        /// <summary>
        /// The user-readable description of a measurement condition.
        /// </summary>
        public static string GetDescription(DeviceMeasurementCondition condition)
        {
            switch (condition)
            {
                case DeviceMeasurementCondition.eA:
                    return "M0 (Illuminant A)";
                case DeviceMeasurementCondition.M3:
                    return "M3 (Polarized)";
                case DeviceMeasurementCondition.Unspecified:
                    return "Unspecified";
                case DeviceMeasurementCondition.eOther:
                    return "Other";
                default:
                    return "Unknown";
            }
        }
    }
}
