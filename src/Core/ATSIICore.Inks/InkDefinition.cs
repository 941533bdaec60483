using System.Collections.Generic;
using ATSIICore.Targets;

namespace ATSIICore.Inks
{
    /// <summary>
    /// A named ink with its measurements, stored apart from the colour libraries.
    /// </summary>
    public class InkDefinition
    {
        public InkDefinition(string name, List<ColorData> colorData)
        {
            Name = name;
            ColorDataList = colorData;
        }

        public string Name { get; }

        public List<ColorData> ColorDataList { get; }
    }
}
