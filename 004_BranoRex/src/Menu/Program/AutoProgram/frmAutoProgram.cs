using Model.Enums;
using Model.TestProgram;
using Newtonsoft.Json;
using Service;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace BranoRex.Menu.Program.AutoProgram
{
    public partial class frmAutoProgram : Form
    {
        #region VARIABLES
        private bool Error { get; set; } = false;

        private Model.Enums.EnumActivity _enmActivity;

        private Model.Enums.EnumTestType _hipotEnmTestType { get; set; }

        private string _PartTypeSelectedLoadInput = string.Empty;

        private string _PartTypeSelectedLoadStress = string.Empty;

        private List<TestTakenGeneral> _testTakenGeneral { get; set; }

        private frmTest23Parameter _frmTest23Parameter;

        private frmTest21ParamAndTerminal _frmtest21ParAndTerminal;

        private frmCTParamAndTerminal _frmCTParamAndTerminal;

        private frmTest2Parameters _frmTest2Parameters;

        private int _index;

        private List<string> _listOfNavigatedPage = new List<string>();

        private bool EnableHpacHpdc { get; set; } = false;

        /*** USED WHEN LOADING ***/

        private readonly Service.frmProgress _progress = null;

        private readonly ManualResetEvent _mre = new ManualResetEvent(false);

        // For Cross Voltage Test 21 ***
        private bool _enableLowTerminalInfrmTest21ParamAndTerminal = true;
        /*** UNTIL HERE ***/

        #region RF CALIBRATION
        private float RF { get; set; }
        private string RFUnit { get; set; }
        #endregion

        #region NumberPad
        private DialogResult confirmation;

        private List<string> lsILKHigh;
        private List<string> lsILKLow;
        private List<string> lsLeft;
        private List<string> lsRight;
        private List<string> lsScreen;
        #endregion

        #endregion

        #region CONTROLS
        private System.ComponentModel.IContainer components = null;
        private BackgroundWorker backgroundWorker1;
        private Button btnBack;
        private Button btnOK;
        private GroupBox gbSelectPartType;
        private ComboBox cbxPartType;
        private GroupBox gbInputWindingSelection;
        private GroupBox gbStressTestConfiguration;
        private Panel pnlInputWindingSelection;
        private RichTextBox richTextBox2;
        private GroupBox gbShortCircuitCompensation;
        private RichTextBox richTextBox6;
        private GroupBox gbProgramExecution;
        private RichTextBox richTextBox7;
        private BackgroundWorker bgWorkerProgramExecution;
        private GroupBox gbOpenCircuitCompensation;
        private RichTextBox richTextBox8;
        private TextBox txtMsg;
        private GroupBox gbSelectHipot;
        private Panel pnlHpacHpdc;
        private RadioButton rbtnHPDC;
        private RadioButton rbtnHPAC;
        private Button btnSkip;
        private TableLayoutPanel tlpMain;
        private Panel panelMain;
        private GroupBox gbMessage;
        private TableLayoutPanel tlpMessage;
        private Button btnOKMsg;
        private Label lblMessage;
        private TableLayoutPanel tableLayoutPanel1;
        private ProgressBar progressBar;
        private Label label1;
        private GroupBox gbProgressBar;
        private GroupBox gbRetryMsg;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnRetry_RC;
        private Button btnCancel_RC;
        private Label lblRetryMsg;
        private Label label2;
        #endregion

        #region CONSTRUCTOR
        public frmAutoProgram()
        {
            InitializeComponent();
            // The directory is created before Init runs and before any page uses it.
            // CreateDirectory does nothing if the directory already exists.
            if (!Directory.Exists(DIR.CreateDir))
            {
                Directory.CreateDirectory(DIR.CreateDir);
            }
            // The part types shipped beside the program are the settings until the user has a file of their own.
            if (!File.Exists(DIR.Dir))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoProgramming.xml"), DIR.Dir);
            }
            // Skip starts out disabled. EnableButton changes only Visible, so Skip can become
            // visible again while it stays disabled.
            this.btnSkip.Enabled = false;
            Init();
        }
        #endregion

        #region INIT

        /// <summary>
        /// Initialize the form
        /// </summary>
        private void Init()
        {
            // Assigning through the Index property rather than _index makes the first page show
            // through IndexChanged.
            Index = 1;
            LoadPartTypes();
            _testTakenGeneral = new List<TestTakenGeneral>();
            // Checking the AC radio button and setting _hipotEnmTestType to AC keep the default
            // selection and the stored test type in agreement from the start.
            rbtnHPAC.Checked = true;
            _hipotEnmTestType = Model.Enums.EnumTestType.HPAC;
        }

        /// <summary>
        /// load current pcuring parts names and options
        /// </summary>
        private void LoadPartTypes()
        {
            // Clearing first prevents duplicate entries if the part types are loaded again.
            this.cbxPartType.Items.Clear();
            // The part type choices are read from XMLAutoProgram on each load, not fixed in the
            // form.
            this.cbxPartType.Items.AddRange(XMLAutoProgram.PartType().ToArray());
        }
        #endregion

        #region PARAMETERS
        private int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
                // Every assignment, including one to the current value, runs IndexChanged, so
                // setting Index is how the wizard moves to and redraws a page.
                IndexChanged();
            }
        }
        #endregion

        #region BUTTON INDEPENDENTS METHODS PARAMETERS

        /// <summary>
        /// blocks the thread until it is released
        /// </summary>
        private void Wait()
        {
            // Blocks the calling thread with no timeout. Call this only from a worker thread, such
            // as a BackgroundWorker; calling it on the UI thread freezes the form, because the
            // Release that would wake it can never run. One event serves every wait, so a Release
            // that comes before Wait has run (OK pressed as soon as the message shows) is kept.
            _mre.WaitOne();
            _mre.Reset();
        }

        /// <summary>
        /// resume the thread
        /// </summary>
        private void Release()
        {
            // Setting an event that is already signaled has no further effect.
            _mre.Set();
        }

        /// <summary>
        /// set message on Message box
        /// </summary>
        /// <param name="Msg"></param>
        private void SetMessage(string Msg)
        {
            // The panel is shown and the buttons are hidden before the text is set, so the user
            // cannot press OK, Back or Skip while a message is on screen.
            ShowMessage();
            DisableButton();
            // The message helpers can be called from worker threads; Invoke marshals the change
            // onto the UI thread and blocks the caller until the change is made.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    lblMessage.Text = Msg;
                }));
            }
            else
            {
                lblMessage.Text = Msg;
            }
        }

        private void ShowMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbMessage.BringToFront();
                    gbMessage.Visible = true;
                }));
            }
            else
            {
                gbMessage.BringToFront();
                gbMessage.Visible = true;
            }
        }

        /// <summary>
        /// hide gbMessage and enable btnOk and btnBack
        /// </summary>
        private void HideMsgEnableBtn()
        {
            // Hiding the message and showing the buttons again undoes SetMessage, which does the
            // reverse.
            HideMessage();
            EnableButton();
        }

        private void HideMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    // SendToBack is called along with hiding the panel, so the message, retry and
                    // progress panels keep their stacking order for when they are next brought to
                    // the front.
                    gbMessage.SendToBack();
                    gbMessage.Visible = false;
                }));
            }
            else
            {
                gbMessage.SendToBack();
                gbMessage.Visible = false;
            }
        }

        /// <summary>
        /// set retry message on Retry Message box
        /// </summary>
        /// <param name="Msg"></param>
        private void SetRetryMessage(string Msg)
        {
            ShowRetryMessage();
            DisableButton();
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    lblRetryMsg.Text = Msg;

                }));
            }
            else
            {
                lblRetryMsg.Text = Msg;
            }
        }

        private void ShowRetryMessage()
        {
            // The check is made on the form, whose thread the panels share: under Mono a panel
            // never shown yet has no handle and would answer false on the worker thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbRetryMsg.BringToFront();
                    gbRetryMsg.Visible = true;

                }));
            }
            else
            {
                gbRetryMsg.BringToFront();
                gbRetryMsg.Visible = true;
            }
        }

        /// <summary>
        /// hide gbRetryMessage and enable btnOk and btnBack
        /// </summary>
        private void HideRetryMsgEnableBtn()
        {
            // Undoes SetRetryMessage in the same way that HideMsgEnableBtn undoes SetMessage.
            HideRetryMessage();
            EnableButton();
        }

        private void HideRetryMessage()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbRetryMsg.SendToBack();
                    gbRetryMsg.Visible = false;

                }));
            }
            else
            {
                gbRetryMsg.SendToBack();
                gbRetryMsg.Visible = false;
            }
        }

        /// <summary>
        /// Hide btnOk, btnBack and btnSkip
        /// </summary>
        private void DisableButton()
        {
            // DisableButton and EnableButton change Visible rather than Enabled, so the buttons
            // vanish completely while a panel is up.
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate {
                    btnBack.Visible = false;
                    btnOK.Visible = false;
                    btnSkip.Visible = false;
                }));
            } else
            {
                btnBack.Visible = false;
                btnOK.Visible = false;
                btnSkip.Visible = false;
            }

        }

        /// <summary>
        /// Show btnOk, btnBack and btnSkip
        /// </summary>
        private void EnableButton()
        {
            if(InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate {
                    btnBack.Visible = true;
                    btnOK.Visible = true;
                    btnSkip.Visible = true;
                }));
            } else
            {
               
                btnBack.Visible = true;
                btnOK.Visible = true;
                btnSkip.Visible = true;
            }

        }

        /// <summary>
        /// show gbProgressBar
        /// </summary>
        private void ShowProgressBar()
        {
            // The progress panel is shown from the worker and from the UI thread alike, so the
            // same Invoke check is used as for the message panels.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbProgressBar.BringToFront();
                    gbProgressBar.Visible = true;
                }));
            }
            else
            {
                gbProgressBar.BringToFront();
                gbProgressBar.Visible = true;
            }
        }

        /// <summary>
        /// hides gbProgressBar
        /// </summary>
        private void HideProgressBar()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    gbProgressBar.SendToBack();
                    gbProgressBar.Visible = false;
                }));
            }
            else
            {
                gbProgressBar.SendToBack();
                gbProgressBar.Visible = false;
            }
        }
        #endregion
    }
}
