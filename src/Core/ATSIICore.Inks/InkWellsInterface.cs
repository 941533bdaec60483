using System.Linq;

namespace ATSIICore.Inks
{
    /// <summary>
    /// The ink wells of one sheet side, in ink unit order. An empty well holds null.
    /// </summary>
    public class InkWellsInterface
    {
        private readonly Ink[] _inks;

        public InkWellsInterface(int wellCount)
        {
            _inks = new Ink[wellCount];
        }

        /// <summary>
        /// Fills a well, or empties it with null.
        /// </summary>
        public void SetInk(int index, Ink ink)
        {
            _inks[index] = ink;
        }

        /// <summary>
        /// Every well in order, null for an empty one.
        /// </summary>
        public Ink[] GetAllInks()
        {
            return (Ink[])_inks.Clone();
        }

        /// <summary>
        /// The inks of the filled wells, in order.
        /// </summary>
        public Ink[] GetAllUsedInks()
        {
            return _inks.Where(ink => ink != null).ToArray();
        }
    }
}
