using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ATSIICore.Standards;
using ColorBar;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;

namespace ATSIICore.Targets
{
    /// <summary>
    /// A colour of a colour library, an ink solid or a paper, with its measurements. The first
    /// colour data is the one the colour is judged and shown by.
    /// </summary>
    public class TargetColor : ITargetColorContainer
    {
        #region Colour conversion constants

        // CIE constants of the Lab to XYZ conversion.
        private const double EPSILON = 216.0 / 24389.0;
        private const double KAPPA = 24389.0 / 27.0;

        // D50 reference white.
        private const double WHITE_X = 0.96422;
        private const double WHITE_Z = 0.82521;

        // Bradford chromatic adaptation D50 -> D65, followed by XYZ (D65) -> linear sRGB.
        private static readonly double[,] s_bradfordD50ToD65 =
        {
            { 0.9555766, -0.0230393, 0.0631636 },
            { -0.0282895, 1.0099416, 0.0210077 },
            { 0.0122982, -0.0204830, 1.3299098 }
        };

        private static readonly double[,] s_xyzD65ToLinearSRGB =
        {
            { 3.2404542, -1.5371385, -0.4985314 },
            { -0.9692660, 1.8760108, 0.0415560 },
            { 0.0556434, -0.2040259, 1.0572252 }
        };

        #endregion

        /// <summary>
        /// A colour of the given group. pantoneLiveGuid is the colour's id in its PantoneLIVE
        /// palette, or null.
        /// </summary>
        public TargetColor(string name, TemplateColorGroup group, int colorId, Guid? pantoneLiveGuid, EPatchType patchType, EStandardType standardType, List<ColorData> colorData)
        {
            ColorName = name;
            ColorGroup = group;
            ColorId = colorId;
            PantoneLiveGuid = pantoneLiveGuid;
            PatchType = patchType;
            StandardType = standardType;
            ColorDataList = colorData;
        }

        /// <summary>
        /// An ink solid that belongs to no printing standard.
        /// </summary>
        public static TargetColor CreateSolid(string name, TemplateColorGroup group, int colorId, Guid? pantoneLiveGuid, List<ColorData> colorData)
        {
            return new TargetColor(name, group, colorId, pantoneLiveGuid, EPatchType.TPatch_Solid, EStandardType.None, colorData);
        }

        #region Properties

        public string ColorName { get; }

        /// <summary>The colour library the colour belongs to.</summary>
        public TemplateColorGroup ColorGroup { get; }

        public string ColorGroupName
        {
            get { return ColorGroup.Name; }
        }

        /// <summary>The colour's id in its store.</summary>
        public int ColorId { get; }

        /// <summary>The colour's id in its PantoneLIVE palette, or null.</summary>
        public Guid? PantoneLiveGuid { get; }

        /// <summary>Ink solid or paper.</summary>
        public EPatchType PatchType { get; }

        public EStandardType StandardType { get; }

        public List<ColorData> ColorDataList { get; }

        /// <summary>The measurement condition of the first colour data.</summary>
        public DeviceMeasurementCondition DensitometricMeasurementCondition
        {
            get { return ColorDataList.First().MeasurementCondition; }
        }

        #endregion

        /// <summary>
        /// The calibration space of the first colour data.
        /// </summary>
        public ECalSpaceType GetCalibrationSpaceType()
        {
            return ColorDataList.First().CalSpaceType;
        }

        /// <summary>
        /// True for a colour of a group that mirrors a PantoneLIVE palette.
        /// </summary>
        public bool IsRealPantoneLive()
        {
            return ColorGroup != null && ColorGroup.IsPantoneLive;
        }

        /// <summary>
        /// The first colour data's Lab (D50) as sRGB: Bradford adaptation to D65, sRGB companding,
        /// each channel clamped to 0..255.
        /// </summary>
        public Color GetColor()
        {
            CIELABCOORD lab = ColorDataList.First().Lab;
            double fy = (lab.L + 16.0) / 116.0;
            double fx = fy + lab.A / 500.0;
            double fz = fy - lab.B / 200.0;
            double[] xyz =
            {
                WHITE_X * InverseF(fx),
                lab.L > KAPPA * EPSILON ? fy * fy * fy : lab.L / KAPPA,
                WHITE_Z * InverseF(fz)
            };
            double[] rgb = Multiply(s_xyzD65ToLinearSRGB, Multiply(s_bradfordD50ToD65, xyz));
            return Color.FromArgb(Compand(rgb[0]), Compand(rgb[1]), Compand(rgb[2]));
        }

        #region Conversion helpers

        private static double InverseF(double f)
        {
            double cube = f * f * f;
            return cube > EPSILON ? cube : (116.0 * f - 16.0) / KAPPA;
        }

        private static double[] Multiply(double[,] matrix, double[] vector)
        {
            double[] result = new double[3];
            for (int row = 0; row < 3; row++)
            {
                result[row] = matrix[row, 0] * vector[0] + matrix[row, 1] * vector[1] + matrix[row, 2] * vector[2];
            }
            return result;
        }

        private static int Compand(double linear)
        {
            double value = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1.0 / 2.4) - 0.055;
            return (int)Math.Round(Math.Max(0.0, Math.Min(1.0, value)) * 255.0);
        }

        #endregion
    }
}
