namespace ColorBar
{
    /// <summary>
    /// What a patch of a colour bar, or a target colour of a library, is. EPatchTypePAPER and
    /// TPatch_Paper name the same type.
    /// </summary>
    public enum EPatchType
    {
        /// <summary>A solid of one ink.</summary>
        TPatch_Solid = 0,
        /// <summary>A tint (step) of one ink.</summary>
        TPatch_Step,
        /// <summary>Unprinted paper.</summary>
        TPatch_Paper,
        EPatchTypePAPER = TPatch_Paper,
        /// <summary>Two or more inks printed over each other, e.g. a gray balance patch.</summary>
        TPatch_Overprint
    }
}
