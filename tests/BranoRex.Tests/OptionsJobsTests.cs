/*
 * Drives option dialogs through a MainWindow helper that starts a part from one test line, clicks
 * menu handlers by name and saves or reopens the part file. Each test sets values in a dialog
 * found by name among the open forms, presses its buttons, then checks the saved .atp file, the
 * settings class or the ExternalSource.xml file. The results come back through files and globals,
 * so a dialog must be OK'd before the part is saved.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BranoRex.Menu.Part;
using BranoRex.Menu.Program;
using Service;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// Program > Options, Part > Program Options Batch View, Setup > External Sources and Setup >
    /// Communications, run from the main window on a part file.
    /// </summary>
    [Collection("StandInTester")]
    public class OptionsJobsTests : IDisposable
    {
        /// <summary>
        /// The one test line every part here starts from, handed to Start as text.
        /// </summary>
        private const string ResistanceTest = "R, PN, M, H1, H2, 0.0000, 10.0000, -05.00, 05.00, **********";

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// window, and Dispose frees it.
        /// </summary>
        private readonly MainWindow _main = new MainWindow();

        public void Dispose()
        {
            _main.Dispose();
        }

        /// <summary>
        /// Searches nested controls too, and Single throws when the name is missing or appears
        /// twice.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Part > Save of the part the main window shows.</summary>
        private static void Save(frmTestProgram program)
        {
            string name = "P1";
            // The name goes by ref and is set to P1 beforehand; the batch view test expects the
            // file P1.atp.
            program.Save(false, out bool saved, ref name);
            Assert.True(saved);
        }

        /// <summary>
        /// Program > Options: operator numbering, stop on fail, results printing of failed parts,
        /// Kelvin pre-check diagnostics, AQL of 25 parts and a fixture id, then OK.
        /// </summary>
        private void SetOptions()
        {
            _main.Click("mnuProgramOptions_Click");
            // Looked up by form name, so the click must leave the dialog open for the lines below
            // to reach it.
            Form form = Application.OpenForms["frmProgramOption"];
            Find<CheckBox>(form, "chkOperatorNumbering").Checked = true;
            Find<CheckBox>(form, "chkStopOnFail").Checked = true;
            // Index 2 shows as "Parts Failed" when the dialog is reopened and in the batch view;
            // index 1 of the Kelvin list shows as "Diagnostics".
            Find<ComboBox>(form, "cmbResultsPrinting").SelectedIndex = 2;
            Find<ComboBox>(form, "cmbKelvinPreCheckUp").SelectedIndex = 1;
            Find<CheckBox>(form, "chkAqlEnable").Checked = true;
            Find<CheckBox>(form, "chkAqlNumber").Checked = true;
            // 25 comes back as the AQL number in the reopened dialog, in the batch view column and
            // in the line after the header flags.
            Find<NumericUpDown>(form, "nudAqlNumber").Value = 25;
            Find<TextBox>(form, "txtFixtureId").Text = "FX-7";
            Find<Button>(form, "btnOk").PerformClick();
        }

        [Fact]
        public void ProgramOptions_SetInTheDialog_ReachTheSavedHeader_AndComeBackOnOpen()
        {
            frmTestProgram program = _main.Start(ResistanceTest);
            SetOptions();
            Save(program);

            // Blank lines are dropped so that the header, its two lines and [Bins] sit at
            // consecutive indices.
            string[] atp = File.ReadAllLines(_main.Part).Where(x => x != "").ToArray();
            int header = Array.IndexOf(atp, "[Header]");
            Assert.Equal(new[] { "1001300010001D", "1,25,0,0", "[Bins]" }, atp.Skip(header + 1).Take(3));
            Assert.Equal("FX-7", atp[Array.IndexOf(atp, "[Fixture]") + 1]);

            // Reopening the part means the dialog below shows the options as they come back on
            // open, not only the values set before saving.
            _main.Open();
            _main.Click("mnuProgramOptions_Click");
            // Disposed even when an assertion fails, so no dialog stays open for the next test.
            using (Form form = Application.OpenForms["frmProgramOption"])
            {
                Assert.True(Find<CheckBox>(form, "chkOperatorNumbering").Checked);
                Assert.False(Find<CheckBox>(form, "chkSerialNumbering").Checked);
                Assert.True(Find<CheckBox>(form, "chkStopOnFail").Checked);
                Assert.Equal("Parts Failed", Find<ComboBox>(form, "cmbResultsPrinting").Text);
                Assert.Equal("Diagnostics", Find<ComboBox>(form, "cmbKelvinPreCheckUp").Text);
                Assert.Equal(25, Find<NumericUpDown>(form, "nudAqlNumber").Value);
                Assert.Equal("FX-7", Find<TextBox>(form, "txtFixtureId").Text);

                // Cancel leaves the options as they were.
                Find<CheckBox>(form, "chkSerialNumbering").Checked = true;
                Find<Button>(form, "btnCancel").PerformClick();
            }
            // Checked on the global options rather than on the dialog, which Cancel has already
            // closed.
            Assert.False(GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering);
        }

        [Fact]
        public void BatchView_OfAFolderWithTwoPartFiles_ShowsTwoRowsWithTheirOptions()
        {
            frmTestProgram program = _main.Start(ResistanceTest);
            // Copied before SetOptions, so P0.atp keeps the default options: FIX1 and Off in every
            // checked column.
            File.Copy(_main.Part, Path.Combine(_main.Folder, "P0.atp"));
            SetOptions();
            Save(program);
            // Not an .atp file, so it must add no row; the grid must hold exactly P0 and P1, in
            // that order.
            File.WriteAllText(Path.Combine(_main.Folder, "notes.txt"), "not a part");

            using (BatchView view = new BatchView())
            {
                view.ShowData(_main.Folder);
                view.Show();
                view.AutoResizeCol();

                DataGridView grid = Find<DataGridView>(view, "dgvBatchView");
                // Reads the named cell of every row in grid order, so each assertion compares P0
                // then P1.
                Func<string, object[]> column = name => grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[name].Value).ToArray();
                Assert.Equal(new object[] { "P0.atp", "P1.atp" }, column("colFile"));
                Assert.Equal(new object[] { "FIX1", "FX-7" }, column("colFixture"));
                Assert.Equal(new object[] { "Off", "On" }, column("colOperatorNumbering"));
                Assert.Equal(new object[] { "Off", "Parts Failed" }, column("colResultsPrinting"));
                Assert.Equal(new object[] { "Off", "25" }, column("colAqlNumber"));
                Assert.Equal(new object[] { "Off", "Diagnostics" }, column("colKelvinPreCheckUp"));
            }
        }

        [Fact]
        public void Communications_ThePortOkdInTheDialog_IsThePortTheSettingsGiveAtTheNextStart()
        {
            _main.Start(ResistanceTest);
            _main.Click("mnuSetupCommunications_Click");
            Form form = Application.OpenForms["frmCommunications"];
            Find<ComboBox>(form, "cmbPort").SelectedItem = MainWindow.Port;
            Find<Button>(form, "btnOk").PerformClick();

            // A new instance loads the settings afresh, as the next start does.
            Type settings = typeof(frmMain).Assembly.GetType("BranoRex.Properties.Settings");
            Assert.Equal(MainWindow.Port, settings.GetProperty("Port").GetValue(Activator.CreateInstance(settings, true)));
        }

        [Fact]
        public void ExternalSource_SavedInTheDialog_ReachesTheAtpAndTheXml_AndAnEmptyNameIsRefused()
        {
            // ExternalSource.xml lives in the user's application-data folder.
            string xdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The XML goes under the part folder for this test only; the finally block puts the
            // variable back.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_main.Folder, "config"));
            try
            {
                frmTestProgram program = _main.Start(ResistanceTest);
                string xml = Path.Combine(_main.Folder, "config", "External Source (AT Editor)", "ExternalSource.xml");

                _main.Click("externalSourcToolStripMenuItem_Click");
                Form form = Application.OpenForms["ExternalSources"];
                Find<Button>(form, "btnNew").PerformClick();
                // Answer returns the texts of the message boxes raised by the action: saving with
                // no name must raise exactly the one about a missing name and write no entry.
                Assert.Equal(new[] { MainWindow.Resource("SourceMustHaveName") },
                    MessageBoxes.Answer(() => Find<Button>(form, "btnSave").PerformClick()));
                Assert.Empty(XDocument.Load(xml).Root.Elements());

                Find<TextBox>(form, "txtSourceType").Text = "AMP-1";
                Find<TextBox>(form, "txtBaseType1").Text = "10";
                Find<Button>(form, "btnSave").PerformClick();
                Find<Button>(form, "btnOk").PerformClick();
                Save(program);

                XElement saved = XDocument.Load(xml).Root.Elements("Data").Single();
                Assert.Equal(new[] { "AMP-1", "Amplifier / Analog Control", "10", "20" },
                    new[] { "SourceType", "Type", "strtxtBaseType1", "Sec" }.Select(x => (string)saved.Element(x)));
                string[] atp = File.ReadAllLines(_main.Part).Where(x => x != "").ToArray();
                Assert.Equal("AMP-1,1,10,0,0,10,C,20,0", atp[Array.IndexOf(atp, "[External Source]") + 1]);

                // A part naming that source with another type and ratio, opened twice: the entry
                // takes the new type's layout and ratio.
                File.WriteAllText(_main.Part, File.ReadAllText(_main.Part).Replace("AMP-1,1,10,0,0,10,C,20,0", "AMP-1,2,0,5,50,10,C,30,0"));
                // Opening twice must raise no message box, and the file must still hold a single
                // Data entry.
                Assert.Empty(MessageBoxes.Answer(() => { _main.Open(); _main.Open(); }));
                saved = XDocument.Load(xml).Root.Elements("Data").Single();
                Assert.Equal(new[] { "AT Output + Transformer", "5", "50", "30" },
                    new[] { "Type", "strtxtBaseType1", "strtxtBaseType2", "Sec" }.Select(x => (string)saved.Element(x)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            }
        }
    }
}
