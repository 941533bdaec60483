using PressInterface;

namespace JobTypeLibrary
{
    /// <summary>
    /// Splits a press's ink units into front and back. On a perfected press the front comes before
    /// the tumbler. On a super-perfected press the split is reversed, and on a web press it is half
    /// each. For example, a perfected press with 8 units and the tumbler at 5 gives 5 front units
    /// and 3 back units.
    /// </summary>
    public class InkUnitHelper
    {
        /// <summary>
        /// Given a press, get the number of front ink units
        /// </summary>
        public static int GetNumberOfFrontInkUnits(Press press)
        {
            EPressType pressType = press.GetPressType();
            if(pressType == EPressType.EPressPerfected) {
                return ((PressPerfected)press).TumblerLocation;
            }
            if(pressType == EPressType.ESuperPerfected) {
                // This cast assumes a super-perfected press is also a PressPerfected instance.
                return press.GetInkUnits() - ((PressPerfected)press).TumblerLocation;
            }
            if(pressType == EPressType.EWebPress) {
                // Integer division, so an odd unit count loses one unit: 7 units gives 3 front and
                // 3 back.
                return press.GetInkUnits() /2;
            }

            //must be a normal press
            return press.GetInkUnits();
        }

        /// <summary>
        /// Given a press, get the number of back ink units
        /// </summary>
        public static int GetNumberOfBackInkUnits(Press press)
        {
            EPressType pressType = press.GetPressType();
            if(pressType == EPressType.EPressPerfected) {
                return press.GetInkUnits() - ((PressPerfected)press).TumblerLocation;
            }
            if(pressType == EPressType.ESuperPerfected) {
                return ((PressPerfected)press).TumblerLocation;
            }
            if(pressType == EPressType.EWebPress) {
                return press.GetInkUnits() /2;
            }

            //we have a normal press - it can't print the back
            return 0;
        }
    }
}
