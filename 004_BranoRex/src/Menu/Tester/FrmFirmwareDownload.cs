/*
 * Shows the progress of a firmware download and lets the user choose the .atfw file and the COM
 * port. A Download click creates a ProgrammingContext, subscribes to its progress, error and
 * completion events, and passes it to Program, which opens the file and calls its Program method
 * with the current port. The error handler asks for a COM port in a dialog built in code and
 * reruns Program with the same context. This repeats until the download completes or the user
 * cancels the prompt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AT5600ControlLibrary.FirmwareDownload;
using BranoRex.Properties;

namespace BranoRex.Menu.Tester
{
    public partial class FrmFirmwareDownload : Form
    {
        #region Members

        /// <summary>
        /// Holds the context from the latest Download click, so the error handler can retry with
        /// the same object and the handlers already attached to it.
        /// </summary>
        private ProgrammingContext _context;
        private const string _Title = "Port Names";
        private const string _PortNameList = "NOTE:\r\n" +
                                             "If you can't see the COM port, please unplug the USB, wait for one second, \r\n" +
                                             "then plug it again, select the COM port, and press the OK button to continue.\r\n" +
                                             "\r\nEnter the COM port:";

        #endregion

        #region Properties
        /// <summary>
        /// Starts empty, so unless a caller sets it first, the first attempt passes an empty port
        /// name. The error handler fills it from the user's choice before retrying.
        /// </summary>
        public string COMPort { get; set; } = "";
        /// <summary>
        /// Has no storage of its own: it reads and writes the path text box directly.
        /// </summary>
        public string FWFile { get { return TxtFile.Text; } set { TxtFile.Text = value; } }

        #endregion
        #region Constructor
        public FrmFirmwareDownload()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods

        private void BtnSelect_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
            {
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "ATFW Files|*.atfw";
                // Cancelling the dialog leaves both the text box and the saved setting unchanged.
                if (openFileDialog1.ShowDialog() != DialogResult.OK)
                    return;
                TxtFile.Text = openFileDialog1.FileName;
                // Stores the chosen path in the application settings, and Save writes it so it
                // lasts beyond this session.
                Settings.Default.FWFile = TxtFile.Text;
                Settings.Default.Save();
            }
        }
        private void BtnDownload_Click(object sender, EventArgs e)
        {
            // Each click builds a fresh context, so handlers attached to a context from an earlier
            // click are not attached to this one.
            _context = new ProgrammingContext();
            _context.OnProgressChanged += Context_OnProgressChanged;
            _context.OnError += Context_OnError;
            _context.OnCompleted += Context_OnCompleted;
            Program(_context);
        }
        public void Program(ProgrammingContext ProgContext)
        {
            // Firmware Download
            string port = COMPort;
            string file = TxtFile.Text;
            // The path comes from the text box as it stands, so a path the user typed by hand is
            // used as well.
            ATFirmwareFile f = AT5600ControlLibrary.FirmwareDownload.ATFirmwareFile.Open(file);

            var ProgrammingContext = ProgContext;
            f.Program(ProgrammingContext, port, CancellationToken.None);
            // DisableUI sets Enabled to its argument, so passing false here turns off the path box
            // and both buttons. They are turned on again by the completion handler or by a
            // cancelled port prompt.
            DisableUI(false);
        }
        private void DisableUI(bool Enable)
        {
            // Controls may only be changed on the thread that created them, so a call from another
            // thread is marshalled to the UI thread with Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    this.TxtFile.Enabled = Enable;
                    this.BtnSelect.Enabled = Enable;
                    this.BtnDownload.Enabled = Enable;
                });

            }
            else
            {
                this.TxtFile.Enabled = Enable;
                this.BtnSelect.Enabled = Enable;
                this.BtnDownload.Enabled = Enable;
            }
        }




        private void Context_OnCompleted(object sender, EventArgs e)
        {
            DisableUI(true);
        }
        private void Context_OnError(object sender, Exception e)
        {
            MessageBox.Show(e.Message, "Firmware Download", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Get PortNames
            if (PortNamesInputBox(_Title, _PortNameList, out string COMPorts) != DialogResult.OK
                || string.IsNullOrEmpty(COMPorts))
            {
                // Reached when the prompt is closed other than with OK, or with an empty port
                // name. The inputs are enabled again and no retry is made.
                DisableUI(true);
                return;
            }
            COMPort = COMPorts;
            // Retries with the chosen port on the same context. Another failure raises OnError
            // again, so the prompt keeps returning until a download succeeds or the user cancels.
            Program(_context);
        }

        private void Context_OnProgressChanged(object sender, EventArgs e)
        {
            // The cast below needs the context as sender, so an event with no sender is ignored.
            if (sender == null)
                return;

            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until this method, called again on the UI
                // thread where InvokeRequired is false, has updated the labels.
                this.Invoke(new Action(() =>
                {
                    Context_OnProgressChanged(sender, e);
                }));
            }
            else
            {
                var Context = (ProgrammingContext)sender;
                LblSectionName.Text = Context.SectionName;
                LblActionDescription.Text = Context.ActionDescription;
                // OverallPercentage is treated as a fraction. For 0.456, the P1 format shows about
                // 45.6 % and the bar is set to (int)45.6 = 45, within the bar's default range of 0
                // to 100.
                LblOverallProgress.Text = $"{Context.OverallPercentage:P1}";
                ProgressBar.Value = (int)(Context.OverallPercentage * 100.0);
            }
        }
        private DialogResult PortNamesInputBox(string title, string promptText, out string value)
        {
            // Builds a small modal dialog in code with a prompt label, a combo box of serial port
            // names and an OK button.
            Form form = new Form();
            Label label = new Label();
            ComboBox comboBox = new ComboBox();
            if (comboBox.Items.Count > 0)
                comboBox.Items.Clear();

            string[] ports = SerialPort.GetPortNames().OrderBy(x => x).ToArray();
            List<string> Ports = new List<string>();
            for (int i = 0; i < ports.Length; i++)
            {
                Ports.Add(ports[i]);
            }
            for (int i = 0; i < Ports.Count; i++)
            {
                comboBox.Items.Add(Ports[i]);
            }

            // Preselecting the first port means pressing OK without opening the list still returns
            // a name. With no ports, the combo box stays empty, but its default style still lets
            // the user type a name.
            if (ports.Length > 0)
                comboBox.SelectedIndex = 0;

            Button okBtn = new Button();

            form.Text = title;
            label.Text = promptText;
            okBtn.Text = "OK";
            okBtn.DialogResult = DialogResult.OK;


            label.SetBounds(9, 5, 372, 13);
            comboBox.SetBounds(12, 80, 372, 20);
            okBtn.SetBounds(309, 120, 75, 23);


            label.AutoSize = true;
            comboBox.Anchor |= AnchorStyles.Right;
            okBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(396, 150);
            form.Controls.AddRange(new Control[] { label, comboBox, okBtn });
            // Widens the dialog to fit the auto-sized prompt, but never below 300 pixels. For
            // example, a label ending at 372 gives a width of 382.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = okBtn;
            // The list is rebuilt each time it is opened, so ports plugged in while the dialog is
            // open appear.
            comboBox.DropDown += new System.EventHandler(ComboBox_DropDown);

            DialogResult dialogResult = form.ShowDialog();
            // Reads Text rather than the selected item, so a port name typed by hand is returned
            // too.
            value = comboBox.Text;
            return dialogResult;
        }
        private void ComboBox_DropDown(object sender, EventArgs e)
        {
            var comboBox = ((ComboBox)sender);
            // Clears the list and fills it again from the ports present now, sorted with the
            // comparer from frmCommunications.
            comboBox.Items.Clear();
            string[] ports = SerialPort.GetPortNames().OrderBy(x => x).ToArray();
            List<string> Ports = new List<string>();
            for (int i = 0; i < ports.Length; i++)
            {
                Ports.Add(ports[i]);
            }
            Ports.Sort(new BranoRex.Schematics.Setup.frmCommunications.AlphanumComparatorFastString());
            for (int i = 0; i < Ports.Count; i++)
            {
                comboBox.Items.Add(Ports[i]);
            }

            // Each opening of the list moves the selection back to the first port.
            if (ports.Length > 0)
                comboBox.SelectedIndex = 0;
        }

        #endregion
    }
}
