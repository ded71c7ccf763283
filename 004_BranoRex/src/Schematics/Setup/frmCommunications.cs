using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using BranoRex.Properties;
using Service;

namespace BranoRex.Schematics.Setup
{
    public partial class frmCommunications : Form
    {
        public frmCommunications()
        {
            InitializeComponent();
            LoadPorts();
        }

        /// <summary>
        /// Lists the serial ports in natural order (COM2 before COM10) and selects the saved port
        /// when it is still present.
        /// </summary>
        private void LoadPorts()
        {
            List<string> ports = new List<string>(SerialPort.GetPortNames());
            ports.Sort(new AlphanumComparatorFastString());
            cmbPort.Items.Clear();
            foreach (string port in ports)
            {
                cmbPort.Items.Add(port);
            }

            if (cmbPort.Items.Contains(Settings.Default.Port))
                cmbPort.SelectedItem = Settings.Default.Port;
            else if (cmbPort.Items.Count > 0)
                cmbPort.SelectedIndex = 0;
        }

        /// <summary>
        /// The pick is saved in the user settings and the shared port is set up on it, as at start.
        /// With no port listed nothing changes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (cmbPort.SelectedItem != null)
            {
                Settings.Default.Port = cmbPort.SelectedItem.ToString();
                Settings.Default.Save();

                GlobalVariableService.SetupCommunication.Close();
                GlobalVariableService.SetupCommunication = SerialPortService.InitPort(Settings.Default.Port);
                GlobalVariableService.SetupCommunication.WriteTimeout = 20000;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Compares names chunk by chunk, digits as numbers and the rest as text, so "COM2" sorts
        /// before "COM10".
        /// </summary>
        public class AlphanumComparatorFastString : IComparer<string>
        {
            public int Compare(string s1, string s2)
            {
                if (s1 == null || s2 == null)
                    return string.CompareOrdinal(s1, s2);

                int i1 = 0, i2 = 0;
                while (i1 < s1.Length && i2 < s2.Length)
                {
                    string chunk1 = Chunk(s1, ref i1);
                    string chunk2 = Chunk(s2, ref i2);
                    int result;
                    if (char.IsDigit(chunk1[0]) && char.IsDigit(chunk2[0]))
                    {
                        // Leading zeros are dropped, so a longer number is a larger one.
                        string n1 = chunk1.TrimStart('0'), n2 = chunk2.TrimStart('0');
                        result = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                    }
                    else
                    {
                        result = string.CompareOrdinal(chunk1, chunk2);
                    }
                    if (result != 0)
                        return result;
                }
                return (s1.Length - i1).CompareTo(s2.Length - i2);
            }

            /// <summary>
            /// Reads the run of digits or of non-digits that starts at index.
            /// </summary>
            private static string Chunk(string s, ref int index)
            {
                int start = index;
                bool digit = char.IsDigit(s[index]);
                while (index < s.Length && char.IsDigit(s[index]) == digit)
                {
                    index++;
                }
                return s.Substring(start, index - start);
            }
        }
    }
}
