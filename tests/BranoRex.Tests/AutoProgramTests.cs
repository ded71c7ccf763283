using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Menu.Program.AutoProgram;
using Model.Enums;
using SchematicDefinition;
using Service;
using Service.Tester;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// Program > Auto Program on the stand-in tester of stubs/: the wizard generates, downloads and
    /// runs the tests of a part type and gives each General test limits taken from its measured
    /// value.
    /// </summary>
    [Collection("StandInTester")]
    public class AutoProgramTests : IDisposable
    {
        private readonly string _strFolder = Path.Combine(Path.GetTempPath(), "branorex-auto-" + Guid.NewGuid().ToString("N"));
        private readonly string _strConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly frmMain _main = new frmMain("");

        public AutoProgramTests()
        {
            // DIR.Dir lies under the application data folder: a fresh one gets the shipped part types.
            Directory.CreateDirectory(_strFolder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strFolder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _strConfig);
            _main.Dispose();
            Directory.Delete(_strFolder, true);
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Pumps the form's messages until the condition holds; the wizard's worker waits on them.</summary>
        private static void Until(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "the wizard did not go on");
                Application.DoEvents();
            }
        }

        /// <summary>The base value of a number shown with a unit such as "mOhm" or "kA".</summary>
        private static double InBase(float value, string unit, string baseUnit)
        {
            string prefix = unit.Substring(0, unit.Length - baseUnit.Length);
            return value * (prefix == "" ? 1 : GetValuesAndUnits.NearestValue(prefix));
        }

        /// <summary>The wizard on a part of two windings, H1-H2 on the left and X1-X2 on the right, with the part type chosen.</summary>
        private frmAutoProgram Start(string partType)
        {
            GlobalVariableService.Initialize();
            _main.Show();
            GlobalVariableService.SetupCommunication = SerialPortService.InitPort(Environment.GetEnvironmentVariable("BRANOREX_TEST_PORT"));
            GlobalVariableService.Schematic.AddPart(new SchematicWinding(CoreSide.Left, 1, "H1", "H2", 1, 2));
            GlobalVariableService.Schematic.AddPart(new SchematicWinding(CoreSide.Right, 2, "X1", "X2", 3, 4));
            var wizard = new frmAutoProgram { OwnerObject = _main };
            wizard.Show();
            Find<ComboBox>(wizard, "cbxPartType").SelectedItem = partType;
            return wizard;
        }

        [Fact]
        public void IsolationTransformerTestsGetLimitsFromTheMeasuredValues()
        {
            var wizard = Start("Isolation Transformer");
            var ok = Find<Button>(wizard, "btnOK");
            ok.PerformClick();
            Assert.True(Find<GroupBox>(wizard, "gbStressTestConfiguration").Visible, "stress test page");
            Find<TextBox>(wizard, "txtVoltage").Text = "1000";
            ok.PerformClick();
            Assert.True(Find<GroupBox>(wizard, "gbShortCircuitCompensation").Visible, "short circuit page");

            // Short circuit: the tests are generated, downloaded and the fixture compensated.
            int before = TesterJobsTests.Log().Length;
            ok.PerformClick();
            Until(() => GlobalVariableService.IsDownloadProgramSuccessful && ok.Enabled && !Find<GroupBox>(wizard, "gbProgressBar").Visible);
            // A program of General tests alone holds no other listing and no error codes.
            string[] sent = TesterJobsTests.Log().Substring(before).Split('\n').Where(x => x.StartsWith("<- E_PROG_A,0,[")).ToArray();
            Assert.Contains("<- E_PROG_A,0,[Listing]", sent);
            Assert.DoesNotContain(sent, x => x == "<- E_PROG_A,0,[Audit]" || x == "<- E_PROG_A,0,[Diagnostic]" || x == "<- E_PROG_A,0,[Error Codes]");
            Find<Button>(wizard, "btnSkip").PerformClick();
            ok.PerformClick();
            // The worker shows the message panel before it sets the text.
            Until(() => Find<Label>(wizard, "lblMessage").Text != "");
            Assert.Equal("The learning process has finished.", Find<Label>(wizard, "lblMessage").Text);
            Find<Button>(wizard, "btnOKMsg").PerformClick();
            Until(() => wizard.IsDisposed);

            // The program the tester holds is the one the wizard ran: run it again for the values.
            var values = RunProgramService.RunBySerialPort().Split('\n').Where(l => l.StartsWith("A_RES_E,0,"))
                .Select(l => double.Parse(l.Split(',')[7])).ToList();
            var tests = GlobalVariableService.TestTakenListGeneral;
            Assert.Equal(new[] { EnumTestType.R, EnumTestType.R, EnumTestType.TR, EnumTestType.IR, EnumTestType.HPAC }, tests.Select(t => t.EnmTestType).ToArray());
            Assert.Equal(values.Count, tests.Count);
            for (int i = 0; i < 2; i++)
            {
                var limit = tests[i].Test.Limit;
                Assert.Equal(values[i] * 0.9, InBase(limit.Minimum, limit.MinimumUnit.OptionValue, "Ohm"), values[i] * 1e-3);
                Assert.Equal(values[i] * 1.1, InBase(limit.Maximum, limit.MaximumUnit.OptionValue, "Ohm"), values[i] * 1e-3);
            }
            Assert.Equal(values[2], (double)tests[2].Test.Limit.Primary, values[2] * 1e-3);
            var ir = tests[3].Test.Limit.LimitsObjects[0];
            Assert.Equal(values[3] / 2, InBase(ir.LimitValue, ir.Option.OptionValue, "Ohm"), values[3] * 1e-3);
            Assert.Equal("H1;H2", tests[4].Test.Terminals[0].Used);
            Assert.Equal("X1;X2", tests[4].Test.Terminals[1].Used);
            Assert.Equal(5, _main.MdiChildren.OfType<frmTestProgram>().Single().lbxTestsTakenGeneral.Items.Count);
        }

        /// <summary>
        /// A filter's LS and L2 tests run at a third of the resonance of the inductance and
        /// capacitance measured on the tester, and L2 compares the first two windings.
        /// </summary>
        [Fact]
        public void FilterTestsRunAtAThirdOfTheMeasuredResonance()
        {
            Directory.CreateDirectory(DIR.CreateDir);
            File.WriteAllText(DIR.Dir, "<AutoProgram><TransformerTypes><PartType Name=\"Filter\" Index=\"1\" TestTypes=\"LS,L2\" Message=\"\""
                + " UseTotalWinding=\"true\" UseLowTerminal=\"false\" IRCrossCore=\"false\" HPxCSCRNorCORE=\"false\" UseMagiLowTerminal=\"false\" SCRNorCOREAvailable=\"false\""
                + " UseLeftOrRightWinding=\"false\" UseCT=\"false\" UseLSSecondaryTerminal=\"false\" FilterSchematicValidation=\"false\" UseILKParameters=\"false\" UseFilterLS=\"true\" />"
                + "</TransformerTypes></AutoProgram>");
            var wizard = Start("Filter");
            var ok = Find<Button>(wizard, "btnOK");
            ok.PerformClick();
            int before = TesterJobsTests.Log().Length;
            ok.PerformClick();
            Until(() => GlobalVariableService.IsDownloadProgramSuccessful && ok.Enabled && !Find<GroupBox>(wizard, "gbProgressBar").Visible);

            // The tester's readings, an inductance then a capacitance for each winding.
            var read = TesterJobsTests.Log().Substring(before).Split('\n').Where(l => l.StartsWith("-> A_RES_E,0,"))
                .Select(l => double.Parse(l.Split(',')[6])).ToList();
            var thirds = new[] { 0, 2 }.Select(i => 1 / (2 * Math.PI * Math.Sqrt(read[i] * read[i + 1])) / 3).ToList();
            var tests = GlobalVariableService.TestTakenListGeneral;
            Assert.Equal(new[] { EnumTestType.LS, EnumTestType.LS, EnumTestType.L2 }, tests.Select(t => t.EnmTestType).ToArray());
            for (int i = 0; i < 3; i++)
            {
                var frequency = tests[i].Test.Parameter.ParametersObjects[i < 2 ? 1 : 2];
                Assert.Equal(thirds[Math.Min(i, 1)], InBase(frequency.ParameterValue, frequency.Option.OptionValue, "Hz"), thirds[Math.Min(i, 1)] * 1e-3);
            }
            Assert.Equal("H1 H2 X1 X2", string.Join(" ", ((IEnumerable<dynamic>)tests[2].Test.Terminals).Select(t => t.HighTerminal + " " + t.LowTerminal)));
            wizard.Close();
        }

        [Fact]
        public void RefusedDownloadIsReportedAndTheWizardStaysUsable()
        {
            var wizard = Start("Isolation Transformer");
            var ok = Find<Button>(wizard, "btnOK");
            var message = Find<GroupBox>(wizard, "gbMessage");
            ok.PerformClick();
            Find<TextBox>(wizard, "txtVoltage").Text = "1000";
            ok.PerformClick();
            string fault = Environment.GetEnvironmentVariable("TESTER_STANDIN_FAULT");
            File.WriteAllText(fault, "E_PROG_A,2");
            try
            {
                // The refused program leaves the tester without one: the compensation says so.
                ok.PerformClick();
                Until(() => Find<Label>(wizard, "lblMessage").Text != "");
                Assert.Equal("There is no program in the tester.", Find<Label>(wizard, "lblMessage").Text);
                Find<Button>(wizard, "btnOKMsg").PerformClick();
                Until(() => ok.Enabled && !message.Visible && !Find<GroupBox>(wizard, "gbProgressBar").Visible);
                Find<Button>(wizard, "btnSkip").PerformClick();

                // The run fails: RunWorkerCompleted shows the error on the UI thread, which must still take the OK.
                ok.PerformClick();
                Until(() => message.Visible);
                Assert.Equal("Please Download Program First.", Find<Label>(wizard, "lblMessage").Text);
                Find<Button>(wizard, "btnOKMsg").PerformClick();
                Until(() => !message.Visible && ok.Visible);
            }
            finally
            {
                File.Delete(fault);
            }

            Assert.False(wizard.IsDisposed);
            Assert.Equal(5, GlobalVariableService.TestTakenListGeneral.Count);
            wizard.Close();
        }
    }
}
