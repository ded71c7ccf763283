/*
 * Runs a test measurement on the tester over the shared serial port, optionally runs short-circuit
 * and open-circuit fixture compensation, and then reads back a measured value. Pressing OK starts
 * a BackgroundWorker. The worker sends a test command with IsTestMeasureSuccess, calls
 * RunCompensation, which runs MeasureCompensation when the fixture option is checked, and then
 * parses the result into MeasureValue with GetTestMeasureValue. A ProgressBarOverlay docked over
 * the form shows progress and the compensation prompts. The worker marshals overlay calls to the
 * UI thread with Invoke and spins until the user answers. A ManualResetEvent records that a run
 * finished successfully, and FormClosing checks it before letting the form close.
 */
using Model.Enums;
using Service.Compensation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Service
{
    public partial class frmMeasurementDialogue : Form
    {
        #region frmMeasurementDialogue Methods and Functions
        /// <summary>
        /// Set by the radio button handlers for callers to read; RunCompensation checks the radio
        /// button itself, not this property.
        /// </summary>
        public bool MeasureWithComponentFixture { get; set; }
        /// <summary>
        /// Written on the worker thread just before a successful run completes, so it holds the new
        /// reading when the dialog ends with OK.
        /// </summary>
        public float MeasureValue { get; set; }
        /// <summary>
        /// Lists the compensation steps MeasureCompensation runs; it starts empty, and in that case
        /// a fixture run goes straight to the pass screen.
        /// </summary>
        public List<EnumCompensationType> EnmCompensationType { get; set; }
        public frmMeasurementDialogue()
        {
            InitializeComponent();
            EnmCompensationType = new List<EnumCompensationType>();
            MeasureWithComponentFixture = false;
            // Checking this button fires its CheckedChanged handler, which again sets
            // MeasureWithComponentFixture to false.
            rbtnWithoutComponentFixture.Checked = true;
            // The overlay fills the client area and is brought to front, so while it is visible it
            // covers the buttons; it stays hidden until OK is pressed.
            Controls.Add(OverlayProgressBar);
            OverlayProgressBar.ActionText = Properties.Resources.InProgress;
            OverlayProgressBar.Hide();
            OverlayProgressBar.Dock = DockStyle.Fill;
            OverlayProgressBar.BringToFront();
            // ReportProgress throws unless WorkerReportsProgress is true, and DoWork calls it at
            // every stage.
            Worker.WorkerReportsProgress = true;
            Worker.WorkerSupportsCancellation = true;
            Worker.DoWork += Worker_DoWork;
            Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            Worker.ProgressChanged += Worker_ProgressChanged;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A second OK click during a run is ignored, since RunWorkerAsync throws while the
            // worker is busy.
            if (!Worker.IsBusy)
            {
                // Resetting the event marks this run as unfinished, so FormClosing refuses to
                // close until DoWork sets it again.
                Event.Reset();
                OverlayProgressBar.Show();
                OverlayProgressBar.ShowProgressBar();
                Worker.RunWorkerAsync();
            }
        }
        private readonly BackgroundWorker Worker = new BackgroundWorker();
        /// <summary>
        /// Set only at the end of DoWork's successful path; a failed test measurement leaves it
        /// unset.
        /// </summary>
        private readonly ManualResetEvent Event = new ManualResetEvent(false);
        private readonly ProgressBarOverlay OverlayProgressBar = new ProgressBarOverlay();

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Progress goes 25 then 50, and then either straight to 100 on a failed test or to 75
            // and 100 on success; ProgressChanged applies each value on the UI thread.
            worker.ReportProgress(25);

            bool isTestMeasureSuccess = IsTestMeasureSuccess();
            worker.ReportProgress(50);

            // On failure e.Result stays null, so RunWorkerCompleted only hides the overlay and the
            // dialog stays open for another try.
            if (!isTestMeasureSuccess)
            {
                MessageBox.Show(Properties.Resources.TestMeasureFail, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                worker.ReportProgress(100);
            }
            else
            { 
                // Compensation runs before the value is read, so with the fixture option chosen
                // the reading follows the compensation prompts.
                RunCompensation();
                worker.ReportProgress(75);

                MeasureValue = GetTestMeasureValue();
                worker.ReportProgress(100);

                // A result of true makes RunWorkerCompleted set DialogResult to OK, which closes
                // the dialog when it was shown with ShowDialog.
                e.Result = true;
                // Setting the event lets FormClosing allow the close even if the worker still
                // reports busy at that moment.
                Event.Set();
            }
        }
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            OverlayProgressBar.Hide();
            // Exceptions thrown in DoWork, such as a port that cannot open or a reply that cannot
            // be parsed, arrive here as e.Error; the message is shown and the dialog stays open.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (e.Result is true)
                DialogResult = DialogResult.OK;
        }
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OverlayProgressBar.ProgressValue = e.ProgressPercentage;
        }
        private void RunCompensation()
        {
            // With the fixture option off, no compensation prompts appear and DoWork goes straight
            // to reading the value.
            if (rbtnWithComponentFixture.Checked)
            {
                MeasureCompensation(EnmCompensationType);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The close passes through FormClosing, which cancels it while a run is unfinished.
            Close();
        }
        private void rbtnWithoutComponentFixture_CheckedChanged(object sender, EventArgs e)
        {
            MeasureWithComponentFixture = false;
        }
        private void rbtnWithComponentFixture_CheckedChanged(object sender, EventArgs e)
        {
            MeasureWithComponentFixture = true;
        }
        private void frmMeasurementDialogue_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the dialog open while a run has not finished, so the worker, event and overlay
            // are not disposed while DoWork still uses them.
            if (Worker.IsBusy)
            {
                // WaitOne(0) tests the event without blocking; unset means DoWork has not reached
                // the end of its successful path.
                if (!Event.WaitOne(0))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // These are reached only when the close goes ahead; a cancelled close returns before
            // them, so the running worker can still use the objects.
            Worker.Dispose();
            Event.Dispose();
            OverlayProgressBar.Dispose();
        }
        #endregion frmMeasurementDialogue Methods and Functions


        #region Measurement Calculation and RealTime Measurement Dialog
        /// <summary>
        /// Runs on the worker thread and handles short circuit first, then open circuit, for each
        /// step in the list. For each step it shows a prompt on the overlay and spins until the
        /// user answers. It then sends the compensation command again and again until the reply
        /// contains PASS or NONE, or until the user gives up after a failure. Finally it shows
        /// either the pass screen or the no-compensation screen and waits for that screen to be
        /// dismissed.
        /// </summary>
        public string MeasureCompensation(List<EnumCompensationType> enmCompensationType)
        {
            bool isScPass = true;
            bool isOcPass = true;

            Tester.CompensationService compensationService = new Tester.CompensationService();
            string compensationValue = "";
            // Exists is true if ShortCircuit appears at least once; duplicate entries make no
            // difference.
            if (enmCompensationType.Exists(en => en == EnumCompensationType.ShortCircuit))
            {
                // On the worker thread InvokeRequired is true, so the overlay call is marshalled
                // to the UI thread with a blocking Invoke; the else branch covers a call made on
                // the UI thread.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        OverlayProgressBar.ShowShortCircuit();
                    }));
                }
                else
                {
                    OverlayProgressBar.ShowShortCircuit();
                }
                // The empty braces are the loop body, so this spins until OkCancelSc leaves -1;
                // the braced block after it is an ordinary block that runs once.
                while ((OverlayProgressBar.OkCancelSc() == -1)) { }//wait while dialogue is not closed
                {
                    if (OverlayProgressBar.OkCancelSc() == 1) //if ok clicked
                    {
                        while (true)
                        {
                            if (InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(() => {
                                    OverlayProgressBar.ShowProgressBar();
                                }));
                            }
                            else
                            {
                                OverlayProgressBar.ShowProgressBar();
                            }
                            // The reply is tested by substring, so PASS anywhere in it ends the
                            // retry loop with isScPass still true.
                            compensationValue = Tester.CompensationService.RunShortCircuitCompensation("E_MEAS_SCOMP_A" + Environment.NewLine);
                            if (compensationValue.Contains("PASS"))
                            {
                                break;
                            }
                            else if (compensationValue.Contains("NONE"))
                            {
                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(() => {
                                        OverlayProgressBar.ShowNone();
                                    }));
                                }
                                else
                                {
                                    OverlayProgressBar.ShowNone();
                                }
                                // Waits for the none screen to be dismissed and leaves isScPass
                                // true, so a NONE reply on its own still leads to the pass screen
                                // if the other step passes.
                                while (!OverlayProgressBar.None()) { }
                                break;
                            }
                            else
                            {
                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(() => {
                                        OverlayProgressBar.ShowShortCircuitFailed();
                                    }));
                                }
                                else
                                {
                                    OverlayProgressBar.ShowShortCircuitFailed();
                                }
                                // RetrySc stays -1 until the user answers; 1 gives up and marks
                                // the step failed, and any other answer repeats the loop and
                                // resends the command.
                                while (OverlayProgressBar.RetrySc() == -1) { }

                                if (OverlayProgressBar.RetrySc() == 1)
                                {
                                    isScPass = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any answer to the first prompt other than 1 skips the command and marks
                        // short circuit as not passed.
                        isScPass = false;
                    }
                }
            }

            // The open-circuit step follows the same prompt, retry and NONE handling, using
            // OkCancelOc, RetryOc and isOcPass; it runs even after the short-circuit step failed.
            if (enmCompensationType.Exists(en => en == EnumCompensationType.OpenCircuit))
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        OverlayProgressBar.ShowOpenCircuit();
                    }));
                }
                else
                {
                    OverlayProgressBar.ShowOpenCircuit();
                }

                while ((OverlayProgressBar.OkCancelOc() == -1)) { }
                {

                    if (OverlayProgressBar.OkCancelOc() == 1)
                    {
                        while (true)
                        {
                            if (InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(() => {
                                    OverlayProgressBar.ShowProgressBar();
                                }));
                            }
                            else
                            {
                                OverlayProgressBar.ShowProgressBar();
                            }

                            compensationValue = Tester.CompensationService.RunOpenCircuitCompensation("E_MEAS_OCOMP_A" + Environment.NewLine);

                            if (compensationValue.Contains("PASS"))
                            {
                                break;
                            }
                            else if (compensationValue.Contains("NONE"))
                            {
                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(() => {
                                        OverlayProgressBar.ShowNone();
                                    }));
                                }
                                else
                                {
                                    OverlayProgressBar.ShowNone();
                                }
                                while (!OverlayProgressBar.None()) { }
                                break;
                            }
                            else
                            {
                                if (InvokeRequired)
                                {
                                    this.Invoke(new MethodInvoker(() => {
                                        OverlayProgressBar.ShowOpenCircuitFailed();
                                    }));
                                }
                                else
                                {
                                    OverlayProgressBar.ShowOpenCircuitFailed();
                                }
                                while (OverlayProgressBar.RetryOc() == -1) { }

                                if (OverlayProgressBar.RetryOc() == 1)
                                {
                                    isOcPass = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        isOcPass = false;
                    }
                }
            }

            // The no-compensation screen appears when any selected step failed or was cancelled.
            // Steps not in the list keep their flag true.
            if (!isScPass || !isOcPass)
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        OverlayProgressBar.ShowNoComp();
                    }));
                }
                else
                {
                    OverlayProgressBar.ShowNoComp();
                }
                // The worker blocks until the no-compensation screen is acknowledged, so DoWork
                // reports 75 and reads the value only afterwards.
                while (!OverlayProgressBar.NoComp()) { }
            }
            else
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => {
                        OverlayProgressBar.ShowPass();
                    }));
                }
                else
                {
                    OverlayProgressBar.ShowPass();
                }
                // The worker waits in the same way for the pass screen to be acknowledged.
                while (!OverlayProgressBar.Pass()) { }
            }

            // This is the reply to the last command sent, so when both steps run it is the
            // open-circuit reply; it is empty when no command was sent.
            return compensationValue;
        }
        /// <summary>
        /// The argument text appended to E_MEAS_TEST_A and E_CMEAS_A. It has no default, so it must
        /// be set before OK is pressed; otherwise Replace throws and the worker shows the error.
        /// </summary>
        public string MeasureCommand { get; set; }
        public bool IsTestMeasureSuccess()
        {
            // Removes the literal text made of a comma, a space and ten asterisks, then sends the
            // command. Success means the collected reply contains A_ACK_MEAS_E; an A_ERROR_E line,
            // a timeout or an A_STAT line that comes first all give false.
            string measureResult = Measure("E_MEAS_TEST_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine);
            return measureResult.Contains("A_ACK_MEAS_E");
        }
        /// <summary>
        /// Writes one command and collects reply lines until one of three things happens: an end
        /// marker for that command is read (and kept), an A_STAT line is read (and dropped), or a
        /// read times out. If Write throws, it returns an empty string.
        /// </summary>
        public string Measure(string command)
        {
            string consoleOutput = "";
            // Open sits outside any try, so a port that fails to open throws to the caller.
            // Leaving the using block closes and disposes
            // GlobalVariableService.SetupCommunication, including on the early return.
            using (System.IO.Ports.SerialPort serialPort = GlobalVariableService.SetupCommunication)
            {
                serialPort.Open();
                List<string> strCommand = new List<string>();
                strCommand.Add(command);

                foreach (string line in strCommand)
                {
                    try
                    {
                        serialPort.Write(line);
                    }
                    catch (Exception ex)
                    {
                        return "";
                    }

                    while (true)
                    {
                        // The loop leaves on a terminator or status line, or when a read passes the
                        // read timeout set on the port.
                        {
                            string readLine;
                            try
                            {
                                // ReadLine strips the port's NewLine text, so a line feed is added
                                // back to keep the collected lines separate.
                                readLine = serialPort.ReadLine() + "\n";
                            }
                            catch (TimeoutException)
                            {
                                break;
                            }
                            // A_STAT lines end the read for every command and are not added to the
                            // output.
                            if (readLine.Contains("A_STAT,-1,0") || readLine.Contains("A_STAT,0,0"))
                            {
                                break;
                            }
                            else if (line.Contains("E_MEAS_TEST_A"))
                            {
                                // For the test command, an acknowledgement or error line is kept
                                // and ends the read; any other line is kept and reading goes on.
                                if (readLine.Contains("A_ACK_MEAS_E") || readLine.Contains("A_ERROR_E"))
                                {
                                    consoleOutput += readLine;
                                    break;
                                }
                                else
                                {
                                    consoleOutput += readLine;
                                }
                            }
                            else if (line.Contains("E_MEAS_SCOMP_A"))
                            {
                                // For the short-circuit command, lines are kept up to and
                                // including the first line containing A_SCOMP_E.
                                if (readLine.Contains("A_SCOMP_E"))
                                {
                                    consoleOutput += readLine;
                                    break;
                                }
                                else
                                {
                                    consoleOutput += readLine;
                                }
                            }
                            else if (line.Contains("E_CMEAS_A"))
                            {
                                // For E_CMEAS_A the first A_RES_E,2 line ends the read. A command
                                // that matches none of these branches keeps no lines and stops
                                // only on A_STAT or a timeout.
                                if (readLine.Contains("A_RES_E,2"))
                                {
                                    consoleOutput += readLine;
                                    break;
                                }
                                else
                                {
                                    consoleOutput += readLine;
                                }
                            }
                        }
                    }
                }
            }
            return consoleOutput;
        }
        /// <summary>
        /// Sends E_CMEAS_A and returns the measured value. It returns 0 when no passing result is
        /// found; an error, such as a malformed reply, is thrown and the worker shows it.
        /// </summary>
        public float GetTestMeasureValue()
        {
            string measureResult = Measure("E_CMEAS_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + Environment.NewLine);
            // RemoveEmptyEntries drops the blank entries that line endings would otherwise leave
            // between lines.
            string[] lines = measureResult.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            bool isPassMeasure = false;
            float value = 0;
            // The scan runs from the last line backwards. An A_RES_E,2,PASS line arms it, and the
            // nearest earlier A_RES_E,0 line then gives the value. A non-PASS A_RES_E,2 line met
            // while armed stops the scan with 0. For example, the lines A_RES_E,0,a,b,c,d,1.5 then
            // A_RES_E,2,PASS give 1.5.
            for (int i = (lines.Length - 1); i >= 0; i--)
            {
                if (lines[i].Contains("A_RES_E,2,PASS"))
                {
                    isPassMeasure = true;
                }
                else if (lines[i].Contains("A_RES_E,2,") && isPassMeasure)
                {
                    isPassMeasure = false;
                    break;
                }

                if (lines[i].Contains("A_RES_E,0,") && isPassMeasure)
                {
                    // For example, "A_RES_E,0,a,b,c,d,1.5" splits into seven fields, and index
                    // 6 is "1.5". Fewer fields throw.
                    value = float.Parse(lines[i].Split(',')[6], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                }
            }

            return float.Parse(value.ToString());
        }
        #endregion Measurement Calculation and RealTime Measurement Dialog
    }
}
