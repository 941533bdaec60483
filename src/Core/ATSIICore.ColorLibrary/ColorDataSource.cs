using System;
using System.Collections;
using System.Collections.Generic;
using ATSIICore.Inks;
using ATSIICore.Targets;
using ColorBar;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// A store of colour libraries (groups of inks and papers) and ink definitions, made for one
    /// illuminant/observer and density status: each colour it loads has that pair's colour data
    /// first when it has any. Loading an unknown group or colour throws.
    /// </summary>
    public abstract class ColorDataSource
    {
        #region Colours

        /// <summary>
        /// Loads a colour by its name and the name of its group.
        /// </summary>
        public abstract TargetColor LoadTargetColor(string strColorName, string strColorGroupName);

        /// <summary>
        /// Loads a PantoneLIVE colour by its id in its palette.
        /// </summary>
        public abstract TargetColor LoadTargetColor(Guid plGuid);

        public abstract bool HasTargetColor(string strColorName, string strColorGroupName);

        /// <summary>
        /// The names of a group's colours of one patch type (ink solids or papers), in store order.
        /// </summary>
        public abstract ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType);

        /// <summary>
        /// The names of a group's inks (solids).
        /// </summary>
        public abstract ArrayList ListInkNames(string strColorGroupName);

        public abstract Ink LoadInk(string strColorGroupName, string strColorName);

        /// <summary>
        /// Adds the ink's colour to a group; returns the new colour's id.
        /// </summary>
        public abstract int AddColor(string strGroupName, Ink ink);

        /// <summary>
        /// Renames a colour of a group; returns the colour's id.
        /// </summary>
        public abstract int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName);

        public abstract bool CanDeleteColor(string strColorGroupName, string strColorName);

        public abstract void DeleteColor(string strColorGroupName, string strColorName);

        #endregion

        #region Groups

        /// <summary>
        /// Every group, in store order.
        /// </summary>
        public abstract List<TemplateColorGroup> ListColorGroups();

        /// <summary>
        /// Every group, in store order: the same as ListColorGroups.
        /// </summary>
        public virtual IList<TemplateColorGroup> GetTemplateColorGroups()
        {
            return ListColorGroups();
        }

        public abstract TemplateColorGroup LoadTemplateColorGroup(string colorGroupName);

        /// <summary>
        /// Adds an empty group; plPaletteOID null or empty for a group that mirrors no PantoneLIVE
        /// palette. Returns the new group's id.
        /// </summary>
        public abstract int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus);

        /// <summary>
        /// Sets the name and PantoneLIVE palette data of the group with the given id.
        /// </summary>
        public abstract void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus);

        /// <summary>
        /// Renames a group; returns the group's id.
        /// </summary>
        public abstract int RenameColorGroup(string strCurrentName, string strNewName);

        public abstract bool CanDeleteColorGroup(string strColorGroupName);

        /// <summary>
        /// Deletes a group and its colours.
        /// </summary>
        public abstract void DeleteColorGroup(string strColorGroupName);

        /// <summary>
        /// Deletes every group that mirrors a PantoneLIVE palette.
        /// </summary>
        public abstract void DeletePantoneLiveColorGroups();

        /// <summary>
        /// Marks every PantoneLIVE group invalid (TemplateColorGroup.PANTONE_LIVE_STATUS_INVALID).
        /// </summary>
        public abstract void InvalidatePantoneLiveColorGroups();

        #endregion

        #region Ink definitions

        public abstract InkDefinition LoadInkDefinition(string name);

        /// <summary>
        /// Stores a definition, replacing one of the same name; returns its id.
        /// </summary>
        public abstract int StoreInkDefinition(InkDefinition inkDefn);

        #endregion
    }
}
