using XRite.Utility;

namespace ATSIICore.WideTolerance
{
    /// <summary>
    /// Shows and edits one wide tolerance factor.
    /// </summary>
    public interface IWideToleranceView
    {
        /// <summary>
        /// Raised when the user changed the value; the new value is read through GetValue.
        /// </summary>
        event GenericEventHandler ValueUpdated;

        /// <summary>
        /// Whether the view shows.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// The smallest value the user may enter.
        /// </summary>
        void SetMinValue(double d);

        /// <summary>
        /// The largest value the user may enter.
        /// </summary>
        void SetMaxValue(double d);

        /// <summary>
        /// Shows the value.
        /// </summary>
        void SetValue(double d);

        /// <summary>
        /// Names the side of the sheet the factor is for.
        /// </summary>
        void SetWideToleranceLabelBasedOnBackAndFront(string strFrontOrBack);

        /// <summary>
        /// The value the user entered.
        /// </summary>
        double GetValue();
    }
}
