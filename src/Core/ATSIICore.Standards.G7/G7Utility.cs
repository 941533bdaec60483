using ColorBar;

namespace ATSIICore.Standards.G7
{
    /// <summary>
    /// Knows the G7 gray-balance patches by their published CMY tints (no black): highlight
    /// range C50 M40 Y40, highlight contrast C25 M19 Y19, shadow contrast C75 M66 Y66, and the
    /// CMY300 overprint C100 M100 Y100.
    /// </summary>
    public class G7Utility
    {
        /// <summary>Whether the patch is the highlight range gray balance, C50 M40 Y40.</summary>
        public bool IsGrayBalanceHighlightRange(TPatchSignature patch)
        {
            return HasGrayTints(patch, 50, 40);
        }

        /// <summary>Whether the patch is the highlight contrast gray balance, C25 M19 Y19.</summary>
        public bool IsGrayBalanceHighlightContrast(TPatchSignature patch)
        {
            return HasGrayTints(patch, 25, 19);
        }

        /// <summary>Whether the patch is the shadow contrast gray balance, C75 M66 Y66.</summary>
        public bool IsGrayBalanceShadowContrast(TPatchSignature patch)
        {
            return HasGrayTints(patch, 75, 66);
        }

        /// <summary>Whether the patch is the CMY300 overprint, C100 M100 Y100.</summary>
        public bool IsGrayBalanceCMY300(TPatchSignature patch)
        {
            return HasGrayTints(patch, 100, 100);
        }

        /// <summary>
        /// Whether the patch has that cyan tint, that tint of both magenta and yellow, and no black.
        /// </summary>
        private static bool HasGrayTints(TPatchSignature patch, int cyan, int magentaAndYellow)
        {
            return patch.Cyan == cyan && patch.Magenta == magentaAndYellow && patch.Yellow == magentaAndYellow && patch.Black == 0;
        }
    }
}
