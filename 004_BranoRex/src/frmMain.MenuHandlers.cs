/*
 * Handles the main form's menu commands for a part's test program: new, open, save and save-as,
 * options and communication setup, running and downloading to the tester, and printing or
 * previewing. Before saving or downloading, the program is checked against the schematic, the
 * external-source setting and the power limits. The tester is identified over the configured
 * serial port before any run or download. Download and the three fixture compensations run on
 * bgWorker. The field _enmActivity, set before RunWorkerAsync, picks the job in bgWorker_DoWork
 * and the follow-up step in bgWorker_RunWorkerCompleted. Printing makes a counting pass, then
 * resets the page-state fields and prints for real through Document_PrintPage.
 */
using Model.Enums;
using Newtonsoft.Json;
using SchematicDefinition;
using Service;
using Service.Tester;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using BranoRex;
using BranoRex.Menu.Program;
using BranoRex.Menu.Tester;
using BranoRex.Properties;
using BranoRex.Schematics.Setup;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts a blank part by re-initialising global state and clearing the form. Save is
        /// enabled but Save As stays disabled until a save reports success, which enables it. The
        /// old schematic editor is disposed before a new one is requested, and the new one gets
        /// this form as its owner. Finally the open and save flags are cleared.
        /// </summary>
        private void PartNew()
        {
            Service.GlobalVariableService.Initialize();
            Clear();

            mnuPartSave.Enabled = true;
            mnuPartSaveAs.Enabled = false;

            if (mSchemaEditor != null)
                mSchemaEditor.Dispose();

            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(Schematics.frmSchematicEditor)) as Schematics.frmSchematicEditor;
            mSchemaEditor.OwnerObjectSchematicEditor = this;
            SetToFalse();
        }

        private void mnuPartOpen_Click(object sender, EventArgs e)
        {
            // Passes an empty path to OpenTheFile.
            OpenTheFile("");
        }

        /// <summary>
        /// Returns false as soon as a schematic node whose name equals one of the test program's
        /// terminals has Node equal to 0, and true otherwise. It also returns true when there are
        /// no terminals or no nodes. Example: terminals ["T1","T2"] and a node named T2 with Node 0
        /// give false. The download handler then shows the Resources.Terminations warning.
        /// </summary>
        private bool CheckNodeConnected()
        {
            bool bReturn = true;
            List<string> Terminals = mfrmTestProgram.GetTerminals();
            foreach (SchematicNode node in Service.GlobalVariableService.Schematic.Nodes)
            {
                for (int i = 0; i < Terminals.Count; i++)
                {
                    if (Terminals[i] == node.Name)
                    {
                        if (node.Node == 0)
                        {
                            return false;
                        }
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Clears the three flags that are later handed to SaveInformations during a download.
        /// </summary>
        private void SetToFalse()
        {
            _bOpen = false;
            _bSave = false;
            _bSaveAs = false;
        }

        private void mnuProgramEdit_Click(object sender, EventArgs e)
        {
            // Shows the test program form, or brings it to the front, and then refreshes its data
            // and controls.
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        /// <summary>
        /// Checks run in this order: the external-source check first, then the STRX/WATX power
        /// check, and only after both pass the save itself. Either failure shows its own warning
        /// and nothing is written.
        /// </summary>
        private void mnuPartSave_Click(object sender, EventArgs e)
        {
            if (!CheckExternalTest())
            {
                string sMessage = string.Empty;
                TestProgramService service = new TestProgramService(mfrmTestProgram.TestPrograms());
                if (!CheckIfThereIsSTRXorWATX(service, out sMessage))
                {
                    string sFileName = PartName;
                    mfrmTestProgram.Init();
                    // The false argument marks a plain save, against true in Save As. _bSave
                    // receives the outcome, and the file name may be changed through ref.
                    mfrmTestProgram.Save(false, out _bSave, ref sFileName);
                    PartName = sFileName;
                    if (_bSave)
                    {
                        mnuPartSaveAs.Enabled = true;
                    }

                    // The title is "UNTITLED" when no name came back, gets a leading "*" when a
                    // named save did not succeed, and is otherwise the plain name. PartName itself
                    // stays empty in the first case; only the title shows UNTITLED.
                    if (sFileName == "")
                    {
                        sFileName = "UNTITLED";
                        this.Text = sFileName + " - Mellato Test Program Editor";
                    }
                    else
                    {
                        if (_bSave == false)
                        {
                            this.Text = "*" + sFileName + " - Mellato Test Program Editor";
                        }
                        else
                        {
                            this.Text = sFileName + " - Mellato Test Program Editor";
                        }
                    }
                }
                else
                {
                    MessageBox.Show("The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(Resources.ProgSaveAborted, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs the power check only, not CheckExternalTest. It enables Save As whatever the save
        /// outcome, and never adds the "*" unsaved marker to the title.
        /// </summary>
        private void mnuPartSaveAs_Click(object sender, EventArgs e)
        {
            string sMessage = string.Empty;
            TestProgramService service = new TestProgramService(mfrmTestProgram.TestPrograms());
            if (!CheckIfThereIsSTRXorWATX(service, out sMessage))
            {
                string sFileName = PartName;
                mfrmTestProgram.Init();
                mfrmTestProgram.Save(true, out _bSaveAs, ref sFileName);
                PartName = sFileName;
                mnuPartSaveAs.Enabled = true;

                if (sFileName == "")
                {
                    sFileName = "UNTITLED";
                    this.Text = sFileName + " - Mellato Test Program Editor";
                }
                else
                {

                    this.Text = sFileName + " - Mellato Test Program Editor";
                }
            }
            else
            {
                MessageBox.Show("The program save has been aborted, because the Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns true, which blocks saving and downloading, when any test in the general, audit
        /// or diagnostic list has an X or P code listed below as its first comma field, and no
        /// external source is set (SourceType null, empty or "None"). When SourceType is one of
        /// those three values it cannot also be "3", so the P codes are blocked under the same
        /// condition as the X codes. Lists that are null are skipped, and the first match ends the
        /// search.
        /// </summary>
        private bool CheckExternalTest()
        {
            string[] sArrOutput;
            bool bReturn = false;
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // Trailing whitespace is trimmed, the text is split on commas, and spaces are
                    // removed from the first field. Example: "WATX ,1,2 " gives "WATX ", which
                    // becomes "WATX" and matches.
                    sArrOutput = GlobalVariableService.TestTakenListGeneral[i].FileOutput.TrimEnd().Split(',');

                    if ((sArrOutput[0].Replace(" ", "") == "MAGX" || sArrOutput[0].Replace(" ", "") == "VOCX" || sArrOutput[0].Replace(" ", "") == "WATX" || sArrOutput[0].Replace(" ", "") == "STRX") && (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == ""))
                    {
                        bReturn = true;
                        return bReturn;
                    }

                    if ((sArrOutput[0].Replace(" ", "") == "MAGP" || sArrOutput[0].Replace(" ", "") == "VOCP" || sArrOutput[0].Replace(" ", "") == "WATP" || sArrOutput[0].Replace(" ", "") == "STRP") && ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == "") && GlobalVariableService.ExternalSource.SourceType != "3"))
                    {
                        bReturn = true;
                        return bReturn;
                    }
                }
            }
            // The audit list is checked with exactly the same rules as the general list.
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    sArrOutput = GlobalVariableService.TestTakenListAudit[i].FileOutput.TrimEnd().Split(',');

                    if ((sArrOutput[0].Replace(" ", "") == "MAGX" || sArrOutput[0].Replace(" ", "") == "VOCX" || sArrOutput[0].Replace(" ", "") == "WATX" || sArrOutput[0].Replace(" ", "") == "STRX") && (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == ""))
                    {
                        bReturn = true;
                        return bReturn;
                    }

                    if ((sArrOutput[0].Replace(" ", "") == "MAGP" || sArrOutput[0].Replace(" ", "") == "VOCP" || sArrOutput[0].Replace(" ", "") == "WATP" || sArrOutput[0].Replace(" ", "") == "STRP") && ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == "") && GlobalVariableService.ExternalSource.SourceType != "3"))
                    {
                        bReturn = true;
                        return bReturn;
                    }
                }
            }

            // The diagnostic list is checked with the same rules; reaching the end without a match
            // returns false.
            if (GlobalVariableService.TestTakenListDiagnostic != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    sArrOutput = GlobalVariableService.TestTakenListDiagnostic[i].FileOutput.TrimEnd().Split(',');

                    if ((sArrOutput[0].Replace(" ", "") == "MAGX" || sArrOutput[0].Replace(" ", "") == "VOCX" || sArrOutput[0].Replace(" ", "") == "WATX" || sArrOutput[0].Replace(" ", "") == "STRX") && (GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == ""))
                    {
                        bReturn = true;
                        return bReturn;
                    }

                    if ((sArrOutput[0].Replace(" ", "") == "MAGP" || sArrOutput[0].Replace(" ", "") == "VOCP" || sArrOutput[0].Replace(" ", "") == "WATP" || sArrOutput[0].Replace(" ", "") == "STRP") && ((GlobalVariableService.ExternalSource.SourceType == "None" || GlobalVariableService.ExternalSource.SourceType == null || GlobalVariableService.ExternalSource.SourceType == "") && GlobalVariableService.ExternalSource.SourceType != "3"))
                    {
                        bReturn = true;
                        return bReturn;
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Builds the options form from the stored options when there are any, otherwise empty. It
        /// is shown only if no form named "frmProgramOption" is already open, so a second click
        /// does not open a duplicate.
        /// </summary>
        private void mnuProgramOptions_Click(object sender, EventArgs e)
        {
            frmProgramOption frmBox = new frmProgramOption();
            Form frmTemp = Application.OpenForms["frmProgramOption"];

            if (GlobalVariableService.ProgramOption == null)
            {
                frmBox = new frmProgramOption();
            }
            else
            {
                frmBox = new frmProgramOption(GlobalVariableService.ProgramOption);
            }

            frmBox.Font = SetFont();
            if (frmTemp == null)
            {
                frmBox.Show();
            }
        }

        /// <summary>
        /// Shows the communications form only when no form named "frmCommunications" is open.
        /// </summary>
        private void mnuSetupCommunications_Click(object sender, EventArgs e)
        {
            frmCommunications frmBox = new frmCommunications();
            frmBox.Font = SetFont();

            Form frmTemp = Application.OpenForms["frmCommunications"];
            if (frmTemp == null)
            {
                frmBox.Show();
            }
        }

        private void mnuTesterRunProgram_Click(object sender, EventArgs e)
        {
            // A run starts only after the tester has answered the identification query.
            if (CheckIfAT())
            {
                RunProgram();
            }
            else
            {
                MessageBox.Show("NO valid AT detected, Please check COM port.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the CSV and TSV output paths and their enable flags from the test program form,
        /// then runs the program.
        /// </summary>
        private void RunProgram()
        {
            frmRunProgram frmBox = new frmRunProgram();
            frmBox.Font = SetFont();

            frmBox.FilePathName = mfrmTestProgram.FilePathName;
            frmBox.SaveCsv = mfrmTestProgram.SaveCsv;
            frmBox.FilePathNameTsv = mfrmTestProgram.FilePathNameTsv;
            frmBox.SaveTsv = mfrmTestProgram.SaveTsv;
            frmBox.Execute();
        }

        /// <summary>
        /// The download passes these gates in order: tester identified, terminal nodes connected,
        /// external source present where needed, at least one test in any list, power limits, and
        /// no high-voltage conflict. It then saves and starts bgWorker. Each failed gate shows its
        /// own message and stops the download.
        /// </summary>
        public void mnuTesterDownloadProgram_Click(object sender, EventArgs e)
        {
            if (CheckIfAT())
            {
                if (CheckNodeConnected())
                {
                    if (!CheckExternalTest())
                    {
                        if (GlobalVariableService.TestTakenListGeneral.Count > 0 || GlobalVariableService.TestTakenListAudit.Count > 0 || GlobalVariableService.TestTakenListDiagnostic.Count > 0)
                        {
                            string sMessage = string.Empty;
                            TestProgramService service = new TestProgramService(mfrmTestProgram.TestPrograms());
                            if (!CheckIfThereIsSTRXorWATX(service, out sMessage))
                            {
                                // The terminal and high-voltage state is initialised first. The
                                // three per-list checks then run, and CheckACIFDC is called last
                                // to report whether a conflict was found.
                                InitTerminalXandHighVoltage();
                                CheckACIFDCGen(GlobalVariableService.TestTakenListGeneral);
                                CheckACIFDCAud(GlobalVariableService.TestTakenListAudit);
                                CheckACIFDCDiag(GlobalVariableService.TestTakenListDiagnostic);
                                if (CheckACIFDC())
                                {
                                    MessageBox.Show("This test program contains a high voltage test (either IR,\r\nHPDC, HPAC, DCRT, ACRT, DCVB or ACVB), which energises a\r\nnode that is also used on a DC1000 or AC Interface (X) test.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    string sFilename = PartName;
                                    mfrmTestProgram.Init();
                                    // A false return from SaveInformations means the download may
                                    // go on; true shows Resources.DownloadFail. _bSave is updated
                                    // through ref and then drives the title exactly as in a plain
                                    // save.
                                    bool bReturn = SaveInformations(_bOpen, ref _bSave, _bSaveAs, ref sFilename);
                                    if (bReturn == false)
                                    {
                                        PartName = sFilename;
                                        if (_bSave)
                                        {
                                            mnuPartSaveAs.Enabled = true;
                                        }

                                        if (sFilename == "")
                                        {
                                            sFilename = "UNTITLED";
                                            this.Text = sFilename + " - Mellato Test Program Editor";
                                        }
                                        else
                                        {
                                            if (_bSave == false)
                                            {
                                                this.Text = "*" + sFilename + " - Mellato Test Program Editor";
                                            }
                                            else
                                            {
                                                this.Text = sFilename + " - Mellato Test Program Editor";
                                            }
                                        }

                                        // The activity must be set before RunWorkerAsync so that
                                        // DoWork and RunWorkerCompleted take the download branch.
                                        // If the worker is already busy, no progress form is
                                        // created and no download starts, but the CSV/TSV step
                                        // below still runs.
                                        _enmActivity = EnumActivity.DOWNLOAD;
                                        if (!bgWorker.IsBusy)
                                        {
                                            _progress = new frmProgress();
                                            _progress.Canceled += CancelProgress;
                                            _progress.Show();
                                            bgWorker.RunWorkerAsync();
                                        }

                                        // When the tests differ from the earlier state, CSV and
                                        // TSV result saving is switched off.
                                        if (!mfrmTestProgram.CheckIfTestIsSameAsBefore())
                                        {
                                            mfrmTestProgram.SaveCsv = false;
                                            mfrmTestProgram.SaveTsv = false;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(Resources.DownloadFail, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("The Maximum power must be less than or equal to 40W for AC Interface tests using the AT output and Transformer method.\r\nPlease check STRX or WATX test limits.\r\nThis conflict must be corrected before the program can be\r\ndownloaded to the tester.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.NoTestToDownload + "", Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.ProgDownloadAborted, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Terminations, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("NO valid AT detected, Please check COM port.", "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the configured serial port, writes "$IDN" and reads one reply line. It returns
        /// true only when the reply contains one of four model identifiers. Any exception, such as
        /// the port failing to open or a timeout, returns false. The using block disposes the port
        /// object from GlobalVariableService.SetupCommunication when the method ends.
        /// </summary>
        private bool CheckIfAT()
        {
            using (SerialPort port = GlobalVariableService.SetupCommunication)
            {
                try
                {
                    // The write timeout is 5000 ms; the read timeout is whatever the port already
                    // has.
                    port.WriteTimeout = 5000;
                    port.Open();
                    port.WriteLine("$IDN");
                    string sRead = port.ReadLine();
                    if (sRead.Contains("AT5600") || sRead.Contains("AT3600") || sRead.Contains("AT56") || sRead.Contains("AT36"))
                    {
                        port.Close();
                        return true;
                    }
                    else
                    {
                        port.Close();
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Acts only when the worker supports cancellation. CancelAsync merely sets
        /// CancellationPending, and DoWork checks it only after the download or compensation call
        /// returns, so the running job is not interrupted here. The progress form is closed and the
        /// batch-load flags are reset right away.
        /// </summary>
        private void CancelProgress(object sender, EventArgs e)
        {
            if (bgWorker.WorkerSupportsCancellation)
            {
                bgWorker.CancelAsync();
                _progress.Close();
                SetBackToFalseBatchLoad();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reports 0 at the start and 100 only when it is not
        /// cancelled. For each compensation, the progress form is hidden, the user is asked to
        /// confirm, and the form is shown again only on OK. The compensation call receives the
        /// answer in every case.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.ReportProgress(0);
            switch (_enmActivity)
            {
                case EnumActivity.DOWNLOAD:
                    {
                        DownloadService.DownloadProgram();
                    }
                    break;
                case EnumActivity.SHORTCIRCUIT:
                    {
                        // _progress belongs to the UI thread, so Hide and Show are marshalled
                        // through Invoke whenever this code runs on the worker thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                _progress.Hide();
                            }));
                        }
                        else
                        {
                            _progress.Hide();
                        }

                        // The answer goes into the confirmation field, not a local variable.
                        confirmation = MessageBox.Show(Resources.ScComp1 + Environment.NewLine + Resources.ScComp2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                        if (confirmation == DialogResult.OK)
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    _progress.Show();
                                }));
                            }
                            else
                            {
                                _progress.Show();
                            }
                        }

                        // Called with the user's answer even on Cancel, so the compensation
                        // service decides what Cancel means.
                        CompensationService.CompensateRunShortCircuit(confirmation);
                    }
                    break;
                case EnumActivity.OPENCIRCUIT:
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                _progress.Hide();
                            }));
                        }
                        else
                        {
                            _progress.Hide();
                        }

                        confirmation = MessageBox.Show(Resources.OcComp1 + Environment.NewLine + Resources.OcComp2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                        if (confirmation == DialogResult.OK)
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    _progress.Show();
                                }));
                            }
                            else
                            {
                                _progress.Show();
                            }
                        }
                        // Called with the user's answer even on Cancel, as in the short-circuit
                        // case.
                        CompensationService.CompensateRunOpenCircuit(confirmation);
                    }
                    break;
                case EnumActivity.LOADCOMPENSATION:
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new MethodInvoker(delegate ()
                            {
                                _progress.Hide();
                            }));
                        }
                        else
                        {
                            _progress.Hide();
                        }

                        confirmation = MessageBox.Show(Resources.LoadComp1 + Environment.NewLine + Resources.LoadComp2, Resources.Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                        if (confirmation == DialogResult.OK)
                        {
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate ()
                                {
                                    _progress.Show();
                                }));
                            }
                            else
                            {
                                _progress.Show();
                            }
                        }
                        // The same pattern as the short-circuit case, with the load-compensation
                        // prompt texts.
                        CompensationService.CompensateRunLoadCompensation(confirmation);
                    }
                    break;
            }
            // Cancellation is seen only at this point. Setting e.Cancel makes RunWorkerCompleted
            // take its Cancelled branch, and the final report of 100 is skipped.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            worker.ReportProgress(100);
        }

        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the progress form can be updated directly.
            _progress.ProgressValue = e.ProgressPercentage;
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The progress form is closed before any result message is shown.
            _progress.Close();

            if (e.Error != null) // If an error was encountered
            {
                MessageBox.Show(e.Error.Message);
                // After an error the batch-load flags are reset, so no follow-up step runs.
                SetBackToFalseBatchLoad();
            }
            else if (e.Cancelled)
            {
                SetBackToFalseBatchLoad();
            }
            else
            {
                // Chains the next step. Example: with _bOc and _bLoad true and _bBatchLoadCompRun
                // false, the steps go short circuit, open circuit, load, and then the finish
                // message. After a download inside a batch load, _bBatchLoadCompRun is set, so
                // load compensation is not chained from the later short- or open-circuit steps.
                switch (_enmActivity)
                {
                    case EnumActivity.DOWNLOAD:
                        {
                            // A completed worker does not mean a successful download; the global
                            // success flag decides which message appears.
                            if (GlobalVariableService.IsDownloadProgramSuccessful)
                            {
                                MessageBox.Show(Resources.ProgDownloadSuccess, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                if (_bRunBatchLoad == true)
                                {
                                    _bBatchLoadCompRun = true;
                                    RunCompensation();
                                }
                            }
                            else
                            {
                                MessageBox.Show(Resources.FailedGenDL, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        break;
                    case EnumActivity.SHORTCIRCUIT:
                        {
                            if (_bOc == true)
                            {
                                // Open circuit takes priority over load compensation when both are
                                // requested.
                                CompensateFixture(EnumActivity.OPENCIRCUIT);
                            }
                            else if (_bLoad == true && _bBatchLoadCompRun == false)
                            {
                                CompensateFixture(EnumActivity.LOADCOMPENSATION);
                            }
                            else
                            {
                                MessageBox.Show(Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                if (_bRunBatchLoad == true)
                                {
                                    // At the end of a batch-load compensation the batch is
                                    // processed and its flags are cleared.
                                    ProcessBatchLoad();
                                    SetBackToFalseBatchLoad();
                                }
                            }
                        }
                        break;
                    case EnumActivity.OPENCIRCUIT:
                        {
                            if (_bLoad == true && _bBatchLoadCompRun == false)
                            {
                                CompensateFixture(EnumActivity.LOADCOMPENSATION);
                            }
                            else
                            {
                                MessageBox.Show(Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                if (_bRunBatchLoad == true)
                                {
                                    ProcessBatchLoad();
                                    SetBackToFalseBatchLoad();
                                }

                            }
                        }
                        break;
                    case EnumActivity.LOADCOMPENSATION:
                        {
                            // The load case only reports completion; it never calls
                            // ProcessBatchLoad.
                            MessageBox.Show(Resources.FixtureCompFinish, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                }
            }
        }

        private void mnuPartExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Resets the three counters to 0 and gives the general, audit and diagnostic lists fresh
        /// dictionaries, so each print or preview starts from an empty state.
        /// </summary>
        private void InitTemp()
        {
            _iTempGen = 0;
            _iTempAud = 0;
            _iTempDiag = 0;

            ItemsGen = new Dictionary<int, int>();
            ItemsAud = new Dictionary<int, int>();
            ItemsDiag = new Dictionary<int, int>();
        }

        /// <summary>
        /// Puts the page-walk fields back to their start state: page 1, first- and second-page
        /// flags set, Y limit 555, all headers pending, test indexes at 0, no list finished, and no
        /// range (0). Print and PrintPreview call it both before and after the counting pass,
        /// because that pass advances these fields.
        /// </summary>
        private void InitializeBackToNormal()
        {
            _SelectedPrintRange = string.Empty;
            _FromPage = 0;
            _ToPage = 0;
            _iTempMaxPage = 0;
            _CurrentPage = 1;
            _StartAtPageThree = true;
            _b1stPage = true;
            _b2ndPage = true;
            _iSecondPageLimit_Y = 555;
            _bGeneralHeader = true;
            _bAuditHeader = true;
            _bDiagnosticHeader = true;
            _iIndexGeneralTest = 0;
            _iIndexAuditTest = 0;
            _iIndexDiagnosticTest = 0;
            _bTestFinishGeneral = false;
            _bTestFinishAudit = false;
            _bTestFinishDiagnostic = false;
            _bDetectLastTestGeneral = false;
            _bDetectLastTestAudit = false;
            _bDetectLastTestDiagnostic = false;
            _iTestNumber = 1;
        }

        /// <summary>
        /// Counts pages by printing through a PreviewPrintController, so nothing reaches a printer.
        /// A handler increments the count on each PrintPage event. The preview controller stays
        /// set, so callers switch back to StandardPrintController afterwards.
        /// </summary>
        public int GetPageCount(PrintDocument printDocument)
        {
            int pageCount = 0;

            printDocument.PrintController = new PreviewPrintController();
            printDocument.PrintPage += (pageSender, pageEvent) => pageCount++;
            printDocument.Print();

            return pageCount;
        }

        private void mnuPartPrint_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void Print() 
        {
            InitTemp();
            InitializeBackToNormal();

            _bCheckIndex = true;
            // _bCheckIndex is true only during the counting pass.
            _iMaxPage = GetPageCount(_pDocument);
            _bCheckIndex = false;

            // _iTempMaxPage holds the number of pages in the selected range. Without a range it
            // equals the full count.
            _iTempMaxPage = _iMaxPage;

            InitializeBackToNormal();

            PrintController standardPrinter = new StandardPrintController();
            _pDocument.PrintController = standardPrinter;

            _pDialog.Document = _pDocument;
            _pDialog.AllowSomePages = true;
            DialogResult result = _pDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                _SelectedPrintRange = _pDialog.PrinterSettings.PrintRange.ToString();

                // PrintRange.ToString() gives the enum name. Example: pages 3 to 5 give 3 pages in
                // range and start the walk at page 3.
                if (_SelectedPrintRange.ToUpper() == "SOMEPAGES")
                {
                    _FromPage = _pDialog.PrinterSettings.FromPage;
                    _ToPage = _pDialog.PrinterSettings.ToPage;

                    int iTotalPages = (_ToPage - _FromPage) + 1;
                    _iTempMaxPage = iTotalPages;
                    _CurrentPage = _FromPage;
                }
                else 
                {
                    // "All pages" and "selection" both become the full range from 1 to the counted
                    // maximum.
                    _FromPage = 1;
                    _ToPage = _iMaxPage;
                }

                // Example: with 4 counted pages, a request ending at page 6 shows the range error
                // and prints nothing.
                if (_FromPage > 0 && _ToPage <= _iMaxPage)
                {
                    // For the built-in print-to-PDF printer, output goes to a file chosen in a
                    // save dialog, which suggests the part name without its extension.
                    if (_pDialog.PrinterSettings.PrinterName == "Microsoft Print to PDF")
                    {
                        string sPartName = Path.GetFileNameWithoutExtension(PartName);
                        _pDocument.PrinterSettings.PrintToFile = true;

                        // show the save file dialog
                        SaveFileDialog saveDialog = new SaveFileDialog();
                        saveDialog.FileName = sPartName;
                        saveDialog.Filter = "PDF File|*.pdf";
                        result = saveDialog.ShowDialog();

                        if (result != DialogResult.Cancel)
                        {
                            _pDocument.PrinterSettings.PrintFileName = saveDialog.FileName;
                        }
                    }

                    // result now holds either the print dialog's OK or the save dialog's answer,
                    // so cancelling the PDF file choice skips printing.
                    if (result != DialogResult.Cancel)
                    {
                        _pDocument.Print();
                    }                    
                }
                else 
                {
                    MessageBox.Show("This value is not within the page range. Enter a number between 1 and " + _iMaxPage.ToString(), "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void mnuPartPrintPreview_Click(object sender, EventArgs e)
        {            
            PrintPreview();
        }

        /// <summary>
        /// Counts pages and resets state as Print does, but leaves _iTempMaxPage and _ToPage at 0.
        /// Paging in the preview therefore runs until every list reports its last test.
        /// </summary>
        private void PrintPreview()
        {
            InitTemp();
            InitializeBackToNormal();

            _bCheckIndex = true;
            _iMaxPage = GetPageCount(_pDocument);
            _bCheckIndex = false;

            InitializeBackToNormal();
            PrintController standardPrinter = new StandardPrintController();
            _pDocument.PrintController = new StandardPrintController();

            _ppDialog.Document = _pDocument;

            ToolStripButton printPreview = new ToolStripButton();
            // Controls[1] of the preview dialog is taken to be its ToolStrip, and its first item
            // the built-in print button. That button is replaced with one that calls Print(), so
            // printing from the preview also goes through the page-range and PDF handling.
            // Under Mono the dialog's tool bar is no ToolStrip; its own print button then stays.
            if (_ppDialog.Controls[1] is ToolStrip)
            {
                // The new button reuses the first image of the tool strip's ImageList.
                printPreview.Image = ((ToolStrip)_ppDialog.Controls[1]).ImageList.Images[0];
                printPreview.DisplayStyle = ToolStripItemDisplayStyle.Image;
                ToolStripButton printButton = printPreview;
                printButton.Click += new EventHandler(printPreview_PrintClick);
                ((ToolStrip)_ppDialog.Controls[1]).Items.RemoveAt(0);
                ((ToolStrip)_ppDialog.Controls[1]).Items.Insert(0, printButton);
            }
            _ppDialog.ShowDialog();            

        }

        /// <summary>
        /// Printing from the preview restarts the whole Print sequence, including a fresh page
        /// count and the print dialog.
        /// </summary>
        private void printPreview_PrintClick(object sender, EventArgs e)
        {
            Print();
        }

        /// <summary>
        /// Walks the pages as a state machine driven by _CurrentPage. Page 1 and page 2 each have
        /// their own branch. Pages 3 and later print until all three lists report their last test,
        /// the requested range ends, or the Y limit equals 900.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e) 
        {
            bool bCheck = false;
            if (_b1stPage == true && _CurrentPage == 1 )
            {
                // The real first- and second-page flags are passed by ref only on page 1.
                InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(),ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic, ref _b1stPage, ref _b2ndPage);

                // _iTempMaxPage of 0 means no range is known (counting pass or preview), so
                // another page is requested. A one-page range stops after this page.
                if (_iTempMaxPage > 1 || _iTempMaxPage == 0)
                {
                    e.HasMorePages = true;
                }
                _b1stPage = false;
                _CurrentPage = _CurrentPage + 1;
            }
            else if (_b2ndPage == true && _CurrentPage == 2)
            {
                // bCheck is passed for both page flags, so InitializePrinting cannot change the
                // real ones. This branch does not itself set e.HasMorePages.
                InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic, ref bCheck, ref bCheck);
                _b2ndPage = false;

                _CurrentPage = _CurrentPage + 1;
                _iSecondPageLimit_Y = 135;
            }
            else
            {
                // With a range ending at page 1 or 2, pages from 3 on are not printed.
                if (_ToPage != 0)
                {
                    if (_ToPage < 3) 
                    {
                        return;
                    }
                }

                // Only a walk that starts at page 3 or later, which happens when a range begins
                // there, reaches this point with _b2ndPage still true. It gets the later-page Y
                // limit of 135.
                if (_b2ndPage == true && _CurrentPage >= 3 && _StartAtPageThree == true)
                {
                    _iSecondPageLimit_Y = 135;
                }

                // The walk stops when all three lists have finished inside a ranged print, or when
                // _CurrentPage has passed _ToPage. Example: for pages 3 to 5, page 6 stops here.
                if ((_bDetectLastTestGeneral && _bDetectLastTestAudit && _bDetectLastTestDiagnostic && _ToPage != 0) || (_CurrentPage > _ToPage && _ToPage != 0))
                {
                    e.HasMorePages = false;
                }
                else
                {
                    InitializePrinting(e, _CurrentPage.ToString(), _iMaxPage.ToString(), ref _bDetectLastTestGeneral, ref _bDetectLastTestAudit, ref _bDetectLastTestDiagnostic, ref bCheck, ref bCheck);
                    // The first test is true for any Y limit except exactly 900. Another page then
                    // follows while at least one list is unfinished, and the Y limit is reset to
                    // 135 for it.
                    if ((_iSecondPageLimit_Y > 900 || _iSecondPageLimit_Y < 900) && (!_bDetectLastTestGeneral || !_bDetectLastTestAudit || !_bDetectLastTestDiagnostic))
                    {
                        _iSecondPageLimit_Y = 135;
                        _CurrentPage = _CurrentPage + 1;
                        e.HasMorePages = true;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
            }
        }
    }
}
