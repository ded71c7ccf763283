/*
 * Each test writes a part file into a temporary folder and starts a new main window on it through
 * Start. The file's fixed test lines are constants, so a test can swap one of them for another
 * line before starting. The checks read the static lists of GlobalVariableService and the list
 * boxes of the test-program window. Context-menu and menu handlers are reached by reflection after
 * Select has set the row. Message boxes are answered through MessageBoxes.Answer, and the edit
 * dialog through a timer. The collection attribute keeps these tests from running alongside others
 * that share the static state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BranoRex.Schematics;
using Model.Enums;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// The program started with a part file: frmMain opens it into the test-program window, saves
    /// it, and changes its test lists from the context menu.
    /// </summary>
    [Collection("GlobalVariableService")]
    public class ProgramStartTests : IDisposable
    {
        /// <summary>
        /// Each of these four lines occurs exactly once in the part file, so string.Replace on one
        /// of them changes only that test. The two R lines differ in terminals and limit, and so do
        /// the two LS lines.
        /// </summary>
        private const string LineLS = "LS, VVA, 100.0000m, 1.0000k, S, H1, L1, 5.0000n, 10.0000m, 20.0000m, 5.0000n";
        private const string LineR = "R, PN, M, S1, S2, 0.0000, 10.0000, -05.00, 05.00, **********";
        private const string LineRAudit = "R, PN, M, H1, L1, 0.0000, 20.0000, -05.00, 05.00, **********";
        private const string LineLSDiagnostic = "LS, VVA, 100.0000m, 1.0000k, S, S1, S2, 5.0000n, 10.0000m, 20.0000m, 5.0000n";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, and
        /// Dispose deletes it with all its contents.
        /// </summary>
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "branorex-start-" + Guid.NewGuid().ToString("N"));
        private readonly string _strPart;
        /// <summary>
        /// Null until Start runs; Start may run several times in one test and disposes the window
        /// it replaces.
        /// </summary>
        private frmMain _main;

        public ProgramStartTests()
        {
            Directory.CreateDirectory(_strFolder);
            _strPart = Path.Combine(_strFolder, "PART1.atp");
            // Error codes are numbered across the general and then the audit tests: code 1 belongs
            // to the general LS test, and code 3 to the single audit test that follows the two
            // general ones.
            File.WriteAllText(_strPart, string.Join(Environment.NewLine,
                "[Definition]", "", "[Part]", "", "PART1", "", "[Fixture]", "", "FIX1", "",
                "[Schematic]", "",
                "1, PLATFORM, 1, H1, 1", "1, PLATFORM, 1, L1, 2", "1, CORE, 2, S1, 3", "1, CORE, 2, S2, 4", "1, CORE, 3, CORE1, 5", "",
                "[Header]", "", "00000000000000", "", "[Bins]", "",
                "[Listing]", "", LineLS, LineR, "",
                "[Audit]", "", "5", "", LineRAudit, "",
                "[Diagnostic]", "", LineLSDiagnostic, "",
                "[Error Codes]", "", "1, FF0000, E1", "3, 00FF00, E3", "",
                "[Custom Text]", "", "FALSE", "", "*", "*", "*", "*", "*", "*", "*", ""));
        }

        public void Dispose()
        {
            // The null check covers a test that failed before Start.
            _main?.Dispose();
            Directory.Delete(_strFolder, true);
        }

        /// <summary>
        /// Starts the main window as Program.Main does, with the part file as its argument.
        /// </summary>
        private frmTestProgram Start(string part)
        {
            // Resets the static test lists and schematic, so a second Start within a test reads
            // only the file.
            GlobalVariableService.Initialize();
            _main?.Dispose();
            _main = new frmMain(part);
            _main.Show();
            Application.DoEvents();
            // Single throws unless exactly one test-program window is open.
            return _main.MdiChildren.OfType<frmTestProgram>().Single();
        }

        [Fact]
        public void StartWithAPartFileShowsItsTests()
        {
            frmTestProgram program = Start(_strPart);

            Assert.Equal("PART1 - Mellato Test Program Editor", _main.Text);
            Assert.Single(_main.MdiChildren.OfType<frmSchematicEditor>());
            Assert.Equal(new[] { EnumTestType.LS, EnumTestType.R }, GlobalVariableService.TestTakenListGeneral.Select(t => t.EnmTestType).ToArray());
            Assert.Equal(2, program.lbxTestsTakenGeneral.Items.Count);
            // E1 is numbered 1, so it shows on row 0; the R test (number 2) has no code.
            Assert.Contains("Error Code: E1", (string)program.lbxTestsTakenGeneral.Items[0]);
            Assert.DoesNotContain("Error Code", (string)program.lbxTestsTakenGeneral.Items[1]);
            // E3 is numbered 3, the first audit test after the two general ones.
            Assert.Contains("Error Code: E3", (string)Assert.Single(program.lbxTestsTakenAudit.Items.Cast<object>()));
            Assert.Single(program.lbxTestsTakenDiagnostic.Items);
            // Empty entries are dropped; CORE1 is not among the terminals returned.
            Assert.Equal(new[] { "H1", "L1", "S1", "S2" }, program.GetTerminals().Where(t => t != "").OrderBy(t => t).ToArray());
        }

        [Fact]
        public void SaveThenOpenGivesTheSamePart()
        {
            frmTestProgram program = Start(_strPart);
            using (var editor = new frmSchematicEditor())
                editor.Action<SchematicPart>(MasterCanvas.Tool.Screen, new SchematicScreen(CoreSide.Right, 4, "SCRN1", 6));
            // The output is taken before saving, so it can be compared with the output of the
            // reopened file.
            string before = program.Output();
            string name = "PART1";

            program.Save(false, out bool saved, ref name);

            Assert.True(saved);
            // The saved file holds exactly the text that the save left in FileOutput.
            Assert.Equal(GlobalVariableService.FileOutput, File.ReadAllText(_strPart));
            string schematic = string.Join("|", GlobalVariableService.Schematic.Nodes.Select(n => n.ToString()));
            // Start reinitialises the global state, so the comparisons below are against what was
            // read back from disk.
            program = Start(_strPart);
            Assert.Equal(before, program.Output());
            Assert.Equal(schematic, string.Join("|", GlobalVariableService.Schematic.Nodes.Select(n => n.ToString())));
            Assert.Equal(CoreSide.Right, GlobalVariableService.Schematic.Screens.Single().CoreSide);
        }

        [Fact]
        public void ContextMenuMovesDuplicatesAndDeletesTestsWithTheirErrorCodes()
        {
            frmTestProgram program = Start(_strPart);
            program.SelectedTab = "GeneralTests";

            // Move the first test down: its error code goes with it to test number 2.
            Select(program, program.lbxTestsTakenGeneral, 0);
            Click(program, "moveTestDownToolStripMenuItem_Click");
            Assert.Equal("R|LS", Codes());
            // An error-code line reads test number, colour, code; moving LS to position 2
            // renumbers its code.
            Assert.Equal("2, FF0000, E1", GlobalVariableService.TestTakenListGenErrorColorCode.Single().FileOutput);
            Assert.Contains("Error Code: E1", (string)program.lbxTestsTakenGeneral.Items[1]);

            // And back up.
            Select(program, program.lbxTestsTakenGeneral, 1);
            Click(program, "moveTestUpToolStripMenuItem_Click");
            Assert.Equal("LS|R", Codes());
            Assert.Equal(1, GlobalVariableService.TestTakenListGenErrorColorCode.Single().TestNumber);

            // Duplicate the first test: the copy follows it with its error code, and the audit
            // test's code moves from number 3 to 4.
            Select(program, program.lbxTestsTakenGeneral, 0);
            Click(program, "duplicaToolStripMenuItem_Click");
            Assert.Equal("LS|LS|R", Codes());
            // The copy at position 2 gets its own E1, and the audit code goes from 3 to 4 because
            // there are now three general tests.
            Assert.Equal(new[] { 1, 2 }, GlobalVariableService.TestTakenListGenErrorColorCode.Select(c => c.TestNumber).ToArray());
            Assert.Equal(4, GlobalVariableService.TestTakenListAudErrorColorCode.Single().TestNumber);
            Assert.Equal(3, program.lbxTestsTakenGeneral.Items.Count);

            // Delete the copy (Program > Delete Test): the numbers close up again.
            Select(program, program.lbxTestsTakenGeneral, 1);
            // Deleting goes through the main window's menu handler, not through the test-program
            // context menu.
            _main.GetType().GetMethod("mnuProgramDeleteTest_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, new object[] { null, EventArgs.Empty });
            Assert.Equal("LS|R", Codes());
            Assert.Equal(new[] { 1 }, GlobalVariableService.TestTakenListGenErrorColorCode.Select(c => c.TestNumber).ToArray());
            Assert.Equal(3, GlobalVariableService.TestTakenListAudErrorColorCode.Single().TestNumber);

            // Duplicate a test whose next test has an error code too: each code stays with its test.
            GlobalVariableService.TestTakenListGenErrorColorCode.Add(TestProgramService.ExtractGenErrorColorcode("2,0000FF,E2"));
            Select(program, program.lbxTestsTakenGeneral, 0);
            Click(program, "duplicaToolStripMenuItem_Click");
            Assert.Equal("1 E1|2 E1|3 E2", string.Join("|", GlobalVariableService.TestTakenListGenErrorColorCode.Select(c => c.TestNumber + " " + c.ErrorCode)));

            // Deselect clears the selection of every list.
            Select(program, program.lbxTestsTakenAudit, 0);
            // Only the audit row is selected here, yet both lists must come out cleared.
            Click(program, "DeselectToolStripMenuItem_Click");
            Assert.Equal(-1, program.lbxTestsTakenGeneral.SelectedIndex);
            Assert.Equal(-1, program.lbxTestsTakenAudit.SelectedIndex);
        }

        /// <summary>
        /// Program > Edit Test opens the selected test with its own values: saved unchanged, its
        /// line stays (WATX has min/max limits, STRX a limit list; a surge test with its
        /// compensation off), and a load compensation keeps its name in the list.
        /// </summary>
        [Theory]
        [InlineData("GeneralTests", "WATX, VA, 20.0000, 300.0000, F, H1, L1, 5.0000, 400.0000m, 9.0000, 1.0000")]
        [InlineData("AuditTests", "STRX, LA, 20.0000, 300.0000, 9.0000, H1, L1, 5.0000, 400.0000m, **********")]
        [InlineData("DiagnosticTests", "SURG, VA, 3.0000k, 50.0000, 0.0000, H1, L1, 5.0000m, 2.0000m, 60.0000, **********")]
        public void EditTestSavedUnchangedKeepsItsLine(string tab, string line)
        {
            // Replaces the last test of the chosen tab's section; the nested condition picks the
            // constant found in that section.
            File.WriteAllText(_strPart, File.ReadAllText(_strPart).Replace(tab == "GeneralTests" ? LineR : tab == "AuditTests" ? LineRAudit : LineLSDiagnostic, line));
            frmTestProgram program = Start(_strPart);
            // Set after Start, so the Initialize call inside Start comes before it.
            GlobalVariableService.ExternalSource.SourceType = "AC";
            program.SelectedTab = tab;
            ListBox list = tab == "GeneralTests" ? program.lbxTestsTakenGeneral : tab == "AuditTests" ? program.lbxTestsTakenAudit : program.lbxTestsTakenDiagnostic;
            // The replaced line is the last row of its list.
            list.SelectedIndex = list.Items.Count - 1;
            int ticks = 0;

            // The edit handler does not return while its dialog is open; this Windows Forms timer
            // ticks on the UI thread during the dialog's message loop.
            using (var save = new Timer { Interval = 100 })
            {
                // Save once; a dialog still open after that (refused) is closed.
                save.Tick += (s, e) =>
                {
                    FormTest dialog = Application.OpenForms.OfType<FormTest>().FirstOrDefault(f => f.Visible);
                    // ticks rises only when a visible dialog is found. The first such tick clicks
                    // Save; any later tick closes a dialog still open. A tick before the dialog
                    // appears does nothing.
                    if (dialog != null && ticks++ == 0)
                    {
                        ((Button)dialog.Controls.Find("btnSave", true)[0]).PerformClick();
                    }
                    else
                    {
                        dialog?.Close();
                    }
                };
                save.Start();
                // An empty result means the edit raised no message box.
                Assert.Empty(MessageBoxes.Answer(() => _main.GetType().GetMethod("mnuProgramEditTest_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main, new object[] { null, EventArgs.Empty })));
            }

            dynamic edited = tab == "GeneralTests" ? (object)GlobalVariableService.TestTakenListGeneral.Last() : tab == "AuditTests" ? (object)GlobalVariableService.TestTakenListAudit.Last() : GlobalVariableService.TestTakenListDiagnostic.Last();
            Assert.Equal(line, (string)edited.FileOutput);
            // Only a line without a trailing asterisk shows the load compensation: the WATX line
            // (ending 1.0000) does, while the STRX and SURG lines do not.
            Assert.Equal(!line.EndsWith("*"), ((string)list.Items[list.Items.Count - 1]).Contains("Load Compensation: 1W"));
        }

        [Fact]
        public void OpenWarnsOfAHighVoltageTestOnAnXTestNodeAndRefusesObsoleteTests()
        {
            string text = File.ReadAllText(_strPart);
            // The general R becomes an MAGX and the audit R becomes an IR, both on H1 and L1.
            File.WriteAllText(_strPart, text.Replace(LineR, "MAGX, VVA, 10.0000, 50.0000, S, H1, L1, 0.0000, 10.0000m, 20.0000m, 50.0000m")
                                            .Replace(LineRAudit, "IR, GN, 500.0000, F, H1, L1, 0.0000, 10.0000M, **********"));

            string messages = string.Join("\n", MessageBoxes.Answer(() => Start(_strPart)));

            Assert.Contains("high voltage test", messages);
            // The warning does not drop the test: MAGX stays in the general list.
            Assert.Equal(new[] { EnumTestType.LS, EnumTestType.MAGX }, GlobalVariableService.TestTakenListGeneral.Select(t => t.EnmTestType).ToArray());

            // A general IR whose low terminal is a node of a VOCX's second pair is such a conflict too.
            File.WriteAllText(_strPart, text.Replace(LineR, "IR, GN, 500.0000, F, H1, S1, 0.0000, 10.0000M, **********" + Environment.NewLine
                + "VOCX, AVN, 10.0000, 50.0000, F, L1, S2, S1, S2, 0.0000, 100.0000m, 20.0000, X, **********"));
            Assert.Contains("high voltage test", string.Join("\n", MessageBoxes.Answer(() => Start(_strPart))));

            // DCRT is refused as no longer existing.
            File.WriteAllText(_strPart, text.Replace(LineR, "DCRT, GN, 500.0000, F, H1, L1, 0.0000, 10.0000M, **********"));
            messages = string.Join("\n", MessageBoxes.Answer(() => Start(_strPart)));

            Assert.Contains("does not exist anymore", messages);
            // The whole general list is empty, LS included, and the title starts with an asterisk.
            Assert.Empty(GlobalVariableService.TestTakenListGeneral);
            Assert.Equal("*UNTITLED - Mellato Test Program Editor", _main.Text);
        }

        [Fact]
        public void OpenWarnsOfAFileThatIsNoPartAndOfTestsWithoutAFixture_AndTitlesANamelessPartUntitled()
        {
            string text = File.ReadAllText(_strPart);
            File.WriteAllText(_strPart, "not a part file");
            // Only the first message box is compared.
            Assert.Equal(MainWindow.Resource("NoTestProgram"), MessageBoxes.Answer(() => Start(_strPart)).First());

            // Removing FIX1 leaves the [Fixture] section with no name.
            File.WriteAllText(_strPart, text.Replace("FIX1", ""));
            Assert.Equal(MainWindow.Resource("FixtureNameUnspecified"), MessageBoxes.Answer(() => Start(_strPart)).First());

            // A part with no name under [Part] is titled UNTITLED.
            File.WriteAllText(_strPart, text.Replace("PART1", ""));
            MessageBoxes.Answer(() => Start(_strPart));
            Assert.Equal("UNTITLED - Mellato Test Program Editor", _main.Text);
        }

        private static string Codes()
        {
            return string.Join("|", GlobalVariableService.TestTakenListGeneral.Select(t => t.EnmTestType));
        }

        /// <summary>
        /// Selects a row as the right mouse button does before the context menu opens.
        /// </summary>
        private static void Select(frmTestProgram program, ListBox list, int index)
        {
            list.SelectedIndex = index;
            // The context-menu handlers take their row from the non-public TestIndex property, so
            // it is set together with SelectedIndex.
            typeof(frmTestProgram).GetProperty("TestIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(program, index);
        }

        private static void Click(frmTestProgram program, string handler)
        {
            // Handlers are called with a null sender and empty event arguments; a wrong handler
            // name makes GetMethod return null, and the call then throws.
            typeof(frmTestProgram).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(program, new object[] { null, EventArgs.Empty });
        }
    }
}
