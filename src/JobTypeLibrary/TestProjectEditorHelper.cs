/*
 * Tests ProjectEditorHelper's checks of a Project's paper and ink target colors against the
 * project's illuminant/observer, density status, calibration space and measurement condition. Each
 * test builds TargetColor objects by hand and records, on strict Rhino Mocks, which template color
 * data sources the helper should create and which colors it should load. It then sets the project
 * fields the helper reads and runs the call inside ReplayAndVerify. Every expected
 * CreateTemplateColorDataSource call passes the project's EIllObs and EDensityStatus plus the
 * JobTypeEditor application type given to the constructor, so those settings travel from the
 * project into the factory. Failure cases assert on the exception type and, where the exception
 * carries them, on the mismatched values and the rejected color's name and group.
 */
using System.Collections.Generic;
using JobData;
using NUnit.Framework;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.Utility.Application;
using XRite.Utility.TestingFixtures;
using Rhino.Mocks;
using ATSIICore.ColorLibrary;
using ATSIICore;
using ATSIICore.Targets;

namespace JobTypeLibrary
{
    /// <summary>
    /// Derives from MockTestClass, whose Mocks repository, SetupImpl hook, StoreConstructor and
    /// ReplayAndVerify are used by every test below.
    /// </summary>
    [TestFixture]
    public class TestProjectEditorHelper : MockTestClass
    {
        /// <summary>
        /// Helper under test; it is assigned only inside the lambda that SetupImpl passes to
        /// StoreConstructor, never directly in a test body.
        /// </summary>
        private ProjectEditorHelper instance;

        /// <summary>
        /// Strict mock made with CreateMock: the helper may call CreateTemplateColorDataSource only
        /// with the exact arguments recorded in a test, and each recorded call returns
        /// colorDataSourceMock.
        /// </summary>
        private ColorDataSourceFactory colorDataSourceFactoryMock;
        /// <summary>
        /// One strict mock stands in for every data source the factory returns, so all
        /// LoadTargetColor expectations in a test land on this object, whichever created source the
        /// helper uses.
        /// </summary>
        private ColorDataSource colorDataSourceMock;
        /// <summary>
        /// Project handed to the helper; each test fills in only the fields the validation under
        /// test reads and leaves the rest at the defaults from the constructor.
        /// </summary>
        private Project project;

        /// <summary>
        /// Creates both mocks and a project, then hands the helper's construction to
        /// StoreConstructor as a lambda instead of running it here.
        /// </summary>
        protected override void SetupImpl()
        {
            colorDataSourceFactoryMock = Mocks.CreateMock<ColorDataSourceFactory>();
            colorDataSourceMock = Mocks.CreateMock<ColorDataSource>();
            // Project(false) is used as given; fields a test never sets, such as CalSpaceType in
            // the illuminant/observer tests, keep whatever value this constructor gives them.
            project = new Project(false);
            // The helper receives the factory mock and EApplicationType.JobTypeEditor; that
            // application type is the third argument every test expects on
            // CreateTemplateColorDataSource.
            StoreConstructor(() => instance = new ProjectEditorHelper(colorDataSourceFactoryMock, EApplicationType.JobTypeEditor));
        }

        [Test]
        public void TestConstructor()
        {
            // Nothing is recorded, so with strict mocks any factory or data source call made while
            // the helper is built or during the empty delegate would be an unexpected call.
            ReplayAndVerify(delegate {});
        }

