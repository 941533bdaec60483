/*
 * Runs each library job (duplicate, rename, delete, export and import) the way a user would, then
 * checks the library file and the list. Each test first loads m_shower with what the user would
 * give: names typed into forms, button clicks, Yes/No/Cancel answers or a file name. Only then
 * does it call Act. Results are read back through LibraryFile, and through FileOfTemplates for
 * other .jtl files, and compared with ListedNames. CollectionAssert.AreEqual compares in order, so
 * these tests also fix the order of the list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.Editors;
using JobData;
using NUnit.Framework;
using XRite.Utility.Application;

namespace JobTypeLibrary.Tests
{
    /// <summary>
    /// The jobs of the library window on the real template store: each test acts as the user does
    /// and checks what the library file and the list hold afterwards.
    /// </summary>
    [TestFixture]
    public class TestLibraryJobs : LibraryTestFixture
    {
        [Test]
        public void TestListShowsTheTemplatesOfTheLibraryFile()
        {
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR, UNCOATED }, ListedNames);
        }

        [Test]
        public void TestDuplicateSavesACopyUnderTheNewName()
        {
            // Dialogs is a queue, so this name entry handles the first form shown and the save
            // click the next one.
            m_shower.Dialogs.Enqueue(form => EnterName(form, "Coated Copy"));
            m_shower.Dialogs.Enqueue(form => UserActions.Click(form, "_btnSave"));
            Act(EEditorAction.Duplicate, COATED);

            Project original = LibraryFile.LoadProject(COATED);
            Project copy = LibraryFile.LoadProject("Coated Copy");
            Assert.AreEqual(original.StrColorBarFrontBottom, copy.StrColorBarFrontBottom);
            CollectionAssert.AreEqual(original.ArrStrFrontInkColorNames, copy.ArrStrFrontInkColorNames);
            // A separate ID proves the copy is stored as its own record, not as a second name for
            // the original.
            Assert.AreNotEqual(original.iProjectID, copy.iProjectID);
            CollectionAssert.Contains(ListedNames, "Coated Copy");
        }

        [Test]
        public void TestDuplicateOfATemplateWithAProfilingTargetIsRefusedInZoneControl()
        {
            // In zone control, duplicating PERFECTOR is expected to be refused with a message.
            ApplicationOptions.ApplicationType = EApplicationType.eZoneControl;
            m_shower.Dialogs.Enqueue(form => EnterName(form, "Perfector Copy"));
            Act(EEditorAction.Duplicate, PERFECTOR);

            // Single() also fails if there is no message or more than one, so exactly one refusal
            // is expected.
            StringAssert.Contains("cannot be duplicated", m_shower.Messages.Single());
            // The file itself is read, not the list, to prove that no copy was stored.
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR, UNCOATED }, LibraryFile.ListProjectNames());
        }

        [Test]
        public void TestRenameRefusesATakenNameThenRenames()
        {
            // The first name entered is already taken by UNCOATED, so the job must refuse it and
            // take the second entry.
            m_shower.Dialogs.Enqueue(form => EnterName(form, UNCOATED));
            m_shower.Dialogs.Enqueue(form => EnterName(form, "Sheetfed Coated"));
            Act(EEditorAction.Rename, COATED);

            StringAssert.Contains("already used", m_shower.Messages.Single());
            // The renamed record still holds the coated template's press, so the rename moved the
            // template and did not make a new one.
            Assert.AreEqual("Sheetfed 5-Colour 74 cm", LibraryFile.LoadProject("Sheetfed Coated").StrPress);
            // The new name is expected where COATED stood, at the head of the list.
            CollectionAssert.AreEqual(new[] { "Sheetfed Coated", PERFECTOR, UNCOATED }, ListedNames);
        }

        [Test]
        public void TestDeleteAfterYesRemovesTheTemplate()
        {
            // This answers Yes to the delete confirmation.
            m_shower.YesNoAnswer = true;
            Act(EEditorAction.Delete, UNCOATED);

            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR }, LibraryFile.ListProjectNames());
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR }, ListedNames);
        }

        [Test]
        public void TestExportWritesTheTemplateToAJtlFile()
        {
            m_shower.FileName = m_configurationSettings.GetDataFilePath("export.jtl");
            Act(EEditorAction.Export, PERFECTOR);

            // The exported file is opened as a template file in its own right, so what is checked
            // is what was written to it.
            Project exported = FileOfTemplates(m_shower.FileName).LoadProject(PERFECTOR);
            Assert.AreEqual("Coated White", exported.StrBackPaperReflColName);
            // The profiling target ID must come through the export unchanged.
            Assert.AreEqual(LibraryFile.LoadProject(PERFECTOR).iProfilingTargetID, exported.iProfilingTargetID);
        }

        [Test]
        public void TestImportAddsNewTemplatesAndAsksAboutEachNameClash()
        {
            // The file holds a new template and three whose names clash, answered Yes
            // (overwrite), No (import under a new name) and Cancel (skip).
            m_shower.FileName = m_configurationSettings.GetDataFilePath("import.jtl");
            // The import file is built from the library's own templates: three with clashing names
            // and the heatset press, plus one new name.
            XMLProjectDataSource file = FileOfTemplates(m_shower.FileName);
            foreach (string name in new[] { COATED, UNCOATED, PERFECTOR })
            {
                Project project = LibraryFile.LoadProject(name);
                project.StrPress = "Heatset Web 8-Unit (4/4)";
                file.StoreProject(project);
            }
            Project newTemplate = LibraryFile.LoadProject(COATED);
            newTemplate.StrName = "Web Coated";
            file.StoreProject(newTemplate);
            m_shower.YesNoCancelAnswers.Enqueue(DialogResult.Yes);
            m_shower.YesNoCancelAnswers.Enqueue(DialogResult.No);
            m_shower.YesNoCancelAnswers.Enqueue(DialogResult.Cancel);
            // Only the No answer asks for a new name, so exactly one name entry is queued.
            m_shower.Dialogs.Enqueue(form => EnterName(form, "Web Uncoated"));
            Act(EEditorAction.Import);

            // "Web Uncoated" comes from the No answer and "Web Coated" is the new template; the
            // clashing names appear once each.
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR, UNCOATED, "Web Uncoated", "Web Coated" }, ListedNames);
            // The results trace the answers in order: Yes overwrote COATED's press, No left
            // UNCOATED's press, and Cancel left PERFECTOR untouched.
            Assert.AreEqual("Heatset Web 8-Unit (4/4)", LibraryFile.LoadProject(COATED).StrPress);
            Assert.AreEqual("Sheetfed 5-Colour 74 cm", LibraryFile.LoadProject(UNCOATED).StrPress);
            Assert.AreEqual("Super Perfector 10-Colour 102 cm (5/5)", LibraryFile.LoadProject(PERFECTOR).StrPress);
        }

        /// <summary>
        /// One case is well-formed XML with no templates and the other is not XML at all; each must
        /// give its own message.
        /// </summary>
        [TestCase("<ProjectTemplates />", "No Project Templates found in file.")]
        [TestCase("not a template file", "Could not import")]
        public void TestImportOfAFileWithoutTemplatesChangesNothing(string content, string message)
        {
            m_shower.FileName = m_configurationSettings.GetDataFilePath("import.jtl");
            File.WriteAllText(m_shower.FileName, content);
            Act(EEditorAction.Import);

            StringAssert.Contains(message, m_shower.Messages.Single());
            CollectionAssert.AreEqual(new[] { COATED, PERFECTOR, UNCOATED }, LibraryFile.ListProjectNames());
        }
    }
}
