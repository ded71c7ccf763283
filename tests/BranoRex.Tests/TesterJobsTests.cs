using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BranoRex.Menu.Tester;
using Service;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// The Tester menu's jobs, run from their menu handlers against the stand-in tester of stubs/
    /// (tests/run starts it and sets BRANOREX_TEST_PORT and TESTER_STANDIN_FAULT).
    /// </summary>
    [Collection("StandInTester")]
    public class TesterJobsTests : IDisposable
    {
        /// <summary>While this file names a command, the stand-in answers that command with its error.</summary>
        private static string Fault => Environment.GetEnvironmentVariable("TESTER_STANDIN_FAULT");

        /// <summary>The stand-in's log: "&lt;- command" for each line it received.</summary>
        internal static string Log() => File.ReadAllText(Path.Combine(Path.GetDirectoryName(Fault), "log"));

        // A winding resistance (short-circuit compensation) and a capacitance (short and open).
        private const string ResistanceTest = "R, PN, M, H1, H2, 0.0000, 10.0000, -05.00, 05.00, **********";
        private const string CapacitanceTest = "C, PN, 1.0000V, 1.0000k, M, H1, H2, 0.0000, 10.0000n, 5.00, 5.00, **********";

        private readonly MainWindow _main = new MainWindow();

        public void Dispose()
        {
            _main.Dispose();
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [Fact]
        public void DownloadThenRun_OfATwoTestProgram_ShowsTwoResultsAndAddsThemToTheResultsFile()
        {
            frmTestProgram program = _main.Start(ResistanceTest, CapacitanceTest);
            Assert.Equal(MainWindow.Resource("ProgDownloadSuccess"),
                MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), MainWindow.Resource("ProgDownloadSuccess")).Last());

            string csv = Path.Combine(_main.Folder, "results.csv");
            program.FilePathName = csv;
            program.SaveCsv = true;
            _main.Click("mnuTesterRunProgram_Click");

            using (frmRunProgram run = Application.OpenForms.OfType<frmRunProgram>().Single())
            {
                List<DataGridViewRow> rows = Find<DataGridView>(run, "dgvResults").Rows.Cast<DataGridViewRow>().ToList();
                Assert.Equal(new[] { "R", "C" }, rows.Select(x => x.Cells[1].Value));
                Assert.All(rows, x => Assert.Equal("PASS", x.Cells[4].Value));
            }
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("\"\",\"1\",\"R\",\"+10\"", lines[0]);
        }

        [Fact]
        public void DownloadTwice_OfASavedPart_SendsThePartNameBothTimes()
        {
            _main.Start(ResistanceTest);
            for (int download = 1; download <= 2; download++)
            {
                int before = Log().Length;
                MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), MainWindow.Resource("ProgDownloadSuccess"));
                string[] sent = Log().Substring(before).Split('\n').Where(x => x.StartsWith("<- E_PROG_A,0,") && x.Length > 14).ToArray();
                Assert.Equal("<- E_PROG_A,0,P1", sent[Array.IndexOf(sent, "<- E_PROG_A,0,[Part]") + 1]);
            }
            Assert.EndsWith("P1 - Mellato Test Program Editor", _main.Main.Text);
        }

        [Fact]
        public void CompensateFixture_OfAProgramWithShortAndOpenCircuitNeeds_SendsBothStepsAfterTheirPrompts()
        {
            _main.Start(ResistanceTest, CapacitanceTest);
            MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), MainWindow.Resource("ProgDownloadSuccess"));
            int before = Log().Length;

            List<string> shown = MessageBoxes.Answer(() => _main.Click("mnuTesterCompensateFixture_Click"), MainWindow.Resource("FixtureCompFinish"));

            Assert.Equal(3, shown.Count);
            Assert.StartsWith(MainWindow.Resource("ScComp1"), shown[0]);
            Assert.StartsWith(MainWindow.Resource("OcComp1"), shown[1]);
            string[] sent = Log().Substring(before).Split('\n').Where(x => x.StartsWith("<- ")).ToArray();
            Assert.Equal(new[] { "<- E_SCOMP_A", "<- E_OCOMP_A" }, sent);
        }

        [Fact]
        public void SelfTest_ReportsProgressToTheEnd_AndItsProgressFormCloses()
        {
            List<int> progress = new List<int>();
            RunSelfTest selfTest = new RunSelfTest();
            selfTest._ProgressBar += (_, e) => progress.Add(e.Progress);
            using (SerialPort port = SerialPortService.GetDefault(MainWindow.Port))
            {
                selfTest.SelfTest(port);
            }
            Assert.Equal(new[] { 20, 40, 60, 80, 100, 100 }, progress);

            _main.Start(ResistanceTest);
            _main.Click("runSelftTestToolStripMenuItem_Click");
            Assert.Null(Application.OpenForms["frmProgressRunSelfTest"]);
        }

        [Fact]
        public void ATesterAnsweringWithAnError_IsReportedAsTheHandlersSay()
        {
            _main.Start(ResistanceTest);
            File.WriteAllLines(Fault, new[] { "E_SELFTEST_A", "E_KEYCODE_A", "E_PROG_A,2" });
            try
            {
                // Run Self Test: the failure is shown and the progress form stays open.
                Assert.Equal(new[] { "Self test failed: SOURCE 1.5" },
                    MessageBoxes.Answer(() => _main.Click("runSelftTestToolStripMenuItem_Click")));
                Application.OpenForms["frmProgressRunSelfTest"].Close();

                // Send Key-Code: the tester's refusal is shown.
                _main.Click("sendKeyCodeToolStripMenuItem_Click");
                using (Form form = Application.OpenForms["frmSendKeyCode"])
                {
                    Find<TextBox>(form, "txtKeyCode").Text = "0123-4567-89AB-CDEF";
                    Find<Button>(form, "btnSend").PerformClick();
                    Assert.StartsWith("The key code was rejected", Find<Label>(form, "lblAnswer").Text);
                }

                // Download Program: a program the tester refuses is reported as not downloaded, and
                // Run Program then asks for a download first.
                Assert.Equal(MainWindow.Resource("FailedGenDL"),
                    MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), MainWindow.Resource("FailedGenDL")).Last());
                Assert.Equal(new[] { "Please Download Program First." }, MessageBoxes.Answer(() => _main.Click("mnuTesterRunProgram_Click")));

                // A port whose identity does not name the maker is not taken for the tester.
                File.WriteAllText(Fault, "$IDN");
                Assert.Equal("InvalidPort", SerialPortService.InitPort(MainWindow.Port).PortName);
            }
            finally
            {
                File.Delete(Fault);
            }
        }

        [Fact]
        public void ATesterThatStopsAnswering_EndsCompensationRunAndDownloadWithAnError()
        {
            _main.Start(ResistanceTest);
            MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), MainWindow.Resource("ProgDownloadSuccess"));
            string timedOut = new TimeoutException().Message;
            File.WriteAllLines(Fault, new[] { "!E_SCOMP_A", "!E_RUN", "!E_PROG_A,2" });
            try
            {
                // Each waits out the port's read timeout and shows that error.
                Assert.Contains(timedOut, MessageBoxes.Answer(() => _main.Click("mnuTesterCompensateFixture_Click"), timedOut));
                Assert.Equal(new[] { timedOut }, MessageBoxes.Answer(() => _main.Click("mnuTesterRunProgram_Click")));
                Assert.Contains(timedOut, MessageBoxes.Answer(() => _main.Click("mnuTesterDownloadProgram_Click"), timedOut));
                Assert.False(GlobalVariableService.IsDownloadProgramSuccessful);
            }
            finally
            {
                File.Delete(Fault);
            }
        }
    }

    /// <summary>
    /// The main window started on a part file, as Program.Main does, with the stand-in as its tester.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        public static string Port => Environment.GetEnvironmentVariable("BRANOREX_TEST_PORT");

        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "branorex-jobs-" + Guid.NewGuid().ToString("N"));
        public string Part => Path.Combine(Folder, "P1.atp");
        public frmMain Main { get; private set; }

        /// <summary>
        /// Writes a part with nodes H1 and H2 and the given general tests, and starts on it.
        /// </summary>
        public frmTestProgram Start(params string[] tests)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Part, string.Join(Environment.NewLine, new[] {
                "[Definition]", "", "[Part]", "", "P1", "", "[Fixture]", "", "FIX1", "",
                "[Schematic]", "", "1, PLATFORM, 1, H1, 1", "1, PLATFORM, 1, H2, 2", "",
                "[Header]", "", "00000000000000", "", "[Bins]", "", "[Listing]", "" }
                .Concat(tests).Concat(new[] { "", "[Custom Text]", "", "FALSE", "", "*", "*", "*", "*", "*", "*", "*", "" })));
            return Open();
        }

        /// <summary>
        /// Starts the main window on the part file; the tester is the stand-in's port.
        /// </summary>
        public frmTestProgram Open()
        {
            GlobalVariableService.Initialize();
            Main?.Dispose();
            Main = new frmMain(Part);
            Main.Show();
            Application.DoEvents();
            GlobalVariableService.SetupCommunication = SerialPortService.InitPort(Port);
            return Main.MdiChildren.OfType<frmTestProgram>().Single();
        }

        /// <summary>Runs a menu item's handler.</summary>
        public void Click(string handler)
        {
            typeof(frmMain).GetMethod(handler, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { null, EventArgs.Empty });
        }

        /// <summary>A string of the program's resources.</summary>
        public static string Resource(string name)
        {
            return (string)typeof(frmMain).Assembly.GetType("BranoRex.Properties.Resources")
                .GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public void Dispose()
        {
            Main?.Dispose();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Answers the message boxes that an action shows, on any thread.
    /// </summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// Runs the action and closes each message box it shows with <paramref name="answer"/>;
        /// with <paramref name="until"/>, keeps the message loop running until a box with that text
        /// has shown (a background worker's boxes come after the action returns). Returns the
        /// texts of the boxes in order.
        /// </summary>
        public static List<string> Answer(Action action, string until = null, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (_, _) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm" && answered.Add(x)).ToList())
                    {
                        // Mono's message box keeps its text in a field.
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
                DateTime end = DateTime.Now.AddSeconds(30);
                while (until != null && !texts.Contains(until) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            return texts;
        }
    }
}
