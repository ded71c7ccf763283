using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace BranoRex.Menu.Tester
{
    public delegate void ProgressBar(object sender, ProgressBarEventArgs e);

    public class ProgressBarEventArgs : EventArgs
    {
        /// <summary>
        /// Percent done, 0 to 100.
        /// </summary>
        public int Progress { get; set; }
    }

    /// <summary>
    /// Runs the tester's self test: E_SELFTEST_A is answered with one
    /// A_SELFTEST_E,1,step,total,name,value,PASS|FAIL line per step and the closing
    /// A_SELFTEST_E,2,PASS|FAIL line.
    /// </summary>
    public class RunSelfTest
    {
        public event ProgressBar _ProgressBar;

        /// <summary>
        /// Reports the percent of steps done after each step line and 100 at the end. A failed
        /// self test, or an error answer, is thrown as an exception naming what failed.
        /// </summary>
        public void SelfTest(SerialPort serialPort)
        {
            if (!serialPort.IsOpen)
                serialPort.Open();
            serialPort.Write("E_SELFTEST_A\n");

            List<string> failed = new List<string>();
            while (true)
            {
                string line = serialPort.ReadLine().Trim();
                string[] fields = line.Split(',');
                if (line.StartsWith("A_SELFTEST_E,1,") && fields.Length > 6)
                {
                    if (fields[6] != "PASS")
                        failed.Add(fields[4] + " " + fields[5]);
                    _ProgressBar?.Invoke(this, new ProgressBarEventArgs { Progress = 100 * int.Parse(fields[2]) / int.Parse(fields[3]) });
                }
                else if (line.StartsWith("A_SELFTEST_E,2,"))
                {
                    if (fields[2] != "PASS")
                        throw new Exception("Self test failed: " + string.Join(", ", failed));
                    _ProgressBar?.Invoke(this, new ProgressBarEventArgs { Progress = 100 });
                    return;
                }
                else if (line.StartsWith("A_ERROR_E"))
                {
                    throw new Exception("Self test error: " + line);
                }
            }
        }
    }
}
