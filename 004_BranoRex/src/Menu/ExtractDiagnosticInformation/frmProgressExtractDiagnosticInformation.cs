using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace BranoRex.Menu.ExtractDiagnosticInformation
{
    public partial class frmProgressExtractDiagnosticInformation : Form
    {
        public frmProgressExtractDiagnosticInformation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks the tester for its diagnostic information with E_DIAG_A. It answers one
        /// A_DIAG_E,1,name,value line per item and the closing A_DIAG_E,2,PASS,count line (FAIL
        /// on an error). The items are saved as "name: value" lines in the file the user picks, and
        /// the form closes. All serial work ends inside this call.
        /// </summary>
        public void ExtractDiagnosticInformation(SerialPort serialPort)
        {
            List<string> items = new List<string>();
            try
            {
                if (!serialPort.IsOpen)
                    serialPort.Open();
                serialPort.Write("E_DIAG_A\n");
                while (true)
                {
                    string line = serialPort.ReadLine().Trim();
                    string[] fields = line.Split(new[] { ',' }, 4);
                    if (line.StartsWith("A_DIAG_E,1,") && fields.Length > 3)
                    {
                        items.Add(fields[2] + ": " + fields[3]);
                        lblMessage.Text = "Received " + items.Count + " items, please wait...";
                        lblMessage.Refresh();
                    }
                    else if (line.StartsWith("A_DIAG_E,2,PASS"))
                    {
                        break;
                    }
                    else if (line.StartsWith("A_DIAG_E,2,") || line.StartsWith("A_ERROR_E"))
                    {
                        throw new Exception("The tester could not give its diagnostic information: " + line);
                    }
                }
                serialPort.Close();

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.FileName = "DiagnosticInformation.txt";
                    saveFileDialog.Filter = "Text Files|*.txt";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllLines(saveFileDialog.FileName, items);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }
    }
}
