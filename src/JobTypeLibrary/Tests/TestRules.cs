/*
 * Pins the rules the library jobs depend on, one test per rule. The cases cover how a press's ink
 * units split into front and back, which tint mixes G7Utility treats as gray-balance patches, and
 * whether a project survives a store and reload through a .jtl file. The last test covers how
 * ProjectEditorHelper compares the front and back measurement conditions. That test uses strict
 * mocks of the colour data factory and source, created fresh by SetupImpl. ExpectLoad records
 * every call the helper may make on them before ReplayAndVerify runs the check. During replay each
 * recorded call answers one matching call only.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.Jobs;
using ATSIICore.Profiling;
using ATSIICore.Standards.G7;
using ATSIICore.Targets;
using ATSIICore.Util;
using ColorBar;
using JobData;
using NUnit.Framework;
using PressInterface;
using Rhino.Mocks;
using XRite.ColorEnumerations;
using XRite.Utility.Application;
using XRite.Utility.IniFile;
using XRite.Utility.TestingFixtures;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// The rules the jobs rest on: how a press's ink units split into sides, which patches count
    /// as G7 gray balance, what a .jtl file keeps, and how front and back measurement conditions
    /// are compared.
    /// </summary>
    [TestFixture]
    public class TestRules : MockTestClass
    {
        private ColorDataSourceFactory m_colorDataSourceFactoryMock;
        private ColorDataSource m_colorDataSourceMock;

        /// <summary>
        /// New mocks for each test, so expectations left from one test cannot answer calls in
        /// another.
        /// </summary>
        protected override void SetupImpl()
        {
            m_colorDataSourceFactoryMock = Mocks.CreateMock<ColorDataSourceFactory>();
            m_colorDataSourceMock = Mocks.CreateMock<ColorDataSource>();
        }

        /// <summary>
        /// Worked splits: a perfector with 8 units and tumbler 3 gives 3 front and 5 back. A super
        /// perfector with 10 and tumbler 4 gives 6 front and 4 back. A web press of 7 with tumbler
        /// -1 counts 3 per side, and a 5-unit non-plate sheet press is all front.
        /// </summary>
        [TestCase(EPressType.EPressPerfected, 8, 3, 3, 5)]
        [TestCase(EPressType.ESuperPerfected, 10, 4, 6, 4)]
        [TestCase(EPressType.EWebPress, 7, -1, 3, 3)]
        [TestCase(EPressType.eSheetNonPlate, 5, -1, 5, 0)]
        public void TestInkUnitsSplitIntoFrontAndBack(EPressType type, int inkUnits, int tumbler, int front, int back)
        {
            // Only the type, the unit count and the tumbler vary between cases; the other
            // arguments stay fixed.
            Press press = PressFactory.Create("Press", "", type, 32, 30D, 50D, inkUnits, true, true, tumbler);

            Assert.AreEqual(front, InkUnitHelper.GetNumberOfFrontInkUnits(press));
            Assert.AreEqual(back, InkUnitHelper.GetNumberOfBackInkUnits(press));
        }

        /// <summary>
        /// Tints are cyan, magenta, yellow and black. Adding 20 black to the 50/40/40 mix, or
        /// making the three tints equal, must make every check false.
        /// </summary>
        [TestCase(50, 40, 40, 0, "HighlightRange")]
        [TestCase(25, 19, 19, 0, "HighlightContrast")]
        [TestCase(75, 66, 66, 0, "ShadowContrast")]
        [TestCase(100, 100, 100, 0, "CMY300")]
        [TestCase(50, 40, 40, 20, "")]
        [TestCase(50, 50, 50, 0, "")]
        public void TestGrayBalancePatchesAreKnownByTheirTints(int cyan, int magenta, int yellow, int black, string grayBalance)
        {
            G7Utility g7 = new G7Utility();
            TPatchSignature patch = new TPatchSignature(EPatchType.TPatch_Overprint, 2, cyan, magenta, yellow, black);

            // Each check must be true only for its own case, so a patch recognised as two kinds
            // fails.
            Assert.AreEqual(grayBalance == "HighlightRange", g7.IsGrayBalanceHighlightRange(patch));
            Assert.AreEqual(grayBalance == "HighlightContrast", g7.IsGrayBalanceHighlightContrast(patch));
            Assert.AreEqual(grayBalance == "ShadowContrast", g7.IsGrayBalanceShadowContrast(patch));
            Assert.AreEqual(grayBalance == "CMY300", g7.IsGrayBalanceCMY300(patch));
        }

        [Test]
        public void TestJtlFileKeepsEveryFieldAndNamesTheProfilingTarget()
        {
            string file = Path.Combine(Path.GetTempPath(), "TestRules.jtl");
            // The file is removed first, so the stored project is the only one in it.
            File.Delete(file);
            TestingINIFileFactory iniFileFactory = new TestingINIFileFactory();
            ConfigurationSettings configurationSettings = new ConfigurationSettings();
            XMLProfilingTargetDataSource targets = new XMLProfilingTargetDataSource(configurationSettings.GetDataFilePath(XMLProfilingTargetDataSource.FILE_NAME));
            // The default calibration space differs from the project's Reflection, so the fallback
            // asserted at the end cannot pass by chance.
            XMLProjectDataSource jtl = new XMLProjectDataSource(file, targets, configurationSettings, new PressToolOptionsFromIniFile(iniFileFactory),
                new ATS2IniFile(iniFileFactory), new DefaultSystemCalSpaceTypeMock { DefaultCalSpaceValue = ECalSpaceType.TransmissionLookAlike });
            Project project = new Project(false)
            {
                StrName = "All fields", StrPress = "Press", CalSpaceType = ECalSpaceType.Reflection, EIllObs = EIllumObs.PIO7, EDensityStatus = EDensityStatus.DS1,
                StrColorBarFrontTop = "", StrColorBarFrontBottom = "Front bar", StrColorBarBackTop = "", StrColorBarBackBottom = "Back bar",
                EColorBarLocationFront = EColorbarLocation.Bottom, EColorBarLocationBack = EColorbarLocation.Top,
                dWideToleranceFactorFront = 1.25, dWideToleranceFactorBack = 2.5,
                StrPaperReflColName = "Paper", StrPaperReflLibName = "Library", StrBackPaperReflColName = "Back paper", StrBackPaperReflLibName = "Back library",
                iProfilingTargetID = targets.GetProfilingTargets()[1].Id
            };
            project.ArrStrFrontInkColorNames[2] = "Ink";
            project.ArrStrFrontColorLibraryNames[2] = "Library";
            // The last slot on the back checks that the whole array is written, not just the
            // leading slots.
            project.ArrStrBackInkColorNames[(int)EJobInks.NumberOfSlots - 1] = "Back ink";
            project.ArrStrBackColorLibraryNames[(int)EJobInks.NumberOfSlots - 1] = "Back library";
            project.ArrStrTags[0] = "Note";
            jtl.StoreProject(project);

            Project loaded = jtl.LoadProject("All fields");
            // Every public property is compared by reflection, so a field the file does not keep
            // makes this fail and is named in the message. NUnit compares the arrays element by
            // element.
            foreach (var property in typeof(Project).GetProperties())
            {
                Assert.AreEqual(property.GetValue(project), property.GetValue(loaded), property.Name);
            }

            // On a system without that target, and for a file naming no calibration space.
            XDocument document = XDocument.Load(file);
            // The stored target is swapped for a name the target source does not know, and the
            // calibration space element is removed.
            document.Root.Element("ProjectTemplate").Element("ProfilingTarget").Value = "A target of another system";
            document.Root.Element("ProjectTemplate").Element("CalSpace").Remove();
            document.Save(file);
            loaded = jtl.LoadProject("All fields");
            // A target name that cannot be found loads as -1.
            Assert.AreEqual(-1, loaded.iProfilingTargetID);
            // A missing CalSpace element falls back to the data source's default space.
            Assert.AreEqual(ECalSpaceType.TransmissionLookAlike, loaded.CalSpaceType);
        }

        [Test]
        public void TestFrontAndBackConditionsFallBackFromOtherToTheInksAndThenToM0()
        {
            // The front paper and ink were measured in another condition, so the front counts as
            // M0 (eA); the back paper was measured in M3.
            Project project = new Project(false) { EIllObs = EIllumObs.D50_2, EDensityStatus = EDensityStatus.StatusE };
            project.StrPaperReflColName = "paper";
            project.StrPaperReflLibName = "lib";
            project.ArrStrFrontInkColorNames[0] = "ink";
            project.ArrStrFrontColorLibraryNames[0] = "lib";
            project.StrBackPaperReflColName = "back paper";
            project.StrBackPaperReflLibName = "lib";
            // Each paper or ink named on the project is expected to be looked up once, returning a
            // colour in the given condition.
            ExpectLoad("paper", DeviceMeasurementCondition.eOther);
            ExpectLoad("ink", DeviceMeasurementCondition.eOther);
            ExpectLoad("back paper", DeviceMeasurementCondition.M3);

            ReplayAndVerify(delegate
            {
                // Front and back disagree, so the check throws. Its message must name both
                // conditions.
                System.ApplicationException ex = Assert.Throws<System.ApplicationException>(() =>
                    new ProjectEditorHelper(m_colorDataSourceFactoryMock, EApplicationType.JobTypeEditor).ValidateFrontAndBackMeasurementCondition(project));
                StringAssert.Contains("(eA)", ex.Message);
                StringAssert.Contains("(M3)", ex.Message);
            });
        }

        /// <summary>
        /// Records one factory call and one LoadTargetColor call for the colour. The stub matches
        /// arguments by equality, so the illuminant, density status and application type must be
        /// exactly what the helper passes for this project.
        /// </summary>
        private void ExpectLoad(string name, DeviceMeasurementCondition condition)
        {
            // The measurement values are empty; only the device measurement condition differs
            // between the colours.
            List<ColorData> colorData = new List<ColorData> { new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.XRGA, condition) };
            Expect.Call(m_colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(m_colorDataSourceMock);
            Expect.Call(m_colorDataSourceMock.LoadTargetColor(name, "lib")).Return(TargetColor.CreateSolid(name, new TemplateColorGroup { Name = "lib" }, 0, null, colorData));
        }
    }
}
