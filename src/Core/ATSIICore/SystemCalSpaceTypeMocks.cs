using XRite.ColorEnumerations;

namespace ATSIICore
{
    /// <summary>
    /// Test fixture: a current calibration space that the test sets. It starts as the space of a
    /// new, empty template, so opening such a template raises no mismatch warning.
    /// </summary>
    public class CurrentSystemCalSpaceTypeMock : ICurrentSystemCalSpaceType
    {
        public ECalSpaceType CurrentCalSpaceValue = ECalSpaceType.ECalSpaceTypeUnknown;

        public ECalSpaceType CurrentCalSpace
        {
            get { return CurrentCalSpaceValue; }
        }
    }

    /// <summary>
    /// Test fixture: a default calibration space that the test sets, XRGA to start with.
    /// </summary>
    public class DefaultSystemCalSpaceTypeMock : IDefaultSystemCalSpaceType
    {
        public ECalSpaceType DefaultCalSpaceValue = ECalSpaceType.XRGA;

        public ECalSpaceType DefaultCalSpace
        {
            get { return DefaultCalSpaceValue; }
        }
    }
}
