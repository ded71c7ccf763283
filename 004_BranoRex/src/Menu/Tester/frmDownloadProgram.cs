/*
 * Sends the test program held in GlobalVariableService.FileOutput to the tester and records the
 * outcome in GlobalVariableService.IsDownloadProgramSuccessful. Loading the form runs the TCP
 * path. That path first asks which tests are enabled and checks every selected general, audit and
 * diagnostic test against the reply. It then sends a control request followed by the program one
 * line per command. A serial-port method builds the same command sequence and reads replies from
 * the port. Both methods clear the success flag first and set it only when a reply holds
 * A_ACK_PROG_E.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;
using System.IO.Ports;
using Service;
using Service.Tester;
using Model.TestProgram;

namespace BranoRex.Menu.Tester
{
    public partial class frmDownloadProgram : Form
    {
        
        public frmDownloadProgram()
        {
            InitializeComponent();
        }
        private void frmDownloadProgram_Load(object sender, EventArgs e)
        {
            SerialPort serialPort = GlobalVariableService.SetupCommunication;           
            // Load occurs before the form is first shown, and this call runs synchronously on the
            // UI thread, so the whole download finishes before the form appears.
            DownloadProgramByTcp();
        }

        /// <summary>
        /// This is to download the test program onto the tester by TCP
        /// </summary>
        public void DownloadProgramByTcp()
        {
            try
            {
                // Cleared first, so every early return and every caught exception leaves the flag
                // false for the caller to read.
                GlobalVariableService.IsDownloadProgramSuccessful = false;
                Console.WriteLine("Connecting.....");
                Console.WriteLine("Connected");


                // Get the data to be transmitted.
                Console.Write("Enter the string to be transmitted : ");

                int port = 3390;
                // Asks the tester which tests are enabled. The reply is expected to span several
                // lines.
                CommandResponse commandResponse = new()
                {
                    Command = $"E_ENABLED_A" + Environment.NewLine,
                    IsMultipleResponseExpected = true,
                    ShouldWaitForResponse = true
                };
                string Response = Client.Connect("203.0.113.10", port, commandResponse);

                // Splits only on "\r", so a line may keep a leading "\n". The substring checks
                // below are not affected by this.
                var AvailableEnabled = Response
                                                .Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries)
                                                .ToList();
                // Each selected test must appear as ",<test type>" inside some reply line. The
                // first test that is missing shows a warning and ends the download before any
                // program line is sent. The audit and diagnostic lists below follow the same rule.
                foreach (TestTakenGeneral test in GlobalVariableService.TestTakenListGeneral) //General
                {
                    if (AvailableEnabled.FirstOrDefault(x => x.Contains($",{test.EnmTestType}")) == null)
                    {
                        MessageBox.Show($"{Resources.TestNotAvailable1} {test.EnmTestType.ToString()} {Resources.TestNotAvailable2}",
                                            Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                foreach (TestTakenAudit test in GlobalVariableService.TestTakenListAudit) //Audit 
                {
                    if (AvailableEnabled.FirstOrDefault(x => x.Contains($",{test.EnmTestType}")) == null)
                    {
                        MessageBox.Show($"{Resources.TestNotAvailable1} {test.EnmTestType.ToString()} {Resources.TestNotAvailable2}",
                                            Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                foreach (TestTakenDiagnostic test in GlobalVariableService.TestTakenListDiagnostic) //Diagnostic
                {
                    if (AvailableEnabled.FirstOrDefault(x => x.Contains($",{test.EnmTestType}")) == null)
                    {
                        MessageBox.Show($"{Resources.TestNotAvailable1} {test.EnmTestType.ToString()} {Resources.TestNotAvailable2}",
                                            Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // The control request goes first and is marked to wait for a reply.
                List<CommandResponse> commandResponseList = new List<CommandResponse>();
                commandResponseList.Add(new CommandResponse
                {
                    Command = $"E_RQ_CTRL" + Environment.NewLine,
                    IsMultipleResponseExpected = false,
                    ShouldWaitForResponse = true
                });

                string[] lines = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToArray();

                // The first element is framed with marker 1, middle elements with 0, and the last
                // element becomes a bare marker-2 command without its text. For example,
                // "A\r\nB\r\n" splits to [A, B, ""] and yields E_PROG_A,1,A, then E_PROG_A,0,B,
                // then E_PROG_A,2,. With a single element, only the marker-1 command is built.
                for (var a = 0; a < lines.Length; a++)
                {
                    if (a == 0)
                    {

                        commandResponseList.Add(new CommandResponse
                        {
                            Command = $"E_PROG_A,{1},{lines[a]}{Environment.NewLine}"
                        });
                    }
                    else if ((a + 1) == lines.Length)
                    {
                        // Only this closing command and the control request set the wait flags.
                        // The data-line commands leave them at the type's defaults.
                        commandResponseList.Add(new CommandResponse
                        {
                            Command = $"E_PROG_A,{2},{Environment.NewLine}",
                            IsMultipleResponseExpected = true,
                            ShouldWaitForResponse = true
                        });
                    }
                    else
                        commandResponseList.Add(new CommandResponse
                        {
                            Command = $"E_PROG_A,{0},{lines[a]}{Environment.NewLine}"
                        });
                }


                var result = new List<string>();
                int index = 0;
                progressBar1.Minimum = 0;
                // One step per command, so after N commands the bar reaches its maximum of N.
                progressBar1.Maximum = commandResponseList.Count();
                foreach (var command in commandResponseList)
                {
                    // Advanced before the send, so the bar already counts the command in flight.
                    progressBar1.Value += 1;
                    try
                    {
                        result.Add(Client.Connect("203.0.113.10", port, command));
                        // index counts commands sent without error, so the message shows how many
                        // went through before the failing one. The loop then stops, so no later
                        // command is sent.
                        index++;
                    }
                    catch
                    {
                        MessageBox.Show($"{Resources.ErrorOccured1} " + index.ToString() + $" {Resources.ErrorOccured2}: " + command.Command );
                        return;
                    }
                }
                // Success is judged only on the reply to the last command. Any other last reply is
                // shown to the user as a warning.
                if (result.LastOrDefault()?.Contains("A_ACK_PROG_E") == true)
                    GlobalVariableService.IsDownloadProgramSuccessful = true;
                else
                    MessageBox.Show(result.LastOrDefault(), Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                // Catches failures outside the per-command loop, including the enabled-tests
                // query. The success flag stays false.
                Console.WriteLine("Error..... " + ex.StackTrace);
                MessageBox.Show(ex.Message, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Serial-port form of the same sequence. It sends E_ENABLED_A first but only waits on its
        /// reply, without checking the test lists.
        /// </summary>
        public void DownloadProgramBySerialPort()
        {
            try
            {
                GlobalVariableService.IsDownloadProgramSuccessful = false;
                using (SerialPort serialPort = GlobalVariableService.SetupCommunication) // this is create a context
                {
                    serialPort.Open();
                    List<string> commandList = new List<string>();
                    commandList.Add($"E_ENABLED_A" + Environment.NewLine);
                    commandList.Add($"E_RQ_CTRL" + Environment.NewLine);
                    // Uses the same framing of markers 1, 0 and 2 as the TCP method.
                    string[] lines = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToArray();

                    for (var a = 0; a < lines.Length; a++)
                    {
                        if (a == 0)
                            commandList.Add($"E_PROG_A,{1},{lines[a]}{Environment.NewLine}");
                        else if ((a + 1) == lines.Length)
                            commandList.Add($"E_PROG_A,{2},{Environment.NewLine}");
                        else
                            commandList.Add($"E_PROG_A,{0},{lines[a]}{Environment.NewLine}");

                    }

                    foreach (string command in commandList)
                    {
                        try
                        {
                            serialPort.Write(command);
                        }
                        catch (Exception)
                        {
                            // A write failure is rethrown with the resource text. The outer catch
                            // only logs it to the console, so no message is shown and the flag
                            // stays false.
                            throw new Exception($"{Resources.TakesVeryLong1}" + Environment.NewLine + $"{Resources.TakesVeryLong2}");
                        }
                        while (true)
                        {
                            // Lines with markers 1 and 0 are sent back to back without reading any
                            // reply. Every other command waits here until one of the branches
                            // below breaks out, or a read passes the port's read timeout and
                            // throws.
                            if (command.Contains("E_PROG_A,1,"))
                                break;
                            else if (command.Contains("E_PROG_A,0,"))
                                break;
                            else
                            {
                                {
                                    string response = serialPort.ReadLine() + "\n"; //to make sure the last line can be recognized.
                                    Console.WriteLine("Reply: " + response);
                                    // Either A_STAT reply ends the wait for any command. The
                                    // control request relies on these alone, since no other branch
                                    // matches it.
                                    if (response.Contains("A_STAT,-1,0"))
                                    {
                                        break;
                                    }
                                    else if (response.Contains("A_STAT,0,0"))
                                    {
                                        break;
                                    }
                                    else if (command.Contains("E_PROG_A,2") && !response.Contains("A_BUSY_E"))
                                    {
                                        // For the closing command, busy replies keep the loop
                                        // reading. The first reply without A_BUSY_E ends the wait,
                                        // and it counts as success only if it holds A_ACK_PROG_E.
                                        if (response.Contains("A_ACK_PROG_E"))
                                        {
                                            Console.WriteLine("Download Program is successful");
                                            GlobalVariableService.IsDownloadProgramSuccessful = true;
                                        }
                                        break;
                                    }
                                    else if (command.Contains("E_ENABLED_A"))
                                    {
                                        // This waits until the second comma field of the reply's
                                        // last line is "2". A reply with no comma is skipped and
                                        // the wait goes on.
                                        string[] getString = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                        // For a last line "X,2,Y" this yields "2" and the wait
                                        // ends. For "X" it yields null and reading continues.
                                        string result = getString.Last().Split(',').ElementAtOrDefault(1);
                                        if (result == "2")
                                        {
                                            // E_ENABLED_A is available, therefore break loop.
                                            break;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logs. The caller sees failure solely through the success flag.
                Console.WriteLine("Error..... " + ex.StackTrace);
               
            }
        }
    }
}
