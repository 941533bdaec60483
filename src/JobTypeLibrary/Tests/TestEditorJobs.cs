using System;
using System.Linq;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Editors;
using ATSIICore.Jobs;
using JobData;
using JobTypeLibrary.View;
using NUnit.Framework;
using XRite.ColorEnumerations;
using XRite.UI.Scalable.Control;
using XRite.Utility.Application;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// The jobs of the template editor, opened from the library on the real stores: the user's
    /// choices in the editor window and what Save writes or refuses.
    /// </summary>
    [TestFixture]
    public class TestEditorJobs : LibraryTestFixture
    {
        /// <summary>
        /// Stores the template as changed, opens it in the editor, lets the user act there and
        /// clicks Save.
        /// </summary>
        private void EditAndSave(string name, Action<Project> change, Action<Form> userActions = null)
        {
            // The change is stored before the editor opens, so the editor loads the changed
            // template.
            Project template = LibraryFile.LoadProject(name);
            change(template);
            LibraryFile.StoreProject(template);
            // The handler must be queued before Act, because the shower hands queued handlers to
            // dialogs in the order the dialogs open.
            m_shower.Dialogs.Enqueue(form =>
            {
                // The user's actions come before Save, so that Save writes what they set.
                userActions?.Invoke(form);
                UserActions.Click(form, "_btnSave");
            });
            Act(EEditorAction.Edit, name);
        }

        /// <summary>The top (0) or bottom (1) side's panel of the perfecting layout.</summary>
        private static Control PerfectingSide(Form form, int index)
        {
            // Controls[0] is the top side and Controls[1] the bottom side; the tests rely on that
            // order.
            return UserActions.Find<Control>(form, "_perfectingSheetInfo").Controls[index];
        }

        private static void SetFrontInk(Project project, int slot, string name, string library)
        {
            project.ArrStrFrontInkColorNames[slot] = name;
            project.ArrStrFrontColorLibraryNames[slot] = library;
        }

        /// <summary>
        /// Each case breaks one piece of the stored Coated template. Only the start of the single
        /// message is compared, so the rest of its text may vary.
        /// </summary>
        [TestCase("no press", "No press was selected")]
        [TestCase("no color bar", "No color bar was selected")]
        [TestCase("no paper", "No paper was selected")]
        [TestCase("no ink", "No ink was selected")]
        [TestCase("ink of another density status", "Illuminant Observer or Density Status for Color [Warm Red] in Color Library [Spot Colors]")]
        [TestCase("non-XRGA ink", "Color [Cyan] in Color Library [Uncoated Process] is not in the calibration space")]
        [TestCase("non-XRGA paper", "The selected paper is not in the calibration space")]
        [TestCase("ink of another measurement condition", "The measurement condition of Color [Green M3] in Color Library [Spot Colors]")]
        [TestCase("paper of another measurement condition", "The measurement condition of the selected paper (M3")]
        public void TestSaveRefusesATemplateWithAMissingOrMismatchedPiece(string defect, string message)
        {
            EditAndSave(COATED, template =>
            {
                switch (defect)
                {
                    case "no press": template.StrPress = null; break;
                    case "no color bar": template.StrColorBarFrontBottom = null; break;
                    case "no paper": template.StrPaperReflColName = null; break;
                    // Clearing sets every front slot to null, leaving no ink at all.
                    case "no ink": Array.Clear(template.ArrStrFrontInkColorNames, 0, template.ArrStrFrontInkColorNames.Length); break;
                    // Slot 4 is the fifth ink well, while slot 0 replaces the first process ink.
                    case "ink of another density status": SetFrontInk(template, 4, "Warm Red", "Spot Colors"); break;
                    case "non-XRGA ink": SetFrontInk(template, 0, "Cyan", "Uncoated Process"); break;
                    case "non-XRGA paper": template.StrPaperReflColName = "Uncoated White"; template.StrPaperReflLibName = "Uncoated Process"; break;
                    case "ink of another measurement condition": SetFrontInk(template, 4, "Green M3", "Spot Colors"); break;
                    case "paper of another measurement condition": template.StrPaperReflColName = "Coated White M3"; template.StrPaperReflLibName = "Spot Colors"; break;
                }
            });

            // Single() also fails if Save showed no message or more than one.
            StringAssert.StartsWith(message, m_shower.Messages.Single());
        }

        [Test]
        public void TestSaveRefusesFrontAndBackOfDifferentMeasurementConditions()
        {
            EditAndSave(PERFECTOR, template =>
            {
                template.StrBackPaperReflColName = "Coated White M3";
                template.StrBackPaperReflLibName = "Spot Colors";
                // The back inks are cleared first, so that only Green M3 and the M3 paper decide
                // the back's condition. The front keeps the template's eA pieces.
                Array.Clear(template.ArrStrBackInkColorNames, 0, template.ArrStrBackInkColorNames.Length);
                template.ArrStrBackInkColorNames[0] = "Green M3";
                template.ArrStrBackColorLibraryNames[0] = "Spot Colors";
            });

            StringAssert.StartsWith("The measurement condition of the top side (eA) does not match the measurement condition of the bottom side (M3)", m_shower.Messages.Single());
        }

        [Test]
        public void TestSaveMovesTheTemplateToTheSettingsAllItsTargetsShare()
        {
            // The spectral paper suits any settings, and the only ink was measured for DIN Vgc.
            EditAndSave(COATED, template =>
            {
                template.StrPaperReflColName = "Bright White Spectral";
                Array.Clear(template.ArrStrFrontInkColorNames, 0, template.ArrStrFrontInkColorNames.Length);
                SetFrontInk(template, 0, "Warm Red", "Spot Colors");
            });

            // No message means Save accepted the template. The stored template now carries DIN
            // Vgc, the density status of its only ink.
            CollectionAssert.IsEmpty(m_shower.Messages);
            Assert.AreEqual(EDensityStatus.DINVgc, LibraryFile.LoadProject(COATED).EDensityStatus);
        }

        [Test]
        public void TestOpeningATemplateOfAnotherCalibrationSpaceWarns()
        {
            // Cancel closes the editor without saving, so the warning shown on opening is the only
            // message.
            m_shower.Dialogs.Enqueue(form => UserActions.Click(form, "_btnCancel"));
            Act(EEditorAction.Edit, UNCOATED);

            StringAssert.Contains("does not match the calibration space of the system", m_shower.Messages.Single());
        }

        [Test]
        public void TestColorBarAndLocationOfEachSideAreSavedAndANewTemplateStartsFromTheLastLocations()
        {
            // The stored template is unchanged; only the bottom side is edited in the window.
            EditAndSave(PERFECTOR, template => { }, form =>
            {
                Control bottomSide = PerfectingSide(form, 1);
                UserActions.ClickItem(bottomSide, "_lstBoxColorbar", "G7 Dynamic 40 zones");
                UserActions.Click(bottomSide, "_btnTail");
            });
            Project saved = LibraryFile.LoadProject(PERFECTOR);
            // The top side was not touched, so it keeps its stored bar and the Top location.
            Assert.AreEqual("G7 Static 32 zones", saved.StrColorBarFrontBottom);
            Assert.AreEqual(EColorbarLocation.Top, saved.EColorBarLocationFront);
            Assert.AreEqual("G7 Dynamic 40 zones", saved.StrColorBarBackBottom);
            Assert.AreEqual(EColorbarLocation.Bottom, saved.EColorBarLocationBack);

            // Both start at Left, a value neither assertion expects, so the test fails if the
            // editor handler never runs.
            EColorbarLocation newTopLocation = EColorbarLocation.Left;
            EColorbarLocation newBottomLocation = EColorbarLocation.Left;
            m_shower.Dialogs.Enqueue(form => EnterName(form, "New Perfector"));
            m_shower.Dialogs.Enqueue(form =>
            {
                // A new template starts from the locations last saved: Top for the top side and
                // Bottom for the bottom side.
                UserActions.ClickItem(form, "_lstBoxPress", "Super Perfector 10-Colour 102 cm (5/5)");
                newTopLocation = ((IProjectTemplateControlView)form).TopColorBarLocation;
                newBottomLocation = ((IProjectTemplateControlView)form).BottomColorBarLocation;
                UserActions.Click(form, "_btnCancel");
            });
            Act(EEditorAction.Create);
            Assert.AreEqual(EColorbarLocation.Top, newTopLocation);
            Assert.AreEqual(EColorbarLocation.Bottom, newBottomLocation);
        }

        [Test]
        public void TestWideToleranceOfEachSideIsKept()
        {
            EditAndSave(PERFECTOR, template => { }, form =>
            {
                // Each side has its own tolerance box, and each is saved to its own field.
                UserActions.Type(PerfectingSide(form, 0), "_edtbxWideTolerance", "1.5");
                UserActions.Type(PerfectingSide(form, 1), "_edtbxWideTolerance", "2.25");
            });

            Project saved = LibraryFile.LoadProject(PERFECTOR);
            Assert.AreEqual(1.5, saved.dWideToleranceFactorFront);
            Assert.AreEqual(2.25, saved.dWideToleranceFactorBack);
        }

        #region Choosers

        /// <summary>In the paper chooser, the user picks the paper and clicks Save.</summary>
        private static Action<Form> PickPaper(string library, string paper)
        {
            return chooser =>
            {
                UserActions.ClickItem(chooser, "_lstBoxLibrary", library);
                UserActions.ClickItem(chooser, "_lstBoxTargets", paper);
                UserActions.Click(chooser, "_btnSave");
            };
        }

        /// <summary>In the ink chooser, the user puts each ink into its well and clicks OK.</summary>
        private static Action<Form> PickInks(string library, params string[] inks)
        {
            return chooser =>
            {
                for (int i = 0; i < inks.Length; i++)
                {
                    // Wells are named from 1, so ink i goes into well i + 1. Each well is clicked
                    // before its library and ink are picked.
                    UserActions.Click(chooser, "_inkWell" + (i + 1));
                    UserActions.ClickItem(chooser, "_lstBoxLibrary", library);
                    UserActions.ClickItem(chooser, "_lstBoxTargets", inks[i]);
                }
                UserActions.Click(chooser, "_btnOK");
            };
        }

        [Test]
        public void TestCreateRefusesEmptyAndTakenNamesThenSavesTheNewTemplate()
        {
            // The three name prompts are served in turn. The empty name and the taken Coated name
            // are refused; the third name is accepted and the editor opens.
            m_shower.Dialogs.Enqueue(form => EnterName(form, ""));
            m_shower.Dialogs.Enqueue(form => EnterName(form, COATED));
            m_shower.Dialogs.Enqueue(form => EnterName(form, "New Coated"));
            m_shower.Dialogs.Enqueue(form =>
            {
                UserActions.ClickItem(form, "_lstBoxPress", "Sheetfed 5-Colour 74 cm");
                Control side = UserActions.Find<Control>(form, "_pnlSheetSideInfo");
                UserActions.ClickItem(side, "_lstBoxColorbar", "G7 Dynamic 40 zones");
                // Each picker click opens its chooser at once, and the next queued handler serves
                // it: paper first, then inks, matching the order queued below.
                UserActions.Click(side, "_btnPaperPicker");
                UserActions.Click(side, "_btnInkPicker");
                UserActions.Click(form, "_btnSave");
            });
            m_shower.Dialogs.Enqueue(PickPaper("XRGA Process", "Coated White"));
            m_shower.Dialogs.Enqueue(PickInks("XRGA Process", "Cyan", "Magenta", "Yellow", "Black"));
            Act(EEditorAction.Create);

            Assert.AreEqual(2, m_shower.Messages.Count(message => message.Contains("already used")));
            Project created = LibraryFile.LoadProject("New Coated");
            Assert.AreEqual("Sheetfed 5-Colour 74 cm", created.StrPress);
            Assert.AreEqual("G7 Dynamic 40 zones", created.StrColorBarFrontBottom);
            Assert.AreEqual("Coated White", created.StrPaperReflColName);
            CollectionAssert.AreEqual(new[] { "Cyan", "Magenta", "Yellow", "Black" }, created.ArrStrFrontInkColorNames.Take(4));
            // A new template takes the default density status and illuminant, and the system's
            // current calibration space.
            Assert.AreEqual(ATSIIConstants.EDENSITYSTATUS, created.EDensityStatus);
            Assert.AreEqual(ATSIIConstants.ILLUMOBS, created.EIllObs);
            Assert.AreEqual(m_ats2IniFile.GetCurrentCalSpace(), created.CalSpaceType);
            CollectionAssert.Contains(ListedNames, "New Coated");
        }

        [Test]
        public void TestInkChooserShowsTheInkUnitsOfEachSide()
        {
            string[] front = null, back = null;
            m_shower.Dialogs.Enqueue(form =>
            {
                UserActions.Click(PerfectingSide(form, 0), "_btnInkPicker");
                UserActions.Click(PerfectingSide(form, 1), "_btnInkPicker");
                UserActions.Click(form, "_btnCancel");
            });
            // Each chooser handler records the well labels and cancels, so nothing is changed.
            m_shower.Dialogs.Enqueue(chooser => { front = InkWellLabels(chooser); UserActions.Click(chooser, "_btnCancel"); });
            m_shower.Dialogs.Enqueue(chooser => { back = InkWellLabels(chooser); UserActions.Click(chooser, "_btnCancel"); });
            Act(EEditorAction.Edit, PERFECTOR);

            // On the 5/5 perfecting press the top side's wells show units 6 to 10 and the bottom
            // side's wells show units 1 to 5.
            CollectionAssert.AreEqual(new[] { "6", "7", "8", "9", "10" }, front);
            CollectionAssert.AreEqual(new[] { "1", "2", "3", "4", "5" }, back);
        }

        private static string[] InkWellLabels(Form chooser)
        {
            // Wells 1 to NumberOfSlots exist in every chooser. Only the visible ones count, and
            // the first label of each well holds its unit number.
            return Enumerable.Range(1, (int)EJobInks.NumberOfSlots).Select(i => UserActions.Find<Control>(chooser, "_inkWell" + i))
                .Where(well => well.Visible).Select(well => well.Controls.OfType<ScalableLabel>().First().Text).ToArray();
        }

        [Test]
        public void TestInksChosenInTheInkChooserAreSavedAndTheLogosFollowThem()
        {
            // Each flag starts opposite to its expected value, so the test fails if a handler
            // never runs.
            bool bPantoneLiveBefore = true, bPantoneLiveAfter = false, bXrgaAfterPantoneLive = false, bXrgaAfterUncoatedInk = true;
            m_shower.Dialogs.Enqueue(form =>
            {
                bPantoneLiveBefore = ((IProjectTemplateControlView)form).PantoneLiveLogoVisible;
                // The click shows the chooser, served by the handler queued next, before it
                // returns. The flags read afterwards therefore see the chosen ink.
                UserActions.Click(UserActions.Find<Control>(form, "_pnlSheetSideInfo"), "_btnInkPicker");
                bPantoneLiveAfter = ((IProjectTemplateControlView)form).PantoneLiveLogoVisible;
                bXrgaAfterPantoneLive = UserActions.Find<Control>(form, "_xrgaLogo").Visible;
                UserActions.Click(form, "_btnSave");
            });
            m_shower.Dialogs.Enqueue(chooser =>
            {
                UserActions.Click(chooser, "_inkWell5");
                UserActions.ClickItem(chooser, "_lstBoxLibrary", "PantoneLIVE Brand Palette");
                UserActions.ClickItem(chooser, "_lstBoxTargets", "Brand Orange");
                UserActions.Click(chooser, "_btnOK");
            });
            Act(EEditorAction.Edit, COATED);
            m_shower.Dialogs.Enqueue(form =>
            {
                UserActions.Click(UserActions.Find<Control>(form, "_pnlSheetSideInfo"), "_btnInkPicker");
                bXrgaAfterUncoatedInk = UserActions.Find<Control>(form, "_xrgaLogo").Visible;
                // Cancel leaves the stored template as the first Save left it, so slot 4 still
                // holds Brand Orange below.
                UserActions.Click(form, "_btnCancel");
            });
            m_shower.Dialogs.Enqueue(PickInks("Uncoated Process", "Cyan"));
            Act(EEditorAction.Edit, COATED);

            Assert.IsFalse(bPantoneLiveBefore);
            Assert.IsTrue(bPantoneLiveAfter);
            Assert.IsTrue(bXrgaAfterPantoneLive);
            Assert.IsFalse(bXrgaAfterUncoatedInk);
            Assert.AreEqual("Brand Orange", LibraryFile.LoadProject(COATED).ArrStrFrontInkColorNames[4]);
        }

        [Test]
        public void TestPaperOfEachSideChosenInThePaperChooserIsSaved()
        {
            m_shower.Dialogs.Enqueue(form =>
            {
                UserActions.Click(PerfectingSide(form, 0), "_btnPaperPicker");
                UserActions.Click(PerfectingSide(form, 1), "_btnPaperPicker");
                UserActions.Click(form, "_btnSave");
            });
            // One chooser per side, in the order the sides' buttons were clicked: top, then
            // bottom.
            m_shower.Dialogs.Enqueue(PickPaper("XRGA Process", "Bright White Spectral"));
            m_shower.Dialogs.Enqueue(PickPaper("XRGA Process", "Bright White Spectral"));
            Act(EEditorAction.Edit, PERFECTOR);

            Project saved = LibraryFile.LoadProject(PERFECTOR);
            Assert.AreEqual("Bright White Spectral", saved.StrPaperReflColName);
            Assert.AreEqual("Bright White Spectral", saved.StrBackPaperReflColName);
        }

        [Test]
        public void TestProfilingTargetChosenInTheProfilingWindowIsSaved()
        {
            m_shower.Dialogs.Enqueue(form =>
            {
                UserActions.Click(form, "_btnProfiling");
                UserActions.Click(form, "_btnSave");
            });
            m_shower.Dialogs.Enqueue(viewer =>
            {
                UserActions.ClickItem(viewer, "_lstBoxTargets", "FOGRA51 (PSO Coated v3)");
                UserActions.Click(viewer, "_btnOK");
            });
            Act(EEditorAction.Edit, PERFECTOR);

            Assert.AreEqual(ProfilingTargets.GetProfilingTarget("FOGRA51 (PSO Coated v3)").Id, LibraryFile.LoadProject(PERFECTOR).iProfilingTargetID);
        }

        #endregion

        [Test]
        public void TestScoringOptionsButtonOpensTheScoringOptionsDialog()
        {
            // The panel shows the dialog modally itself; a timer acts as the user who closes it.
            bool bShown = false;
            Timer timer = new Timer { Interval = 50 };
            // The timer ticks on the UI thread while the modal dialog runs, and stops once it has
            // found and closed that dialog.
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.OfType<XRite.UI.TigerStudio.Dialogs.FrmScoringOptions>().FirstOrDefault();
                if (dialog != null)
                {
                    timer.Stop();
                    bShown = true;
                    dialog.Close();
                }
            };
            m_shower.Dialogs.Enqueue(form =>
            {
                // Started before the click, since the click does not return until the dialog is
                // closed.
                timer.Start();
                UserActions.Click(UserActions.Find<Control>(form, "_pnlSheetSideInfo"), "btnScoringOptions1");
                UserActions.Click(form, "_btnCancel");
            });
            Act(EEditorAction.Edit, COATED);

            Assert.IsTrue(bShown);
        }

        #region Check G7

        /// <summary>
        /// Opens the template, lets the user act on the sheet side's panel and click Check G7, and
        /// returns the answers shown.
        /// </summary>
        private System.Collections.Generic.List<string> CheckG7(string name, Func<Form, Control> side, params string[] colorBars)
        {
            m_shower.Dialogs.Enqueue(form =>
            {
                Control panel = side(form);
                // The panel's private _errorShower is replaced by the test shower, so that Check
                // G7's answers land in Messages. If that field is renamed, GetField returns null
                // and this line throws.
                typeof(PnlEditProjectSheetSide).GetField("_errorShower", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, m_shower);
                foreach (string colorBar in colorBars)
                {
                    UserActions.ClickItem(panel, "_lstBoxColorbar", colorBar);
                    // One Check G7 per color bar, so the answers come back in the order of the
                    // bars.
                    UserActions.Click(panel, "btnCheckG7");
                }
                UserActions.Click(form, "_btnCancel");
            });
            Act(EEditorAction.Edit, name);
            // The shower's own list is returned, holding every message of the run.
            return m_shower.Messages;
        }

        [Test]
        public void TestCheckG7AnswersForEachColorBar()
        {
            // Each answer is cut at " For dynamic", so only the part before any dynamic G7 detail
            // is compared.
            CollectionAssert.AreEqual(new[]
                {
                    "The project template is G7 compatible, for static and dynamic G7.",
                    "The project template is G7 compatible for static G7.",
                    "The project template is not G7 compatible: the color bar needs solids of the four CMYK inks.",
                    "The project template is not G7 compatible: the color bar needs a highlight range gray balance patch and CMYK tint patches.",
                    "The project template is not G7 compatible: the color bar needs the highlight range, highlight contrast and shadow contrast gray balance patches."
                },
                CheckG7(COATED, form => UserActions.Find<Control>(form, "_pnlSheetSideInfo"),
                    "G7 Dynamic 40 zones", "G7 Static 32 zones", "3-Colour Solids 24 zones", "CMYK Solids 32 zones", "CMYK Tints + Highlight Gray 32 zones")
                .Select(message => message.Split(new[] { " For dynamic" }, StringSplitOptions.None)[0]));
        }

        [TestCase(3, "The project template is not G7 compatible: it needs the four CMYK process inks.")]
        [TestCase(0, "No ink was selected")]
        public void TestCheckG7OfTheBottomSideNeedsItsFourProcessInks(int processInks, string answer)
        {
            Project template = LibraryFile.LoadProject(PERFECTOR);
            // Slots from processInks onward are emptied. A value of 3 keeps three process inks; 0
            // keeps none, which gives the no-ink answer instead.
            for (int i = processInks; i < template.ArrStrBackInkColorNames.Length; i++)
            {
                template.ArrStrBackInkColorNames[i] = null;
            }
            LibraryFile.StoreProject(template);

            CollectionAssert.AreEqual(new[] { answer }, CheckG7(PERFECTOR, form => PerfectingSide(form, 1), "G7 Dynamic 40 zones"));
        }

        #endregion

        [Test]
        public void TestPressChoiceShowsTheSidesAndTheZoneCountReachesTheZoneControl()
        {
            // The test runs as Verifier, set before the editor opens.
            ApplicationOptions.ApplicationType = EApplicationType.Verifier;
            // The flags start opposite to their expected values, so the test fails if the handler
            // never runs.
            bool bPerfectorSides = false, bSheetfedSides = true;
            string zones = null;
            m_shower.Dialogs.Enqueue(form =>
            {
                bPerfectorSides = UserActions.Find<Control>(form, "_perfectingSheetInfo").Visible && !UserActions.Find<Control>(form, "_pnlSheetSideInfo").Visible;
                UserActions.ClickItem(form, "_lstBoxPress", "Sheetfed 5-Colour 74 cm");
                bSheetfedSides = UserActions.Find<Control>(form, "_perfectingSheetInfo").Visible;
                Control zoneControl = UserActions.Find<Control>(UserActions.Find<Control>(form, "_pnlSheetSideInfo"), "_pnlGripperTailZoneControl");
                // For the 74 cm sheetfed press the zone control shows a single label, Zones 1 -
                // 23.
                zones = zoneControl.Controls.OfType<ScalableLabel>().Single().Text;
                UserActions.Click(form, "_btnCancel");
            });
            Act(EEditorAction.Edit, PERFECTOR);

            Assert.IsTrue(bPerfectorSides);
            Assert.IsFalse(bSheetfedSides);
            Assert.AreEqual("Zones 1 - 23", zones);
        }
    }
}
