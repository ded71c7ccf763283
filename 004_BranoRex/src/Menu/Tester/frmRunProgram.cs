using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;
using Service.Helper;
using Service.Tester;

namespace BranoRex.Menu.Tester
{
    public partial class frmRunProgram : Form
    {
        /// <summary>
        /// The results file (CSV) made by Program > Save All Tests, and whether the results of a
        /// run are added to it; FilePathNameTsv and SaveTsv do the same for a tab-separated file.
        /// </summary>
        public string FilePathName { get; set; }
        public bool SaveCsv { get; set; }
        public string FilePathNameTsv { get; set; }
        public bool SaveTsv { get; set; }

        private string _runTime = "";

        public frmRunProgram()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the downloaded program on the tester and shows one row per A_RES_E,0 result line:
        /// index, test, sub type, pass/fail flag (hex, 0 = pass), status code, value and sign. The
        /// A_RES_E,2 line gives the run time. A tester without a program answers A_NO_PROG_E.
        /// </summary>
        public void Execute()
        {
            string data;
            try
            {
                data = RunProgramService.RunBySerialPort();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (data.Contains("A_NO_PROG_E"))
            {
                MessageBox.Show(Resources.NoProgram, Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (string line in data.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()))
            {
                string[] fields = line.Split(',');
                if (line.StartsWith("A_RES_E,0,") && fields.Length > 8)
                {
                    string passFail = Conversion.HexToInt(fields[5]) == 0 ? "PASS" : "FAIL";
                    dgvResults.Rows.Add(fields[2], fields[3], fields[8] + fields[7], fields[4], passFail, fields[6]);
                }
                else if (line.StartsWith("A_RES_E,2,"))
                {
                    _runTime = fields[2];
                }
            }
            lblRunTime.Text = "RUN TIME " + _runTime + " sec";

            if (SaveCsv)
            {
                WriteResults(FilePathName, true);
            }
            if (SaveTsv)
            {
                WriteResults(FilePathNameTsv, false);
            }
            Show();
        }

        /// <summary>
        /// Adds the shown results to the end of a results file, one line per test. A CSV row
        /// follows the columns of the file's header (test info, ID, test, result, units, pass/fail,
        /// status, pol, +/-, pol result, time); a TSV row holds ID, test, result, sub type,
        /// pass/fail and status, and the run time follows the rows.
        /// </summary>
        private void WriteResults(string path, bool csv)
        {
            using (StreamWriter writer = File.AppendText(path))
            {
                foreach (DataGridViewRow row in dgvResults.Rows)
                {
                    string[] cells = row.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value)).ToArray();
                    if (csv)
                        writer.WriteLine("\"\",\"" + string.Join("\",\"", cells) + "\",\"\",\"\",\"\",\"" + _runTime + "\"");
                    else
                        writer.WriteLine(string.Join("\t", cells));
                }
                if (!csv)
                    writer.WriteLine(Environment.NewLine + "RUN TIME " + _runTime + " sec");
            }
        }
    }
}
