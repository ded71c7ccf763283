/*
 * A Windows Forms dialog that steps back through its pages, checks the terminal winding layout for
 * the selected part type, and embeds an AC or DC hipot parameter form with preset values in a
 * panel. DownloadPrograms sends the text in GlobalVariableService.FileOutput to the tester over
 * the serial port, one command at a time, and reads the port for specific replies. The two
 * compensation methods run short- or open-circuit compensation when any test list includes it.
 * Problems are reported through SetMessage or SetRetryMessage, each followed by Wait(). The
 * message buttons set Retry, call Release(), and close the form only when Error is set.
 */
using Model;
using Model.Enums;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Service;
using Service.TestType;
using Service.Tester;
using SchematicDefinition;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Menu.Program.AutoProgram;
using BranoRex.Properties;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class frmAutoProgram : Form
    {
        public frmMain OwnerObject { get; set; }

        #region init
        /// <summary>
        /// Scales by powers of 1000 to go with the prefix from FormatUnit: 4700 gives "4.7" and
        /// 0.0022 gives "2.2". Values from 1 up to 999 are shown unscaled. Zero, anything under
        /// 1E-18 and negative values (a phase window below zero) fall to the last line.
        /// </summary>
        string FormatNumber(double num)
        {
            double scale = Math.Pow(10, Math.Max(0, Math.Log10(Math.Abs(num)) - 2));
            num = (num / scale) * scale;

            // The tests run from the largest threshold down, so the first match picks the divisor:
            // 0.0000047 first passes at 1E-6 and gives "4.7". The "0.####" format keeps at most
            // four decimals.
            if (num >= 1E18) return (num / 1E18).ToString("0.####");
            else if (num >= 1E15) return (num / 1E15).ToString("0.####");
            else if (num >= 1E12) return (num / 1E12).ToString("0.####");
            else if (num >= 1E09) return (num / 1E09).ToString("0.####");
            else if (num >= 1E06) return (num / 1E06).ToString("0.####");
            else if (num >= 1E03) return (num / 1E03).ToString("0.####");
            else if (num >= 1E02) return (num).ToString("0.####");
            else if (num >= 1E01) return (num).ToString("0.####");
            else if (num >= 1E00) return (num).ToString("0.####");
            else if (num >= 1E-3) return (num / 1E-3).ToString("0.####");
            else if (num >= 1E-6) return (num / 1E-6).ToString("0.####");
            else if (num >= 1E-9) return (num / 1E-9).ToString("0.####");
            else if (num >= 1E-12) return (num / 1E-12).ToString("0.####");
            else if (num >= 1E-15) return (num / 1E-15).ToString("0.####");
            else if (num >= 1E-18) return (num / 1E-18).ToString("0.####");
            else return num.ToString("#,0");
        }

        /// <summary>
        /// Returns the SI prefix letter that matches the divisor FormatNumber picks for the same
        /// value, so the two results can be joined: 4700 gives "4.7" and "k". Zero and values below
        /// 1E-18 match no branch and return the number formatted with "#,0" instead of a letter.
        /// </summary>
        string FormatUnit(double num)
        {
            double scale = Math.Pow(10, Math.Max(0, Math.Log10(num) - 2));
            num = (num / scale) * scale;

            // The thresholds are the same as in FormatNumber. Values from 1 to 999 get an empty
            // prefix, and 0.0022 gives "m".
            if (num >= 1E18) return "E";
            else if (num >= 1E15) return "P";
            else if (num >= 1E12) return "T";
            else if (num >= 1E09) return "G";
            else if (num >= 1E06) return "M";
            else if (num >= 1E03) return "k";
            else if (num >= 1E02) return "";
            else if (num >= 1E01) return "";
            else if (num >= 1E00) return "";
            else if (num >= 1E-3) return "m";
            else if (num >= 1E-6) return "u";
            else if (num >= 1E-9) return "n";
            else if (num >= 1E-12) return "p";
            else if (num >= 1E-15) return "f";
            else if (num >= 1E-18) return "a";
            else return num.ToString("#,0");
        }
        #endregion

        /// <summary>
        /// Moves the dialog to an earlier page by changing Index. Up to page 4, how far back it
        /// goes depends on the part type chosen in cbxPartType. Beyond page 4 it always goes back
        /// one page.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            string selectedValue = cbxPartType.GetItemText(cbxPartType.SelectedItem);
            // Turns the displayed part-type text into the number that the switch below uses.
            int enmPartType = XMLAutoProgram.GetIndex(selectedValue);

            if (Index <= 4)
            {
                // Code after Close() still runs. With Index at 1, every case below sets Index to 1
                // again.
                if (Index == 1)
                {
                    Close();
                }
                switch (enmPartType)
                {
                    // Part type 4 goes straight back to page 1 from any page up to 4.
                    case 4:
                        Index = 1;
                        break;
                    // Part type 3 goes from page 4 to page 3. From page 2 or 3 it goes to page 1.
                    case 3:
                        if (Index == 4)
                        {
                            Index = 3;
                        }
                        else
                        {
                            Index = 1;
                        }
                        break;
                    // Part type 2 steps back one page without going below 1: page 3 gives 2, and
                    // page 2 gives 1.
                    case 2:
                        if (Index <= 2)
                            Index = 1;
                        else if (Index > 2)
                            Index--;
                        break;
                    default:
                        Index = 1;
                        break;
                }
            }
            else
            {
                Index--;
            }
        }

        /// <summary>
        /// Selects AC hipot and clears the DC button, removes the hipot parameter page from the
        /// list of navigated pages, then reloads the stress-test configuration. Setting Checked
        /// raises CheckedChanged when the value changes, so the CheckedChanged handlers below may
        /// also run for this click.
        /// </summary>
        private void rbtnHPAC_Click(object sender, EventArgs e)
        {
            rbtnHPAC.Checked = true;
            rbtnHPDC.Checked = false;
            _hipotEnmTestType = EnumTestType.HPAC;
            // SingleOrDefault throws if the list holds this name more than once, so the list must
            // contain it at most once.
            string txtHipotTest31Suggestion = _listOfNavigatedPage.SingleOrDefault(x => x == "_frmTest23Parameter");
            if (txtHipotTest31Suggestion != null)
                _listOfNavigatedPage.Remove(txtHipotTest31Suggestion);
            LoadStressTestConfiguration();
        }

        /// <summary>
        /// Same steps as the AC handler, with DC selected instead.
        /// </summary>
        private void rbtnHPDC_Click(object sender, EventArgs e)
        {
            rbtnHPDC.Checked = true;
            rbtnHPAC.Checked = false;
            _hipotEnmTestType = EnumTestType.HPDC;
            string txtHipotTest31Suggestion = _listOfNavigatedPage.SingleOrDefault(x => x == "_frmTest23Parameter");
            if (txtHipotTest31Suggestion != null)
                _listOfNavigatedPage.Remove(txtHipotTest31Suggestion);
            LoadStressTestConfiguration();
        }

        /// <summary>
        /// Checks the new part type against the terminal windings and enables btnOK only when the
        /// layout fits. The early returns set btnOK.Enabled themselves, because they skip the
        /// assignment at the end.
        /// </summary>
        private void cbxPartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool enabled = false;

            _selectedPartType = cbxPartType.GetItemText(cbxPartType.SelectedItem);
            string message = XMLAutoProgram.Message(_selectedPartType);

            // An empty selection skips all checks and leaves btnOK disabled.
            if (_selectedPartType != "")
            {
                bool useLeftOrRight = XMLAutoProgram.UseLeftOrRightWinding(_selectedPartType);
                bool fitlerSchematicValidation = XMLAutoProgram.FilterSchematicValidation(_selectedPartType);

                if (useLeftOrRight)
                {
                    txtMsg.Text = message;
                    enabled = true;

                    // Screen and core windings are left out, so the side checks below look only at
                    // signal windings.
                    var eligibleWindings = AutoProgramService.GetTerminalWindings().Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"));
                    var leftEligibleWindings = eligibleWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT).ToList();
                    var rightEligibleWindings = eligibleWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.RIGHT).ToList();
                    // For this kind of part, all signal windings must be on one side. Windings on
                    // both sides are rejected.
                    if (leftEligibleWindings.Count > 0 && rightEligibleWindings.Count > 0)
                    {
                        txtMsg.Text = $"Winding structure is invalid for {_selectedPartType}";
                        enabled = false;
                        btnOK.Enabled = enabled;
                        return;
                    }
                    else if (leftEligibleWindings.Count > 0)
                    {
                        // After sorting by Id, index 0 is skipped. Each odd index records its
                        // Value, and the following even index must repeat it. For example,
                        // A,B,B,C,C passes, but A,B,C fails at index 2 because C differs from B. A
                        // list of one or two windings always passes.
                        var orderedList = leftEligibleWindings.OrderBy(x => x.Id).ToList();
                        string original = "";
                        for (int i = 0; i < orderedList.Count; i++)
                        {
                            bool isOdd = i % 2 == 1;
                            if (i == 0)
                                continue;
                            else if (isOdd)
                            {
                                original = orderedList[i].Value;
                            }
                            else
                            {
                                if (orderedList[i].Value != original)
                                {
                                    txtMsg.Text = $"Winding structure is invalid for {_selectedPartType}";
                                    enabled = false;
                                    btnOK.Enabled = enabled;
                                    return;
                                }
                            }
                        }
                    }
                    else if (rightEligibleWindings.Count > 0)
                    {
                        // Same pairing rule for the right side. enabled is already true here, so
                        // setting it again changes nothing.
                        var orderedList = rightEligibleWindings.OrderBy(x => x.Id).ToList();
                        string original = "";
                        for (int i = 0; i < orderedList.Count; i++)
                        {
                            bool isOdd = i % 2 == 1;
                            if (i == 0)
                                continue;
                            else
                            {
                                if (isOdd)
                                {
                                    original = orderedList[i].Value;
                                }
                                else
                                {
                                    if (orderedList[i].Value != original)
                                    {
                                        txtMsg.Text = $"Winding structure is invalid for {_selectedPartType}";
                                        enabled = false;
                                        btnOK.Enabled = enabled;
                                        return;
                                    }
                                }
                                enabled = true;
                            }
                        }
                    }
                    // This flag is cleared only for parts that use a single side. If neither side
                    // has signal windings, the check still passes.
                    _enableLowTerminalInfrmTest21ParamAndTerminal = false;
                }
                else if (fitlerSchematicValidation)
                {
                    // Filtered part types need a fixed layout: two signal windings on each side
                    // and one left screen winding.
                    txtMsg.Text = message;
                    enabled = true;

                    var eligibleSignalWindings = AutoProgramService.GetTerminalWindings().Where(x => !x.Value.Contains("SCRN") && !x.Value.Contains("CORE"));

                    var leftSignalEligibleWindings = eligibleSignalWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT).ToList();
                    var rightSignalEligibleWindings = eligibleSignalWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.RIGHT).ToList();

                    var eligibleScreenWindings = AutoProgramService.GetTerminalWindings().Where(x => x.Value.Contains("SCRN"));
                    var leftScreenEligibleWindings = eligibleScreenWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT).ToList();

                    var eligibleCoreWindings = AutoProgramService.GetTerminalWindings().Where(x => x.Value.Contains("CORE"));
                    var leftCoreEligibleWindings = eligibleScreenWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT).ToList();
                    var rightCoreEligibleWindings = eligibleScreenWindings.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT).ToList();
                    // With the counts checked here, a valid layout has exactly four signal
                    // windings and one screen winding.
                    if (leftSignalEligibleWindings.Count == 2 && rightSignalEligibleWindings.Count == 2 &&
                        leftScreenEligibleWindings.Count == 1 && (leftCoreEligibleWindings.Count >= 0 && rightCoreEligibleWindings.Count >= 0))
                    {
                        // The five lists are rebuilt only when the layout is valid. An invalid
                        // layout returns early and leaves them as they were.
                        lsILKHigh = new List<string>();
                        lsILKLow = new List<string>();
                        lsLeft = new List<string>();
                        lsRight = new List<string>();
                        lsScreen = new List<string>();

                        // lsILKHigh holds the left signal windings first, then the right ones, in
                        // the order returned by GetTerminalWindings.
                        for (int i = 0; i < leftSignalEligibleWindings.Count; i++)
                        {
                            lsILKHigh.Add(leftSignalEligibleWindings[i].Value);
                            lsLeft.Add(leftSignalEligibleWindings[i].Value);
                        }
                        for (int i = 0; i < rightSignalEligibleWindings.Count; i++)
                        {
                            lsILKHigh.Add(rightSignalEligibleWindings[i].Value);
                            lsRight.Add(rightSignalEligibleWindings[i].Value);
                        }
                        // The single left screen winding goes into both lsILKLow and lsScreen.
                        lsILKLow.Add(leftScreenEligibleWindings[0].Value);
                        lsScreen.Add(leftScreenEligibleWindings[0].Value);
                    }
                    else
                    {
                        txtMsg.Text = $"Winding structure is invalid for {_selectedPartType}";
                        enabled = false;
                        btnOK.Enabled = enabled;
                        return;
                    }
                }
                else
                {
                    txtMsg.Text = message;
                    enabled = true;
                }
            }
            else
            {
                enabled = false;
            }
            // Reached by the empty-selection path and by valid layouts.
            btnOK.Enabled = enabled;
        }

        /// <summary>
        /// When EnableHpacHpdc is set, builds a DC hipot test, fills in its first three parameters,
        /// and shows a frmTest23Parameter for it inside pnlHpacHpdc, replacing any earlier form.
        /// </summary>
        private void rbtnHPDC_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableHpacHpdc)
            {
                TestInstance test = new TestInstance();
                _hipotEnmTestType = EnumTestType.HPDC;
                // Reflection calls the TestInstance method whose name is the enum member name
                // ("HPDC"). If that method does not exist, GetMethod returns null and Invoke
                // throws.
                var instance = test.GetType().GetMethod(_hipotEnmTestType.ToString()).Invoke(test, null);
                var dcW = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)instance;

                // When UseCT holds for the part type, parameter 0 is set to 2 with the "kV" option
                // and parameter 2 to 0.5. Otherwise parameter 0 is 0 and parameter 2 is 1.
                // Parameter 1 is 0.1 in both cases.
                var enabled = XMLAutoProgram.UseCT(_selectedPartType);
                if (enabled)
                {
                    dcW.Parameter.ParametersObjects[0].ParameterValue = 2;
                    dcW.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
                    dcW.Parameter.ParametersObjects[1].ParameterValue = 0.1f;
                    dcW.Parameter.ParametersObjects[2].ParameterValue = 0.5f;
                }
                else
                {
                    dcW.Parameter.ParametersObjects[0].ParameterValue = 0;
                    dcW.Parameter.ParametersObjects[1].ParameterValue = 0.1f;
                    dcW.Parameter.ParametersObjects[2].ParameterValue = 1f;
                }

                _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, dcW);
                // A form can be added to another control's Controls collection only when TopLevel
                // is false. WinForms throws otherwise.
                _frmTest23Parameter.TopLevel = false;
                pnlHpacHpdc.Controls.Clear();
                pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
                _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
                _frmTest23Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
                _frmTest23Parameter.Show();
            }
        }

        /// <summary>
        /// AC version of the DC handler. It has four parameters, and parameter 1 takes the
        /// Frequency value.
        /// </summary>
        private void rbtnHPAC_CheckedChanged(object sender, EventArgs e)
        {
            if (EnableHpacHpdc)
            {
                TestInstance test = new TestInstance();
                _hipotEnmTestType = EnumTestType.HPAC;
                var instance = test.GetType().GetMethod(_hipotEnmTestType.ToString()).Invoke(test, null);
                var acW = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)instance;

                var enabled = XMLAutoProgram.UseCT(_selectedPartType);
                if (enabled)
                {
                    acW.Parameter.ParametersObjects[0].ParameterValue = 2;
                    acW.Parameter.ParametersObjects[0].Option.OptionValue = "kV";
                    acW.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                    acW.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
                    acW.Parameter.ParametersObjects[3].ParameterValue = 0.5f;
                }
                else
                {
                    // Without UseCT, parameter 0 is left at the value the new test instance
                    // already has.
                    acW.Parameter.ParametersObjects[1].ParameterValue = Frequency;
                    acW.Parameter.ParametersObjects[2].ParameterValue = 0.1f;
                    acW.Parameter.ParametersObjects[3].ParameterValue = 1f;
                }

                _frmTest23Parameter = new frmTest23Parameter(_hipotEnmTestType, UseParametersDefault, acW);
                _frmTest23Parameter.TopLevel = false;
                pnlHpacHpdc.Controls.Clear();
                pnlHpacHpdc.Controls.Add(_frmTest23Parameter);
                _frmTest23Parameter.FormBorderStyle = FormBorderStyle.None;
                _frmTest23Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
                _frmTest23Parameter.Show();
            }
        }

        #region Shared

        /// <summary>
        /// Dismisses the message shown by SetMessage. The worker methods call Wait() after showing
        /// a message, and this button calls Release(). The form closes only when Error was set.
        /// </summary>
        private void btnOKMsg_Click(object sender, EventArgs e)
        {
            Release();

            if (Error)
            {
                // Close() must run on the UI thread, so it is marshalled with Invoke when the
                // handler is reached from another thread.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { Close(); }));
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Holds the choice from the retry message. The compensation methods read it after Wait()
        /// to decide whether to run again.
        /// </summary>
        private bool Retry { get; set; }

        private void btnRetry_RC_Click(object sender, EventArgs e)
        {
            // Retry is set before Release() so the value is in place when the code that called
            // Wait() continues.
            Retry = true;

            Release();

            if (Error)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { Close(); }));
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Records a decline: the compensation loop stops and its method returns false.
        /// </summary>
        private void btnCancel_RC_Click(object sender, EventArgs e)
        {
            Retry = false;

            Release();

            if (Error)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { Close(); }));
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Sends E_ENABLED_A, then E_RQ_CTRL, then each line of FileOutput as an E_PROG_A command
        /// carrying a position flag. It stops at the first failure. IsDownloadProgramSuccessful
        /// becomes true only when the last program line is answered with A_ACK_PROG_E.
        /// </summary>
        public void DownloadPrograms()
        {
            GlobalVariableService.IsDownloadProgramSuccessful = false;

            // The port comes from GlobalVariableService and is disposed when this block ends.
            using (var serialPort = GlobalVariableService.SetupCommunication)
            {
                // A command the port cannot send within 20 s fails with the TakesVeryLong message.
                serialPort.WriteTimeout = 20000;
                serialPort.Open();

                List<string> commands = new List<string>();
                commands.Add("E_ENABLED_A" + Environment.NewLine);
                commands.Add("E_RQ_CTRL" + Environment.NewLine);

                // Lines are split on Environment.NewLine with empty entries kept. If FileOutput
                // ends with a newline, the last command carries an empty line.
                String[] lines = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToArray();
                for (var i = 0; i < lines.Length; i++)
                {
                    if (i == 0)
                    {
                        // The flag is 1 for the first line, 2 for the last line and 0 for the
                        // rest: lines L1,L2,L3 give E_PROG_A,1,L1, then E_PROG_A,0,L2, then
                        // E_PROG_A,2,L3. A single line gets only flag 1, so no acknowledgement is
                        // read and success stays false.
                        commands.Add($"E_PROG_A,{1},{lines[i]}{Environment.NewLine}");
                    }
                    else if (i + 1 == lines.Length)
                    {
                        commands.Add($"E_PROG_A,{2},{lines[i]}{Environment.NewLine}");
                    }
                    else commands.Add($"E_PROG_A,{0},{lines[i]}{Environment.NewLine}");
                }

                string status = "";
                List<string> feedbacks = new List<string>();
                foreach (string command in commands)
                {
                    try
                    {
                        try
                        {
                            // If a write fails, the message is shown and the break leaves the
                            // foreach loop, so no later command is sent.
                            serialPort.Write(command);
                        }
                        catch (Exception)
                        {
                            Error = true;
                            string message1 = $"{Resources.TakesVeryLong1}{Environment.NewLine}{Resources.TakesVeryLong2}";
                            SetMessage(message1);
                            Wait();
                            break;
                        }
                        // Lines flagged 1 or 0 are written without waiting for a reply. Every
                        // other command reads the port until one of the replies below arrives; the
                        // loop has no other exit except an exception, such as a read that passes
                        // the port's read timeout.
                        while (true)
                        {
                            if (command.Contains("E_PROG_A,1,"))
                            {
                                break;
                            }
                            if (command.Contains("E_PROG_A,0,"))
                            {
                                break;
                            }
                            {
                                string feedback = serialPort.ReadLine() + "\n";
                                // E_RQ_CTRL waits for an A_STAT reply of -1,0 or 0,0. Any other
                                // reply is read past.
                                if (command.Contains("E_RQ_CTRL") && (feedback.Contains("A_STAT,-1,0") || feedback.Contains("A_STAT,0,0")))
                                {
                                    break;
                                }
                                else if (command.Contains("E_PROG_A,2") && !feedback.Contains("A_BUSY_E"))
                                {
                                    // For the last program line, the first reply without A_BUSY_E
                                    // ends the wait. Only A_ACK_PROG_E counts as success.
                                    if (feedback.Contains("A_ACK_PROG_E"))
                                    {
                                        GlobalVariableService.IsDownloadProgramSuccessful = true;
                                    }
                                    break;
                                }
                                else if (command.Contains("E_ENABLED_A"))
                                {
                                    // E_ENABLED_A ends when E_ENABLED_E arrives, and that reply is
                                    // appended to status.
                                    if (feedback.Contains("E_ENABLED_E"))
                                    {
                                        status += feedback;
                                        break;
                                    }

                                    // Otherwise, the second comma field of the reply's last
                                    // CRLF-separated piece must be "2" to end the wait. A reply
                                    // with no comma throws here and is handled by the outer catch.
                                    var lines2 = feedback.Split(new[] { $"\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    var finish = lines2.Last().Split(',')[1];
                                    if (finish == "2")
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception, such as a read that times out, sets Error, shows
                        // its text, waits for the operator, and stops the download.
                        Error = true;
                        var msg1 = ex.Message;
                        SetMessage(msg1);
                        Wait();
                        break;
                    }
                }
            }
        }

        #endregion Shared

        #region 23 program

        /// <summary>
        /// Runs short-circuit compensation when the General, Audit or Diagnostic test list includes
        /// COMP_SC. It returns true when no list includes it, when the run passes, or when the
        /// tester answers NONE. It returns false when confirmation is not OK or when the operator
        /// cancels after a failed run.
        /// </summary>
        private bool CompensateRunShortCircuit(DialogResult confirmation)
        {
            string msg = string.Empty;
            bool retry = true;

            var general = CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.COMP_SC);
            var audit = CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.COMP_SC);
            var diagnostic = CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.COMP_SC);

            if (general || audit || diagnostic)
            {
                // Any result other than OK skips the run and returns false.
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        // PASS ends the loop at once. NONE shows the NoProgram message and ends
                        // the loop, still returning true. Any other result offers a retry.
                        string result = CompensationService.RunShortCircuitCompensationBySerialPort();
                        if (result.Contains("PASS"))
                        {
                            break;
                        }
                        else if (result.Contains("NONE"))
                        {
                            // Error stays false so that dismissing the message does not close the
                            // form.
                            Error = false;
                            msg = Resources.NoProgram;
                            SetMessage(msg);
                            Wait();
                            HideMsgEnableBtn();
                            break;
                        }
                        else
                        {
                            Error = false;
                            msg = $"{Resources.ShortCircuitCompFail1}{Environment.NewLine}{Resources.ShortCircuitCompFail2}";
                            SetRetryMessage(msg);
                            Wait();
                            HideRetryMsgEnableBtn();
                            // Choosing retry runs the compensation again. The loop continues until
                            // PASS, NONE or cancel.
                            if (!Retry) { retry = false; break; }
                        }
                    }
                }
                else { retry = false; }
            }

            // The value also stays true when none of the test lists includes COMP_SC.
            return retry;
        }

        /// <summary>
        /// Same flow as CompensateRunShortCircuit, but for COMP_OC, open-circuit compensation and
        /// its own failure text.
        /// </summary>
        private bool CompensateRunOpenCircuit(DialogResult confirmation)
        {
            string msg = string.Empty;
            bool retry = true;

            var general = CompensationService.IsCompensationTypeAvailableInTestTakenListGeneral(GlobalVariableService.TestTakenListGeneral, EnumCompensationType.COMP_OC);
            var audit = CompensationService.IsCompensationTypeAvailableInTestTakenListAudit(GlobalVariableService.TestTakenListAudit, EnumCompensationType.COMP_OC);
            var diagnostic = CompensationService.IsCompensationTypeAvailableInTestTakenListDiagnostic(GlobalVariableService.TestTakenListDiagnostic, EnumCompensationType.COMP_OC);

            if (general || audit || diagnostic)
            {
                if (confirmation == DialogResult.OK)
                {
                    while (true)
                    {
                        string result = CompensationService.RunOpenCircuitCompensationBySerialPort();
                        if (result.Contains("PASS"))
                        {
                            break;
                        }
                        else if (result.Contains("NONE"))
                        {
                            Error = false;
                            msg = Resources.NoProgram;
                            SetMessage(msg);
                            Wait();
                            HideMsgEnableBtn();
                            break;
                        }
                        else
                        {
                            Error = false;
                            msg = $"{Resources.OpenCircuitCompFail1}{Environment.NewLine}{Resources.OpenCircuitCompFail2}";
                            SetRetryMessage(msg);
                            Wait();
                            HideRetryMsgEnableBtn();
                            if (!Retry) { retry = false; break; }
                        }
                    }
                }
                else { retry = false; }
            }

            return retry;
        }
        #endregion 23 program

        /// <summary>
        /// Disposes the designer's components container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
