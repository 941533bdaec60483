using System;

namespace ATSIICore
{
    /// <summary>
    /// A colour library: a named group of inks and papers. A group that mirrors a PantoneLIVE
    /// palette carries the palette's id, version, expiration and status.
    /// </summary>
    public class TemplateColorGroup
    {
        /// <summary>
        /// The status InvalidatePantoneLiveColorGroups gives a PantoneLIVE group: its palette has
        /// to be fetched again before it is trusted.
        /// </summary>
        public const int PANTONE_LIVE_STATUS_INVALID = 0;

        /// <summary>The group's id in its store.</summary>
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>The id of the PantoneLIVE palette the group mirrors; null for other groups.</summary>
        public string PantoneLivePaletteOID { get; set; }

        public int PantoneLiveVersion { get; set; }

        public DateTime? PantoneLiveExpiration { get; set; }

        public int PantoneLiveStatus { get; set; }

        /// <summary>
        /// True when the group mirrors a PantoneLIVE palette.
        /// </summary>
        public bool IsPantoneLive
        {
            get { return !string.IsNullOrEmpty(PantoneLivePaletteOID); }
        }
    }
}
