using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BranoRex.Menu.Tester
{
    public partial class frmSendKeyCode : Form
    {
        /// <summary>
        /// The tester's port, set by the caller after Show.
        /// </summary>
        public SerialPort _serialPort;

        public frmSendKeyCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends E_KEYCODE_A,code and shows the tester's answer: A_KEYCODE_E,2,ACCEPTED or
        /// A_KEYCODE_E,2,REJECTED. The port is closed again afterwards.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_serialPort.IsOpen)
                    _serialPort.Open();
                _serialPort.Write("E_KEYCODE_A," + txtKeyCode.Text.Trim() + "\n");
                string[] answer = _serialPort.ReadLine().Trim().Split(',');
                lblAnswer.Text = answer[0] == "A_KEYCODE_E" && answer.Length > 2 && answer[2] == "ACCEPTED"
                    ? "The key code was accepted."
                    : "The key code was rejected (" + string.Join(",", answer) + ").";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _serialPort.Close();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
