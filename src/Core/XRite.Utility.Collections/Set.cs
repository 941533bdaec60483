using System.Collections;

namespace XRite.Utility.Collections
{
    /// <summary>
    /// A collection holding each element once, enumerated in the order it was added.
    /// </summary>
    public class Set : IEnumerable
    {
        private readonly ArrayList _items = new ArrayList();

        /// <summary>
        /// Adds the element unless an equal one is already there; returns whether it was added.
        /// </summary>
        public bool Add(object item)
        {
            if (_items.Contains(item))
            {
                return false;
            }
            _items.Add(item);
            return true;
        }

        /// <summary>
        /// Number of elements.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
