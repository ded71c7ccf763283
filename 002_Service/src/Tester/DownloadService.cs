using Service.Properties;
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace Service.Tester
{
    /// <summary>
    /// This class is used to prepare and execute download all program
    /// </summary>
    public class DownloadService
    {
        /// <summary>
        /// This methode will execute after user selected any file and click download button
        /// </summary>
        public static void DownloadProgram()
        {
            // Reset first so that an error or a missing acknowledgement leaves the flag false.
            GlobalVariableService.IsDownloadProgramSuccessful = false;
            using SerialPort serialCommunication = GlobalVariableService.SetupCommunication;
            {
                // A command the port cannot send within 20 s fails with the TakesVeryLong message.
                serialCommunication.WriteTimeout = 20000;
                serialCommunication.Open();
                System.Collections.Generic.List<string> DowloadCommands = new System.Collections.Generic.List<string>();
                DowloadCommands.Add("E_ENABLED_A" + Environment.NewLine);  // first command after send this command ,A will receive E_ENABLED_E
                DowloadCommands.Add("E_RQ_CTRL" + Environment.NewLine);  // second command ,response of this command show that A is ready to access PC 

                var content = GlobalVariableService.FileOutput.Split(new[] { Environment.NewLine }, StringSplitOptions.None).ToArray();  // program commands
                // Stopping one short drops the last split piece, so output ending in a newline
                // sends no empty command: "a\r\nb\r\n" gives ["a","b",""], sending a with ,1 and b
                // with ,2. If there is only one line, i == 0 takes the ,1 branch and no ,2 command
                // is sent.
                for (int i = 0; i < content.Length - 1; i++)
                {
                    if (i == 0) // first command will be "E_PROG_A,1"
                        DowloadCommands.Add("E_PROG_A,1," + content[i] + Environment.NewLine);
                    else if (i + 1 == content.Length - 1)  // last command "E_PROG_A,2" ,then A will verify the all commands
                        DowloadCommands.Add("E_PROG_A,2," + content[i] + Environment.NewLine);
                    else // command individual "E_PROG_A,0"
                        DowloadCommands.Add("E_PROG_A,0," + content[i] + Environment.NewLine);
                }
                foreach (var item in DowloadCommands)
                {
                    try
                    {
                        try
                        {
                            serialCommunication.Write(item);
                        }
                        catch
                        {
                            throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                        }
                        // Only the enable, control-request and final ,2 commands wait for a reply.
                        // The ,1 and ,0 program lines are sent back to back without reading
                        // anything. A reply that does not come within the port's read timeout
                        // throws, and the error is shown.
                        while (true)
                        {
                            if (item.Contains("E_PROG_A,1,"))
                                break;
                            else if (item.Contains("E_PROG_A,0,"))
                                break;
                            else
                            {
                                // ReadLine strips the line terminator, so "\n" is added back
                                // before matching.
                                var response = serialCommunication.ReadLine() + "\n"; //Read response
                                if (item.Contains("E_RQ_CTRL") && (response.Contains("A_STAT,-1,0") || response.Contains("A_STAT,0,0")))
                                    break;
                                else if (item.Contains("E_PROG_A,2") && !response.Contains("A_BUSY_E"))
                                {
                                    if (response.Contains("A_ACK_PROG_E"))    // A will send "A_ACK_PROG_E" if programming is successfull 
                                        GlobalVariableService.IsDownloadProgramSuccessful = true;
                                    break;
                                }
                                else if (item.Contains("E_ENABLED_A"))
                                {
                                    if (response.Contains("E_ENABLED_E"))  // if response is E_ENABLED_E ,it means A is currently ON control mode
                                        break;
                                    else
                                    {
                                        // The status is the second comma-separated field of the
                                        // last non-empty line. A status of "2" also counts as
                                        // enabled.
                                        var res = response.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                        var resArr = res.Last().Split(',');
                                        var evtENABLED_STATUS = resArr[1].ToString();
                                        if (evtENABLED_STATUS == "2")
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "AT Program Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // After an error, none of the remaining commands are sent.
                        break;
                    }
                }
            }
        }
    }
}