        [Test]
        public void TestValidateFrontSheetPaperTargetMeasurementConditionMismatch()
        {
            // The group name and the paper library set on the project are both lib, so the
            // ColorGroup assertion below cannot tell which of the two the exception copies.
            TemplateColorGroup group = new TemplateColorGroup{Name = "lib"};
            // The paper target's only ColorData carries measurement condition M3 with an empty
            // value array; only the enum arguments matter to this test.
            List<ColorData> list = new List<ColorData>() {new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.M3) };
            TargetColor paperTarget = TargetColor.CreateSolid("paper", group, 0, null, list);
            // The front ink's data carries Unspecified, so paper and ink disagree on measurement
            // condition while agreeing on illuminant/observer, density status and calibration
            // space.
            List<ColorData> list2 = new List<ColorData>() {new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.Unspecified) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink1", group, 0, null, list2);
            // Front paper validation is expected to load the front ink ink1 from lib as well as
            // the paper, with one data source creation for each: two creations and two loads in
            // all.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink1", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("paper", "lib")).Return(paperTarget);

            // Everything the helper does on the project happens inside this delegate, after the
            // expectations above are in place.
            ReplayAndVerify(delegate
            {
                // These two values match the arguments recorded on the factory expectations; any
                // other value would reach the strict mock as an unexpected call.
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                // Paper name and library are what LoadTargetColor is expected to receive for the
                // paper target.
                project.StrPaperReflColName = "paper";
                project.StrPaperReflLibName = "lib";
                // Ink slots are addressed by casting an EJobInks value to an array index; CMYK_PCM
                // is the only front slot filled, which is why ink1 is the only ink loaded.
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink1";
                try
                {
                    // Reaching Assert.Fail means nothing was thrown; an exception of any type
                    // other than the one caught below also escapes and fails the test.
                    instance.ValidateFrontSheetPaperTargetColor(project);
                    Assert.Fail("should have thrown");
                }
                catch (ExceptionInvalidTargetColorMeasurementCondition ex)
                {
                    // The project-side condition reported is Unspecified, the value carried by
                    // ink1's data, while the target-side value is the paper's M3.
                    Assert.AreEqual(DeviceMeasurementCondition.Unspecified, ex.ProjectMeasurementCondition);
                    Assert.AreEqual(DeviceMeasurementCondition.M3, ex.TargetMeasurementCondition);
                    // The exception names the paper color and its library rather than the ink, so
                    // the paper is the color being rejected.
                    Assert.AreEqual("paper", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontSheetPaperTargetColorInvalidObs()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // The target's data is D50_2 with StatusE in Reflection, while the project below asks
            // for Unspecified with DINVgc.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            // The returned target is named ink although it is requested as Some Name; only the
            // exception type is checked, so the name does not affect the outcome.
            TargetColor paperTarget = TargetColor.CreateSolid("ink", group, 0, null, list);
            // Only one creation and one load are recorded: no front inks are named on this
            // project, so unlike the measurement-condition test no ink load is expected.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("Some Name", "Some Lib")).Return(paperTarget);
            ReplayAndVerify(delegate
            {
                // Unspecified illuminant/observer with DINVgc density status is passed straight
                // into the factory call and is the combination the helper is expected to reject.
                project.EIllObs = EIllumObs.Unspecified;
                project.EDensityStatus = EDensityStatus.DINVgc;
                project.StrPaperReflColName = "Some Name";
                project.StrPaperReflLibName = "Some Lib";
                try
                {
                    // The caught exception type is nested in ProjectEditor and carries no values
                    // checked here, so the empty catch is the whole assertion.
                    instance.ValidateFrontSheetPaperTargetColor(project);
                    Assert.Fail("should have thrown");
                }
                catch (ProjectEditor.ExceptionInvalidIllumObsOrDensityStatus)
                {
                }
            });
        }

        [Test]
        public void TestValidateBackSheetPaperTargetColorInvalidObs()
        {
            // Same setup as the front paper test; only the project fields and the helper method
            // change to their back-sheet versions.
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor paperTarget = TargetColor.CreateSolid("ink", group, 0, null, list);
            // One creation and one load for the back paper's name and library; back ink slots are
            // left empty, so no ink load is recorded.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("Some Name", "Some Lib")).Return(paperTarget);
            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.Unspecified;
                project.EDensityStatus = EDensityStatus.DINVgc;
                // Only the back paper fields are set; no load of the front paper is recorded, so
                // reading the front pair would be an unexpected call.
                project.StrBackPaperReflColName = "Some Name";
                project.StrBackPaperReflLibName = "Some Lib";
                try
                {
                    // Expected to fail on the same illuminant/observer and density status mismatch
                    // as the front paper test.
                    instance.ValidateBackSheetPaperTargetColor(project);
                    Assert.Fail("should have thrown");
                }
                catch (ProjectEditor.ExceptionInvalidIllumObsOrDensityStatus)
                {
                }
            });
        }

        [Test]
        public void TestValidateFrontInksInvalidObs()
        {
            // Target data is again D50_2 / StatusE / Reflection against a project that asks for
            // Unspecified / DINVgc.
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);
            // Two identical creation/load pairs are recorded for the same ink, so
            // ValidateFrontInks is expected to load the CMYK_PCM ink twice on the way to throwing.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                // CalSpaceType is left at its default here; only the illuminant/observer and
                // density status are set against the target's data.
                project.EIllObs = EIllumObs.Unspecified;
                project.EDensityStatus = EDensityStatus.DINVgc;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                try
                {
                    // Expected to throw the illuminant/observer exception rather than a
                    // calibration-space or measurement-condition one.
                    instance.ValidateFrontInks(project);
                    Assert.Fail("should have thrown");
                }
                catch (ProjectEditor.ExceptionInvalidIllumObsOrDensityStatus)
                {
                }
            });
        }


        [Test]
        public void TestValidateFrontInksNonXRGATarget()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // The ink's only data is in Reflection calibration space; illuminant/observer and
            // density status match the project set below.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            // As in the other single-ink tests, two identical creation/load pairs are recorded for
            // one named ink.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Project TransmissionReference against a Reflection target is the first of four
                // mismatched pairs checked for front inks.
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    // The distinct values show which side each property reports:
                    // ProjectCalSpaceType matches project.CalSpaceType and TargetColorCalSpaceType
                    // matches the target's ColorData.
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.Reflection, ex.TargetColorCalSpaceType);
                    // ColorName and ColorGroup identify the ink as requested from the data source,
                    // here ink from lib.
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontInksFormerGTTarget()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Target data is in TransmissionLookAlike; that is the only change from the previous
            // test.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionLookAlike) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // A TransmissionReference project rejects a TransmissionLookAlike target as well,
                // so two different transmission spaces still count as a mismatch.
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.ProjectCalSpaceType);
                    // The reported target space is TransmissionLookAlike, taken from the target's
                    // ColorData.
                    Assert.AreEqual(ECalSpaceType.TransmissionLookAlike, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontInksNonXRGAProject()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Roles swap relative to the two tests above: the target is now TransmissionReference
            // and the project takes the other value.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // A Reflection project rejects a TransmissionReference target, so the check fails
                // in both directions for this pair.
                project.CalSpaceType = ECalSpaceType.Reflection;
                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    // The project side is Reflection and the target side TransmissionReference,
                    // mirroring the values of the NonXRGATarget test.
                    Assert.AreEqual(ECalSpaceType.Reflection, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontInksFormerGTProject()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Target is TransmissionReference again, paired below with a TransmissionLookAlike
            // project.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Project TransmissionLookAlike against a TransmissionReference target completes
                // the four mismatched pairs tested for front inks.
                project.CalSpaceType = ECalSpaceType.TransmissionLookAlike;
                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    // Each mismatch test checks both reported spaces, so swapping the two values
                    // inside the helper would fail these assertions.
                    Assert.AreEqual(ECalSpaceType.TransmissionLookAlike, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontInks()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Target and project both use TransmissionReference with matching illuminant/observer
            // and density status: the passing case for front inks.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            // The same two creation/load pairs as the failing tests, so the call count for one ink
            // does not depend on whether validation passes.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                // No try/catch: any exception from ValidateFrontInks fails the test, and the
                // recorded calls describe what a successful run should make.
                instance.ValidateFrontInks(project);
            });
        }

        [Test]
        public void TestValidateFrontInksAllNonXRGA()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Both the target data and the project below use Reflection.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Equal Reflection spaces pass just as equal TransmissionReference spaces do;
                // among the pairs tested, only unequal ones are rejected.
                project.CalSpaceType = ECalSpaceType.Reflection;
                instance.ValidateFrontInks(project);
            });
        }

        [Test]
        public void TestValidateBackInks()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Passing case for back inks: target data and project agree on every setting checked.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                // Back ink arrays are used instead of front ones; front slots stay empty and no
                // front ink load is recorded.
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                // Completing without an exception is the assertion; the expectations match the
                // front-ink passing test.
                instance.ValidateBackInks(project);
            });
        }

        [Test]
        public void TestValidateBackInksMismatchedCalSpaceNonXRGATarget()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Back-ink version of the Reflection target against a TransmissionReference project.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Only the back ink arrays are filled, while project.CalSpaceType is the same
                // single setting the front ink tests use.
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateBackInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    // The exception carries the same fields as in the front-ink tests, so both
                    // helper methods report mismatches the same way.
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.Reflection, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateBackInksMismatchedCalSpaceFormerGTTarget()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Back-ink version of the TransmissionLookAlike target against a TransmissionReference
            // project.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionLookAlike) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateBackInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.ProjectCalSpaceType);
                    // The reported target space is the target's TransmissionLookAlike.
                    Assert.AreEqual(ECalSpaceType.TransmissionLookAlike, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateBackInksMismatchedCalSpaceNonXRGAProject()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Back-ink version of a TransmissionReference target against a Reflection project.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Reflection project setting paired with the TransmissionReference target above.
                project.CalSpaceType = ECalSpaceType.Reflection;
                try
                {
                    instance.ValidateBackInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    Assert.AreEqual(ECalSpaceType.Reflection, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateBackInksMismatchedCalSpaceFormerGTProject()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Back-ink version of a TransmissionReference target against a TransmissionLookAlike
            // project.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);

            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                // Last of the four mismatched pairs, now on the back inks.
                project.CalSpaceType = ECalSpaceType.TransmissionLookAlike;
                try
                {
                    instance.ValidateBackInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorCalSpace ex)
                {
                    Assert.AreEqual(ECalSpaceType.TransmissionLookAlike, ex.ProjectCalSpaceType);
                    Assert.AreEqual(ECalSpaceType.TransmissionReference, ex.TargetColorCalSpaceType);
                    Assert.AreEqual("ink", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateBackInksMismatchedMeasurementCondition()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // ink1 carries measurement condition Unspecified and ink2 carries M3; calibration
            // space, illuminant/observer and density status agree everywhere.
            List<ColorData> list = new List<ColorData>() { new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.Unspecified) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink1", group, 0, null, list);

            List<ColorData> list2 = new List<ColorData>() { new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.M3) };
            TargetColor inkTarget2 = TargetColor.CreateSolid("ink2", group, 0, null, list2);

            // ink1 is expected to be loaded twice and ink2 once, each load with its own data
            // source creation: three creations in total.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink1", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink1", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink2", "lib")).Return(inkTarget2);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink1";
                // LC_PCM is a second back slot, so two inks are compared here instead of one.
                project.ArrStrBackColorLibraryNames[(int)EJobInks.LC_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.LC_PCM] = "ink2";
                // The calibration space matches both targets, so the measurement condition is the
                // only setting left to disagree.
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateBackInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorMeasurementCondition ex)
                {
                    // The project-side value Unspecified equals ink1's data and the target-side M3
                    // is ink2's, so ink2 is the ink reported as failing.
                    Assert.AreEqual(DeviceMeasurementCondition.Unspecified, ex.ProjectMeasurementCondition);
                    Assert.AreEqual(DeviceMeasurementCondition.M3, ex.TargetMeasurementCondition);
                    // ColorName is ink2, the ink in the LC_PCM slot, not the first ink ink1.
                    Assert.AreEqual("ink2", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateFrontInksMismatchedMeasurementCondition()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Front-ink version of the two-ink measurement-condition mismatch: ink1 Unspecified,
            // ink2 M3.
            List<ColorData> list = new List<ColorData>() { new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.Unspecified) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink1", group, 0, null, list);

            List<ColorData> list2 = new List<ColorData>() { new ColorData(new double[0], EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.TransmissionReference, DeviceMeasurementCondition.M3) };
            TargetColor inkTarget2 = TargetColor.CreateSolid("ink2", group, 0, null, list2);

            // Same three creation/load pairs as the back-ink version: ink1 twice, ink2 once.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink1", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink1", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.D50_2, EDensityStatus.StatusE, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink2", "lib")).Return(inkTarget2);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.D50_2;
                project.EDensityStatus = EDensityStatus.StatusE;
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.CMYK_PCM] = "ink1";
                // Front LC_PCM slot holds ink2, mirroring the back-ink test.
                project.ArrStrFrontColorLibraryNames[(int)EJobInks.LC_PCM] = "lib";
                project.ArrStrFrontInkColorNames[(int)EJobInks.LC_PCM] = "ink2";
                project.CalSpaceType = ECalSpaceType.TransmissionReference;
                try
                {
                    instance.ValidateFrontInks(project);
                    Assert.Fail("Should have thrown");
                }
                catch (ExceptionInvalidTargetColorMeasurementCondition ex)
                {
                    // As on the back side, the reported project value matches ink1 and the
                    // rejected target is ink2 with M3.
                    Assert.AreEqual(DeviceMeasurementCondition.Unspecified, ex.ProjectMeasurementCondition);
                    Assert.AreEqual(DeviceMeasurementCondition.M3, ex.TargetMeasurementCondition);
                    Assert.AreEqual("ink2", ex.ColorName);
                    Assert.AreEqual("lib", ex.ColorGroup);
                }
            });
        }

        [Test]
        public void TestValidateBackInksInvalidObs()
        {
            TemplateColorGroup group = new TemplateColorGroup { Name = "lib" };
            // Back-ink version of the illuminant/observer test: target D50_2 / StatusE against a
            // project with Unspecified / DINVgc.
            List<ColorData> list = new List<ColorData>() { new ColorData(new CIELABCOORD(45.25, -57.94, 18.92), EIllumObs.D50_2, EDensityStatus.StatusE, ECalSpaceType.Reflection) };
            TargetColor inkTarget = TargetColor.CreateSolid("ink", group, 0, null, list);
            // Both factory expectations use the project's Unspecified and DINVgc, and the ink is
            // expected to be loaded twice before the exception.
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);
            Expect.Call(colorDataSourceFactoryMock.CreateTemplateColorDataSource(EIllumObs.Unspecified, EDensityStatus.DINVgc, EApplicationType.JobTypeEditor)).Return(colorDataSourceMock);
            Expect.Call(colorDataSourceMock.LoadTargetColor("ink", "lib")).Return(inkTarget);

            ReplayAndVerify(delegate
            {
                project.EIllObs = EIllumObs.Unspecified;
                project.EDensityStatus = EDensityStatus.DINVgc;
                // Only the back CMYK_PCM slot is named; CalSpaceType keeps its default as in the
                // front version.
                project.ArrStrBackColorLibraryNames[(int)EJobInks.CMYK_PCM] = "lib";
                project.ArrStrBackInkColorNames[(int)EJobInks.CMYK_PCM] = "ink";
                try
                {
                    // Expected to throw the exception type nested in ProjectEditor, which the
                    // empty catch accepts with no further checks.
                    instance.ValidateBackInks(project);
                    Assert.Fail("should have thrown");
                }
                catch (ProjectEditor.ExceptionInvalidIllumObsOrDensityStatus)
                {
                }
            });
        }
    }
}
