/*
 * Shows a 0 to 100 progress bar while RunSelfTest runs its self test on a given serial port. Each
 * progress event from RunSelfTest sets the bar. On success the form closes; on an exception an
 * error box appears and the form stays open.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace BranoRex.Menu.Tester
{
    public partial class frmProgressRunSelfTest : Form
    {
        RunSelfTest _RunSelfTest = new RunSelfTest();
        public frmProgressRunSelfTest()
        {
            InitializeComponent();
            InitializeProgressBar();
            _RunSelfTest._ProgressBar += new ProgressBar(RunSelftTest_ProgressBarResult);
        }
        void InitializeProgressBar()
        {
            pbRunSelfTest.Minimum = 0;
            pbRunSelfTest.Maximum = 100;
        }
        void RunSelftTest_ProgressBarResult(object sender, ProgressBarEventArgs e)
        {
            pbRunSelfTest.Value = e.Progress;
            // Repaints the form at once, so each new value shows without waiting for a later
            // paint.
            Refresh();
        }
        public void RunSelftTest(SerialPort serialPort)
        {
            try
            {
                _RunSelfTest.SelfTest(serialPort);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
