/*
 * Starts a program run on the instrument with an E_RUN command, sent either over the shared serial
 * port or over TCP, and returns the reply as text. RunBySerialPort requires the download flag in
 * GlobalVariableService, opens the port that service supplies, and returns the gathered reply
 * lines with little processing. RunByTcp sends the command through Client.Connect and turns
 * A_RES_E result lines into a tab-separated table. It adds the run time when the reply reports
 * one.
 */
namespace Service.Tester
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using Model.Tester;
    using Service.Properties;

    public class RunProgramService
    {
        public static string RunBySerialPort()
        {
            if (!GlobalVariableService.IsDownloadProgramSuccessful)
            {
                throw new Exception(Resources.DownloadProgramFirst);
            }

            string data = string.Empty;

            // The using block disposes whatever port SetupCommunication returns when the method
            // leaves the block, whether by return or by exception.
            using (SerialPort commPort = GlobalVariableService.SetupCommunication)
            {
                // A command the port cannot send within 20 s fails with the TakesVeryLong message.
                commPort.WriteTimeout = 20000;
                commPort.Open();

                List<string> commList = new List<string>();
                commList.Add("E_RUN" + Environment.NewLine);

                foreach (var item in commList)
                {
                    try
                    {
                        commPort.Write(item);
                    }
                    catch (Exception)
                    {
                        // Any write failure, including a write timeout, is reported as the same
                        // two-part message, and the original exception is dropped.
                        throw new Exception(Resources.TakesVeryLong1 + Environment.NewLine + Resources.TakesVeryLong2);
                    }

                    // The loop ends when the instrument sends one of the lines tested below. A
                    // read that waits past the port's read timeout throws, so a silent instrument
                    // ends the run with that error.
                    while (true)
                    {
                        {
                            // ReadLine strips the port's line terminator, and the appended "\n"
                            // puts a break back, so lines gathered into data stay separate.
                            string indata = commPort.ReadLine() + "\n";
                            // Status lines end the wait without being added to data.
                            if (indata.Contains("A_STAT,-1,0") || indata.Contains("A_STAT,0,0"))
                            {
                                break;
                            }

                            if (item.Contains("E_RUN"))
                            {
                                // A no-program reply replaces everything gathered so far, so the
                                // caller receives only that line.
                                if (indata.Contains("A_NO_PROG_E"))
                                {
                                    data = indata;
                                    break;
                                }

                                data += indata;

                                string[] checkWarmUpED = indata.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries); // check warm-up E error
                                // When the second comma-separated field of the last segment is
                                // "2", reading stops with that line already kept in data. Any
                                // other field value, or a line with no comma, keeps the loop
                                // going.
                                string[] checkWR = checkWarmUpED.Last().Split(',');
                                if ((checkWR.Length > 1) && (checkWR[1] == "2"))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return data;
        }

        public static string RunByTcp()
        {
            Console.WriteLine("Connecting.....");
            Console.WriteLine("Connected");
            Int32 port = 3390;
            Console.Write("Enter the string to be transmitted : ");

            CommandResponse commandResponse = new CommandResponse()
            {
                Command = "E_RUN" + Environment.NewLine,
                IsMultipleResponseExpected = true,
                ShouldWaitForResponse = true,
            };
            // Host and port are fixed here. The command asks for several responses and for waiting
            // on them, and the whole reply comes back as one string.
            string data = Client.Connect("203.0.113.10", port, commandResponse);
            // Splitting on "\r" alone leaves any "\n" at the start of the next entry. The Contains
            // tests and the comma fields used below still match, because that extra character
            // lands in field 0.
            List<string> dataSplit = data.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries).ToList();

            string[] equalSign;

            var resultModels = (from x in dataSplit
                                where x.Contains("A_RES_E,0,")
                                select x).ToList();

            List<RunProgramDetail> tempModels = new List<RunProgramDetail>();
            foreach (var item in resultModels)
            {
                // Each result line needs at least nine comma fields, or the indexing throws
                // IndexOutOfRangeException. Field 5 is hex, so "00" yields Pass and any nonzero
                // code such as "1F" yields Fail.
                equalSign = item.Split(',');
                    tempModels.Add(new RunProgramDetail()
                    {
                        Index = int.Parse(equalSign[2]),
                        TestName = equalSign[3],
                        SubType = equalSign[4],
                        PassFail = Service.Helper.Conversion.HexToInt(equalSign[5]) == 0 ? EnumPassFail.Pass : EnumPassFail.Fail,
                        PassFailHex = equalSign[6],
                        Result = equalSign[7],
                        Sign = equalSign[8],
                    });
            }

            var sb = new System.Text.StringBuilder();

            foreach (var item in tempModels)
            {
                // Result is parsed with the invariant culture and printed with four decimals after
                // the sign field, so Sign "-" with Result "1.23456" prints as "-1.2346". N4
                // formats with the current culture, so the decimal and grouping marks follow the
                // machine's settings.
                sb.AppendLine($"{item.Index}\t{item.TestName}\t{item.Sign}{float.Parse(item.Result, System.Globalization.CultureInfo.InvariantCulture).ToString("N4")}\t{item.SubType}\t{item.PassFail}\t{item.PassFailHex}");
            }

            var timeOutput = dataSplit.Where(x => x.Contains("A_RES_E,2,")).FirstOrDefault();
            // Without an A_RES_E,2 line, only the formatted results are returned.
            if (timeOutput == null)
            {
                return sb.ToString();
            }

            string[] time = timeOutput.Split(',');
            // Field 2 of the first A_RES_E,2 line holds the seconds. For example, "3.5" prints as
            // "RUN TIME 3.50 sec" after a blank line.
            string runTime = sb.AppendLine($"{Environment.NewLine}RUN TIME {float.Parse(time[2], System.Globalization.CultureInfo.InvariantCulture).ToString("N2")} sec").ToString();

            return runTime;
        }
    }
}
