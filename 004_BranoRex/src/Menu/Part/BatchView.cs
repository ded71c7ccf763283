using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Service;

namespace BranoRex.Menu.Part
{
    /// <summary>
    /// Shows the program options of every part file in a folder, one row per file.
    /// </summary>
    public partial class BatchView : Form
    {
        public BatchView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads each .atp file of the folder through TestProgramService and adds its options as a
        /// row. The header characters are read by position as Open reads them: 0–3 operator, batch
        /// and serial numbering and stop on fail, 4 results printing, 5 date and time, 6–7 send
        /// results and retries, 8 AQL, 11 ALC error, 13 Kelvin pre-check.
        /// </summary>
        public void ShowData(string folder)
        {
            dgvBatchView.Rows.Clear();
            foreach (string file in Directory.GetFiles(folder, "*.atp").OrderBy(x => x))
            {
                TestProgramService program = new TestProgramService(File.ReadAllText(file));
                string header = program.Header?.Value ?? "";
                string aqlNumber = "Off", aqlPercent = "Off";
                string[] aql = (program.Header?.AqlValue ?? "").TrimEnd().Split(',');
                if (Flag(header, 8) == "On" && aql.Length >= 4)
                {
                    aqlNumber = aql[0] == "0" ? "Off" : aql[1];
                    aqlPercent = aql[2] == "0" ? "Off" : aql[3];
                }

                dgvBatchView.Rows.Add(
                    Path.GetFileName(file),
                    program.Part?.Value,
                    program.Fixture?.Value,
                    Flag(header, 0),
                    Flag(header, 1),
                    Flag(header, 2),
                    Flag(header, 3),
                    Pick(header, 4, "1", "Yes", "3", "Parts Failed"),
                    Flag(header, 5),
                    Flag(header, 6),
                    Flag(header, 7),
                    aqlNumber,
                    aqlPercent,
                    Flag(header, 11),
                    Pick(header, 13, "D", "Diagnostics", "F", "Full"),
                    program.ListingAudit?.RunAuditTest,
                    string.IsNullOrEmpty(program.ExternalSource?.SourceType) ? "None" : program.ExternalSource.SourceType,
                    program.CustomTextOption == null ? "Off" : (program.CustomTextOption.DisplayTextOnAT ? "On" : "Off"));
            }
        }

        /// <summary>
        /// "On" when the header character at the position is '1'.
        /// </summary>
        private static string Flag(string header, int position)
        {
            return position < header.Length && header[position] == '1' ? "On" : "Off";
        }

        /// <summary>
        /// The text for one of two codes at the position, "Off" for any other character.
        /// </summary>
        private static string Pick(string header, int position, string code1, string text1, string code2, string text2)
        {
            string code = position < header.Length ? header[position].ToString() : "";
            return code == code1 ? text1 : code == code2 ? text2 : "Off";
        }

        public void AutoResizeCol()
        {
            dgvBatchView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }
    }
}
