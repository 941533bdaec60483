/*
 * Each ColorDataSource call becomes one load of the XDocument and a lookup, plus a save for
 * changes. Lookups come in two kinds: FindGroup, FindColor and FindInkDefinition answer null for
 * an unknown name, while GetGroup and GetColor throw ApplicationException, so queries such as
 * HasTargetColor stay quiet while loads and changes fail loudly. Changes check names with
 * EnsureUnique and take ids from NextId before saving. Reading maps elements to TargetColor,
 * TemplateColorGroup and ColorData, putting first the data of the pair held in _illumObs and
 * _densityStatus. Writing leaves optional attributes out, and the readers map their absence back
 * to defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ATSIICore.Inks;
using ATSIICore.Standards;
using ATSIICore.Targets;
using ColorBar;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;

namespace ATSIICore.ColorLibrary
{
    /// <summary>
    /// The colour libraries and ink definitions in one XML file. ColorGroups holds ColorGroup
    /// elements (id, name, and the PantoneLIVE palette's id, version, expiration and status where
    /// the group mirrors one); each holds Color elements (id, name, patch type, standard type
    /// unless None, PantoneLIVE guid where it has one) with one ColorData element per measurement
    /// (illuminant/observer, density status, calibration space, measurement condition, Lab, and
    /// the reflectances where it was measured spectrally). InkDefinitions holds InkDefinition
    /// elements (id, name, ColorData). Every call reads the file; every change saves the whole
    /// file.
    /// </summary>
    public class XMLColorDataSource : ColorDataSource
    {
        #region XML names

        /// <summary>
        /// Reading and writing share these names, so changing one changes the file format, and
        /// files written with the old name no longer match.
        /// </summary>
        private const string GROUPS = "ColorGroups";
        private const string GROUP = "ColorGroup";
        private const string COLOR = "Color";
        private const string COLOR_DATA = "ColorData";
        private const string INK_DEFINITIONS = "InkDefinitions";
        private const string INK_DEFINITION = "InkDefinition";
        private const string ID = "id";
        private const string NAME = "name";
        private const string PALETTE_OID = "paletteOID";
        private const string PALETTE_VERSION = "paletteVersion";
        private const string PALETTE_EXPIRATION = "paletteExpiration";
        private const string PALETTE_STATUS = "paletteStatus";
        private const string PATCH_TYPE = "patchType";
        private const string STANDARD_TYPE = "standardType";
        private const string PL_GUID = "plGuid";
        private const string ILLUM_OBS = "illumObs";
        private const string DENSITY_STATUS = "densityStatus";
        private const string CAL_SPACE = "calSpace";
        private const string CONDITION = "condition";
        private const string LAB_L = "L";
        private const string LAB_A = "a";
        private const string LAB_B = "b";
        private const string REFLS = "refls";

        #endregion

        /// <summary>
        /// Passed to XDocument.Load and Save on every call; nothing read from the file is kept
        /// between calls.
        /// </summary>
        private readonly string _strPath;
        /// <summary>
        /// With _densityStatus, the pair whose colour data ReadColorDataList puts first; it filters
        /// nothing, so colours without matching data still load with their other data.
        /// </summary>
        private readonly EIllumObs _illumObs;
        private readonly EDensityStatus _densityStatus;

        /// <summary>
        /// The libraries in the file at strPath; each colour is answered with its colour data for
        /// illumObs and densityStatus first.
        /// </summary>
        public XMLColorDataSource(string strPath, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            _strPath = strPath;
            _illumObs = illumObs;
            _densityStatus = densityStatus;
        }

        #region Colours

        public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
        {
            // GetColor throws when the group or the colour is unknown, so this never returns null.
            XElement color = GetColor(Load(), strColorName, strColorGroupName);
            return ReadColor(color);
        }

        public override TargetColor LoadTargetColor(Guid plGuid)
        {
            // Searches the colours of every group in file order and takes the first whose plGuid
            // matches; a colour without the attribute casts to a null Guid? and never matches.
            XElement color = Groups(Load()).Elements(COLOR).FirstOrDefault(c => (Guid?)c.Attribute(PL_GUID) == plGuid);
            if (color == null)
            {
                throw new ApplicationException(string.Format("No colour has the PantoneLIVE id {0}.", plGuid));
            }
            return ReadColor(color);
        }

        public override bool HasTargetColor(string strColorName, string strColorGroupName)
        {
            // FindColor passes a null group through, so an unknown library gives false rather than
            // an exception.
            return FindColor(FindGroup(Load(), strColorGroupName), strColorName) != null;
        }

        public override ArrayList ListTargetColorNames(string strColorGroupName, EPatchType patchType)
        {
            // Unlike HasTargetColor, an unknown library throws here; each colour's patchType
            // attribute is parsed to compare it, and names come in file order.
            return new ArrayList(GetGroup(Load(), strColorGroupName).Elements(COLOR)
                .Where(c => ReadEnum<EPatchType>(c, PATCH_TYPE) == patchType)
                .Select(c => (string)c.Attribute(NAME))
                .ToList());
        }

        public override ArrayList ListInkNames(string strColorGroupName)
        {
            // Papers and any other patch type are left out.
            return ListTargetColorNames(strColorGroupName, EPatchType.TPatch_Solid);
        }

        public override Ink LoadInk(string strColorGroupName, string strColorName)
        {
            // The arguments are handed on in LoadTargetColor's order, colour name first; unknown
            // names throw as there.
            return new Ink(LoadTargetColor(strColorName, strColorGroupName));
        }

        public override int AddColor(string strGroupName, Ink ink)
        {
            XDocument doc = Load();
            XElement group = GetGroup(doc, strGroupName);
            TargetColor tc = ink.TargetColor;
            // self is null because the new colour has no element yet, so any colour of that name
            // in this group throws; other libraries may hold the same name.
            EnsureUnique(FindColor(group, tc.ColorName), null, tc.ColorName, strGroupName);
            // Ids are drawn from the colours of all groups, so colour ids stay unique across the
            // file; e.g. a colour with id 4 in one group and one with id 9 in another give 10.
            int id = NextId(Groups(doc).Elements(COLOR));
            // XElement skips null content, so standardType is written only when not None and
            // plGuid only when present; ReadColor maps the missing attributes back to None and
            // null.
            group.Add(new XElement(COLOR,
                new XAttribute(ID, id),
                new XAttribute(NAME, tc.ColorName),
                new XAttribute(PATCH_TYPE, tc.PatchType.ToString()),
                tc.StandardType == EStandardType.None ? null : new XAttribute(STANDARD_TYPE, tc.StandardType.ToString()),
                tc.PantoneLiveGuid.HasValue ? new XAttribute(PL_GUID, tc.PantoneLiveGuid.Value) : null,
                tc.ColorDataList.Select(WriteColorData)));
            Save(doc);
            return id;
        }

        public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
        {
            XDocument doc = Load();
            XElement color = GetColor(doc, strColorName, strColorGroupName);
            // Passing the colour itself as self lets a rename to its current name succeed; only
            // its own library is checked.
            EnsureUnique(FindColor(color.Parent, strNewColorName), color, strNewColorName, strColorGroupName);
            color.SetAttributeValue(NAME, strNewColorName);
            Save(doc);
            // The element keeps its id through the rename.
            return (int)color.Attribute(ID);
        }

        /// <summary>
        /// A colour can be deleted unless its group mirrors a PantoneLIVE palette (those colours
        /// come from the palette).
        /// </summary>
        public override bool CanDeleteColor(string strColorGroupName, string strColorName)
        {
            XElement color = FindColor(FindGroup(Load(), strColorGroupName), strColorName);
            // An unknown library or colour gives false; otherwise the answer depends only on the
            // parent group.
            return color != null && !ReadGroup(color.Parent).IsPantoneLive;
        }

        public override void DeleteColor(string strColorGroupName, string strColorName)
        {
            XDocument doc = Load();
            // Removes the colour whatever its group is; CanDeleteColor is a separate query and is
            // not consulted here.
            GetColor(doc, strColorName, strColorGroupName).Remove();
            Save(doc);
        }

        #endregion

        #region Groups

        public override List<TemplateColorGroup> ListColorGroups()
        {
            // Each group is read with its palette attributes but without its colours.
            return Groups(Load()).Select(ReadGroup).ToList();
        }

        public override TemplateColorGroup LoadTemplateColorGroup(string colorGroupName)
        {
            return ReadGroup(GetGroup(Load(), colorGroupName));
        }

        public override int AddColorGroup(string strColorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            XDocument doc = Load();
            // A null strGroupName makes EnsureUnique report a duplicate library.
            EnsureUnique(FindGroup(doc, strColorGroupName), null, strColorGroupName, null);
            // Group ids are counted among groups only, apart from colour ids.
            int id = NextId(Groups(doc));
            XElement group = new XElement(GROUP, new XAttribute(ID, id));
            SetGroupAttributes(group, strColorGroupName, plPaletteOID, plVersion, plExpiration, plStatus);
            // Appended last, so the new group comes last in ListColorGroups.
            doc.Root.Element(GROUPS).Add(group);
            Save(doc);
            return id;
        }

        public override void UpdateColorGroup(int coGrId, string colorGroupName, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            XDocument doc = Load();
            // Found by id rather than by name, so the same call can also rename the group; an
            // unknown id throws.
            XElement group = Groups(doc).FirstOrDefault(g => (int)g.Attribute(ID) == coGrId);
            if (group == null)
            {
                throw new ApplicationException(string.Format("No colour library has the id {0}.", coGrId));
            }
            // Passing group as self allows keeping the current name; another group holding the new
            // name throws.
            EnsureUnique(FindGroup(doc, colorGroupName), group, colorGroupName, null);
            SetGroupAttributes(group, colorGroupName, plPaletteOID, plVersion, plExpiration, plStatus);
            Save(doc);
        }

        public override int RenameColorGroup(string strCurrentName, string strNewName)
        {
            XDocument doc = Load();
            XElement group = GetGroup(doc, strCurrentName);
            // As in UpdateColorGroup, renaming to the current name passes the check.
            EnsureUnique(FindGroup(doc, strNewName), group, strNewName, null);
            group.SetAttributeValue(NAME, strNewName);
            Save(doc);
            return (int)group.Attribute(ID);
        }

        /// <summary>
        /// A group can be deleted unless it mirrors a PantoneLIVE palette (those go with
        /// DeletePantoneLiveColorGroups).
        /// </summary>
        public override bool CanDeleteColorGroup(string strColorGroupName)
        {
            XElement group = FindGroup(Load(), strColorGroupName);
            return group != null && !ReadGroup(group).IsPantoneLive;
        }

        public override void DeleteColorGroup(string strColorGroupName)
        {
            XDocument doc = Load();
            GetGroup(doc, strColorGroupName).Remove();
            Save(doc);
        }

        public override void DeletePantoneLiveColorGroups()
        {
            XDocument doc = Load();
            // Extensions.Remove copies the sequence before removing, so removing the filtered live
            // children is well defined; each group's colours go with it.
            Groups(doc).Where(g => ReadGroup(g).IsPantoneLive).Remove();
            Save(doc);
        }

        public override void InvalidatePantoneLiveColorGroups()
        {
            XDocument doc = Load();
            foreach (XElement group in Groups(doc).Where(g => ReadGroup(g).IsPantoneLive))
            {
                // Only the status changes; the groups keep their colours, palette id, version and
                // expiration.
                group.SetAttributeValue(PALETTE_STATUS, TemplateColorGroup.PANTONE_LIVE_STATUS_INVALID);
            }
            Save(doc);
        }

        #endregion

        #region Ink definitions

        public override InkDefinition LoadInkDefinition(string name)
        {
            // An unknown name throws; the result takes the name asked for and its colour data
            // ordered as for colours.
            XElement definition = FindInkDefinition(Load(), name);
            if (definition == null)
            {
                throw new ApplicationException(string.Format("The ink definition {0} was not found.", name));
            }
            return new InkDefinition(name, ReadColorDataList(definition));
        }

        public override int StoreInkDefinition(InkDefinition inkDefn)
        {
            XDocument doc = Load();
            XElement definitions = doc.Root.Element(INK_DEFINITIONS);
            XElement existing = FindInkDefinition(doc, inkDefn.Name);
            // A stored definition keeps its id; a new one gets one more than the highest
            // definition id, 1 for the first.
            int id = existing != null ? (int)existing.Attribute(ID) : NextId(definitions.Elements(INK_DEFINITION));
            XElement definition = new XElement(INK_DEFINITION,
                new XAttribute(ID, id),
                new XAttribute(NAME, inkDefn.Name),
                inkDefn.ColorDataList.Select(WriteColorData));
            if (existing != null)
            {
                // ReplaceWith keeps the definition's place among its siblings, so replacing does
                // not change store order.
                existing.ReplaceWith(definition);
            }
            else
            {
                definitions.Add(definition);
            }
            Save(doc);
            return id;
        }

        #endregion

        #region Reading and writing elements

        private XDocument Load()
        {
            return XDocument.Load(_strPath);
        }

        private void Save(XDocument doc)
        {
            doc.Save(_strPath);
        }

        private static IEnumerable<XElement> Groups(XDocument doc)
        {
            // Only ColorGroup children of the root's ColorGroups element count as groups.
            return doc.Root.Element(GROUPS).Elements(GROUP);
        }

        private static XElement FindGroup(XDocument doc, string strGroupName)
        {
            // == compares ordinally, so names differing only in case are different libraries; the
            // first match in file order wins.
            return Groups(doc).FirstOrDefault(g => (string)g.Attribute(NAME) == strGroupName);
        }

        private static XElement GetGroup(XDocument doc, string strGroupName)
        {
            XElement group = FindGroup(doc, strGroupName);
            if (group == null)
            {
                throw new ApplicationException(string.Format("The colour library {0} was not found.", strGroupName));
            }
            return group;
        }

        private static XElement FindColor(XElement group, string strColorName)
        {
            // The ?. makes a null group give null, so callers chain FindGroup into FindColor
            // without a check.
            return group?.Elements(COLOR).FirstOrDefault(c => (string)c.Attribute(NAME) == strColorName);
        }

        /// <summary>
        /// The colour's element; throws naming the colour and its library when either is unknown.
        /// </summary>
        private static XElement GetColor(XDocument doc, string strColorName, string strGroupName)
        {
            XElement color = FindColor(FindGroup(doc, strGroupName), strColorName);
            if (color == null)
            {
                throw new ApplicationException(string.Format("The colour {0} was not found in the colour library {1}.", strColorName, strGroupName));
            }
            return color;
        }

        private static XElement FindInkDefinition(XDocument doc, string name)
        {
            return doc.Root.Element(INK_DEFINITIONS).Elements(INK_DEFINITION).FirstOrDefault(d => (string)d.Attribute(NAME) == name);
        }

        /// <summary>
        /// Throws when a name is taken by another element than self: a colour of the library
        /// strGroupName, or a library when strGroupName is null.
        /// </summary>
        private static void EnsureUnique(XElement found, XElement self, string name, string strGroupName)
        {
            // Comparing with self lets a rename or update keep the element's own name.
            if (found != null && found != self)
            {
                throw new ApplicationException(strGroupName == null
                    ? string.Format("A colour library named {0} already exists.", name)
                    : string.Format("The colour library {1} already holds a colour named {0}.", name, strGroupName));
            }
        }

        private static int NextId(IEnumerable<XElement> elements)
        {
            // The highest id plus one; DefaultIfEmpty(0) gives the first element 1. E.g. ids 2, 5,
            // 3 give 6; ids freed by deletion below the highest are not reused.
            return elements.Select(e => (int)e.Attribute(ID)).DefaultIfEmpty(0).Max() + 1;
        }

        private static T ReadEnum<T>(XElement element, string attributeName)
        {
            // Enum.Parse here is case-sensitive and throws on a missing attribute or an unknown
            // name, so values must be written as ToString writes them.
            return (T)Enum.Parse(typeof(T), (string)element.Attribute(attributeName));
        }

        private static TemplateColorGroup ReadGroup(XElement group)
        {
            // A missing version or status reads as 0, and a missing palette id or expiration as
            // null, matching what SetGroupAttributes leaves for a group without a palette.
            return new TemplateColorGroup
            {
                Id = (int)group.Attribute(ID),
                Name = (string)group.Attribute(NAME),
                PantoneLivePaletteOID = (string)group.Attribute(PALETTE_OID),
                PantoneLiveVersion = (int?)group.Attribute(PALETTE_VERSION) ?? 0,
                PantoneLiveExpiration = (DateTime?)group.Attribute(PALETTE_EXPIRATION),
                PantoneLiveStatus = (int?)group.Attribute(PALETTE_STATUS) ?? 0
            };
        }

        /// <summary>
        /// Writes the name, and the palette attributes for a PantoneLIVE group (removes them for
        /// another group).
        /// </summary>
        private static void SetGroupAttributes(XElement group, string name, string plPaletteOID, int plVersion, DateTime? plExpiration, int plStatus)
        {
            // Whether the palette id is null or empty alone decides this; without one, the
            // version, expiration and status passed in are dropped.
            bool isPantoneLive = !string.IsNullOrEmpty(plPaletteOID);
            group.SetAttributeValue(NAME, name);
            // SetAttributeValue with null removes the attribute, so updating a PantoneLIVE group
            // with no palette id strips all four palette attributes.
            group.SetAttributeValue(PALETTE_OID, isPantoneLive ? plPaletteOID : null);
            group.SetAttributeValue(PALETTE_VERSION, isPantoneLive ? plVersion : null);
            group.SetAttributeValue(PALETTE_EXPIRATION, isPantoneLive ? plExpiration : null);
            group.SetAttributeValue(PALETTE_STATUS, isPantoneLive ? plStatus : null);
        }

        private TargetColor ReadColor(XElement color)
        {
            // A missing standardType stands for None, since AddColor writes it only for other
            // values.
            XAttribute standardType = color.Attribute(STANDARD_TYPE);
            // The group is read from the parent element so the TargetColor carries its library's
            // name and palette data.
            return new TargetColor(
                (string)color.Attribute(NAME),
                ReadGroup(color.Parent),
                (int)color.Attribute(ID),
                (Guid?)color.Attribute(PL_GUID),
                ReadEnum<EPatchType>(color, PATCH_TYPE),
                standardType == null ? EStandardType.None : ReadEnum<EStandardType>(color, STANDARD_TYPE),
                ReadColorDataList(color));
        }

        /// <summary>
        /// The element's colour data, those of this source's illuminant/observer and density
        /// status first, the others after them in file order.
        /// </summary>
        private List<ColorData> ReadColorDataList(XElement element)
        {
            // OrderBy is stable, so matching entries keep their file order and so do the others;
            // e.g. data A, B, C in the file, with only C matching, come back C, A, B.
            return element.Elements(COLOR_DATA)
                .Select(ReadColorData)
                .OrderBy(cd => cd.GetIllumObs() == _illumObs && cd.GetDensityStatus() == _densityStatus ? 0 : 1)
                .ToList();
        }

        private static ColorData ReadColorData(XElement colorData)
        {
            // Reflectances are optional; without the attribute the array stays null.
            string refls = (string)colorData.Attribute(REFLS);
            // A null separator splits on whitespace and drops empty entries, and XmlConvert reads
            // numbers independently of culture, matching the space-joined XmlConvert output of
            // WriteColorData.
            return new ColorData(
                new CIELABCOORD((double)colorData.Attribute(LAB_L), (double)colorData.Attribute(LAB_A), (double)colorData.Attribute(LAB_B)),
                refls?.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(XmlConvert.ToDouble).ToArray(),
                ReadEnum<EIllumObs>(colorData, ILLUM_OBS),
                ReadEnum<EDensityStatus>(colorData, DENSITY_STATUS),
                ReadEnum<ECalSpaceType>(colorData, CAL_SPACE),
                ReadEnum<DeviceMeasurementCondition>(colorData, CONDITION));
        }

        private static XElement WriteColorData(ColorData colorData)
        {
            // Enums go out by name for ReadEnum to parse back; XAttribute formats the Lab doubles
            // without regard to culture, as the double casts in ReadColorData read them.
            return new XElement(COLOR_DATA,
                new XAttribute(ILLUM_OBS, colorData.GetIllumObs().ToString()),
                new XAttribute(DENSITY_STATUS, colorData.GetDensityStatus().ToString()),
                new XAttribute(CAL_SPACE, colorData.CalSpaceType.ToString()),
                new XAttribute(CONDITION, colorData.MeasurementCondition.ToString()),
                new XAttribute(LAB_L, colorData.Lab.L),
                new XAttribute(LAB_A, colorData.Lab.A),
                new XAttribute(LAB_B, colorData.Lab.B),
                colorData.IsReflsAvailable() ? new XAttribute(REFLS, string.Join(" ", colorData.Reflectances.Select(r => XmlConvert.ToString(r)))) : null);
        }

        #endregion
    }
}
