using System.Collections.Generic;
using XRite.Utility.Collections;

namespace ColorBar
{
    /// <summary>
    /// A colour bar of the colour bar library: its name and the signatures of its patches.
    /// </summary>
    public class ColorBarDefinition
    {
        private readonly List<TPatchSignature> _patches;

        public ColorBarDefinition(string name, IEnumerable<TPatchSignature> patches)
        {
            Name = name;
            _patches = new List<TPatchSignature>(patches);
        }

        /// <summary>The colour bar's name, unique in the library.</summary>
        public string Name { get; }

        /// <summary>
        /// The signatures (TPatchSignature) of the bar's patches, in the bar's order.
        /// </summary>
        public Set GetTPatchSignaturesSet()
        {
            Set signatures = new Set();
            foreach (TPatchSignature patch in _patches)
            {
                signatures.Add(patch);
            }
            return signatures;
        }
    }
}
