/*
 * Acts as the main MDI window of an editor that hosts two child forms: a test-program form and a
 * schematic editor. Both are created on load and re-created through ShowOrActiveForm whenever a
 * handler needs one that is missing or closed. Schematic menu handlers work on the part list held
 * in GlobalVariableService.Schematic. They cap cores at two and screens at four, choose the name
 * and side of each new core or screen, and pass the new part to the editor's Action method. The
 * New handler compares the test program's output with the stored file text to decide whether to
 * offer a save before resetting. Load also opens a file named on the command line and builds a
 * serial port that the rest of the program shares.
 */
using Model;
using Model.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SchematicDefinition;
using SchematicDraw;
using Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Schematics;
using BranoRex.Schematics.Setup;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        private Model.Enums.EnumActivity _enmActivity;
        private CreateXMLFile _createXML = new CreateXMLFile();

        private Service.frmProgress _progress;
        private DialogResult confirmation;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem partToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematic;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddLeftWinding;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddRightWinding;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddLeftCore;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddRightCore;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddLeftScreen;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicAddRightScreen;
        private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicDeleteWinCorScr;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuPartNew;
        private System.Windows.Forms.ToolStripMenuItem mnuPartOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuPartSave;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSetupCommunications;
        private System.Windows.Forms.ToolStripMenuItem mnuTesterDownloadProgram;
        private System.Windows.Forms.ToolStripMenuItem mnuTesterRunProgram;
        private System.Windows.Forms.ToolStripMenuItem mnuTesterCompensateFixture;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.ToolStripMenuItem mnuPartSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuPartPrint;
        private System.Windows.Forms.ToolStripMenuItem mnuPartPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuPartPrintHeader;
        private System.Windows.Forms.ToolStripMenuItem mnuPartPrintSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuPartExit;
        private System.Windows.Forms.ToolStripMenuItem mnuSchematicRenameTerminals;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramEditTest;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramInsertTest;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramDeleteTest;
        private System.Windows.Forms.ToolStripMenuItem mnuProgramAutoProgram;
        private System.Windows.Forms.ToolStripMenuItem runSelftTestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareDownloadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sendKeyCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewSelfTestResultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem externalSourcToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuBatchView;
        private System.Windows.Forms.ToolStripMenuItem getDiagnosticInfoToolStripMenuItem;

        private string Args { get; set; } = string.Empty;

        /// <summary>
        /// Child form references are kept so ShowOrActiveForm can reuse a live form. When the user
        /// closes one, the reference stays set but the form is disposed, and ShowOrActiveForm
        /// replaces it with a new instance on the next call.
        /// </summary>
        private frmSchematicEditor mSchemaEditor = null;
        private Boolean _bOpen = false;
        private Boolean _bSave = false;
        private Boolean _bSaveAs = false;

        private frmTestProgram mfrmTestProgram = null;
        /// <summary>
        /// These print objects are created once per main form and reused for every print, preview
        /// and setup request. The document's PrintPage event is wired in the constructor.
        /// </summary>
        private PrintDocument _pDocument = new PrintDocument();
        private PrintPreviewDialog _ppDialog = new PrintPreviewDialog();
        private PrintDialog _pDialog = new PrintDialog();
        private int _iTempGen = 0;
        private int _iTempAud = 0;
        private int _iTempDiag = 0;
        private Boolean _bCheckIndex = true;
        private IDictionary<int, int> ItemsGen = new Dictionary<int, int>();
        private IDictionary<int, int> ItemsAud = new Dictionary<int, int>();
        private IDictionary<int, int> ItemsDiag = new Dictionary<int, int>();
        /// <summary>
        /// These flags, counters and per-list dictionaries hold pagination state that persists
        /// across PrintPage callbacks. Because they are fields rather than locals, they keep their
        /// values between pages of one print job.
        /// </summary>
        private Boolean _b1stPage = true;
        private Boolean _b2ndPage = true;
        private int _iMaxPage = 2;
        private int _iTempMaxPage = 0;
        private Boolean _StartAtPageThree = true;
        private int _FromPage;
        private int _ToPage;
        private Boolean _bTestFinishGeneral = false;
        private Boolean _bTestFinishAudit = false;
        private Boolean _bTestFinishDiagnostic = false;
        private Int32 _CurrentPage = 1;
        private string _SelectedPrintRange;
        private int _iSecondPageLimit_Y = 555;
        private int _iIndexGeneralTest = 0;
        private int _iIndexAuditTest = 0;
        private int _iIndexDiagnosticTest = 0;
        Boolean _bGeneralHeader = true;
        Boolean _bAuditHeader = true;
        Boolean _bDiagnosticHeader = true;
        Boolean _bDetectLastTestGeneral = false;
        Boolean _bDetectLastTestAudit = false;
        Boolean _bDetectLastTestDiagnostic = false;
        int _iTestNumber = 1;//项目序号
        bool _bSc = false;
        bool _bOc = false;
        bool _bLoad = false;
        bool _bRunBatchLoad = false;
        bool _bBatchLoadCompRun = false;

        List<string> lsTerminalsHighVoltageTest = new List<string>();
        List<string> lsTerminalsXTest = new List<string>();

        /// <summary>
        /// args may be null or empty. It is only stored here. Any file it names is opened in Load,
        /// after both child forms exist and have their owner set.
        /// </summary>
        public frmMain(string args)
        {
            InitializeComponent();

            // Double buffering paints the form off-screen first, which reduces flicker when the
            // MDI area redraws.
            this.DoubleBuffered = true;

            // Every Print or preview of _pDocument draws its pages through Document_PrintPage, so
            // the handler has to be attached before any print menu can be used.
            _pDocument.PrintPage += new PrintPageEventHandler(Document_PrintPage);
            // A new window starts as an untitled part. The leading '*' in the title marks the part
            // as not yet saved under a name, and the same title pattern is rebuilt each time a new
            // part is started.
            PartName = "UNTITLED";
            this.Text = (('*' + PartName) + " - Mellato Test Program Editor");

            Args = args;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The test program form is created and initialised before the schematic editor. Both
            // references are reassigned from the return value because ShowOrActiveForm may return
            // a new instance.
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;

            mfrmTestProgram.Init();

            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
           
            mfrmTestProgram.Font = this.SetFont();
            mSchemaEditor.Font = this.SetFont();

            // Each child gets a reference back to this form so it can reach the main window. This
            // must happen before OpenTheFile, which runs with both children already in place.
            mfrmTestProgram.OwnerObjectTestProgram = this;
            mSchemaEditor.OwnerObjectSchematicEditor = this;

            // A command-line file is opened only when a non-null, non-empty argument was passed.
            // Otherwise the editor stays on the untitled part.
            if (Args != null && Args != "")
            {
                OpenTheFile(Args);
            }


            // The port is built from the saved Port setting and stored in GlobalVariableService,
            // so every form that talks to the tester uses this same port object.
            Service.GlobalVariableService.SetupCommunication =
                        Service.SerialPortService.InitPort(BranoRex.Properties.Settings.Default.Port);

            if (Service.GlobalVariableService.SetupCommunication.PortName == "InvalidPort")
            {
                Service.GlobalVariableService.SetupCommunication.WriteTimeout = 20000;
            }
            else
            {
                Service.GlobalVariableService.SetupCommunication.WriteTimeout = 20000;
            }
            _createXML.CreateXML();
        }

        #region Shared Event
        /// <summary>
        /// Returns a usable instance of the requested child form. If form is null or disposed, a
        /// new instance of type t is created by reflection, made an MDI child of this window,
        /// docked to fill it and shown. Otherwise the existing form is activated, and the call is
        /// marshalled onto the UI thread with Invoke when it comes from another thread. Callers
        /// must store the returned form, because the passed reference is not updated.
        /// </summary>
        private Form ShowOrActiveForm(Form form, Type t)
        {
            if (form == null)
            {
                form = (Form)Activator.CreateInstance(t);
                form.MdiParent = this;
                form.WindowState = FormWindowState.Normal;
                form.Dock = DockStyle.Fill;
                form.Show();
            }
            else
            {
                if (form.IsDisposed)
                {
                    form = (Form)Activator.CreateInstance(t);
                    form.MdiParent = this;
                    form.WindowState = FormWindowState.Normal;
                    form.Dock = DockStyle.Fill;
                    form.Show();
                }
                else
                {
                    // Form.Activate must run on the thread that owns the window, so calls from a
                    // worker thread such as bgWorker are routed through Invoke.
                    if (this.InvokeRequired)
                    {
                        this.Invoke((MethodInvoker)delegate
                        {
                            form.Activate();
                        });
                    }
                    else
                    {
                        form.Activate();
                    }

                }
            }
            return form;
        }

        #endregion

        #region Schematic Editor


        /// <summary>
        /// Reopens the schematic editor if the user closed it, or brings it to the front if it is
        /// already open.
        /// </summary>
        private void mnuSchematicEdit_Click(object sender, EventArgs e)
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
        }

        /// <summary>
        /// Adds a left-side winding after asking for its two terminal names.
        /// </summary>
        private void mnuSchematicAddLeftWinding_Click(object sender, EventArgs e)
        {
            var frm = new FrmAddWindingDialogue(CoreSide.Left) { Font = this.SetFont() };
            // result starts as Abort, so if the dialog is cancelled or closed without OK, the
            // check after the loop adds nothing.
            var result = DialogResult.Abort;

            // The dialog is shown again until both names are filled in and differ. For example,
            // entering "T1" and "T1" shows the same-name error and reopens the dialog. If both
            // names are empty, both messages appear, because two empty strings are also equal. Any
            // result other than OK leaves the loop at once.
            while (frm.txtTerminal1.Text == "" || frm.txtTerminal2.Text == "" || (frm.txtTerminal1.Text == frm.txtTerminal2.Text))
            {
                result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (frm.txtTerminal1.Text == "" || frm.txtTerminal2.Text == "")
                    {
                        MessageBox.Show(Properties.Resources.ContainEntries,
                                        Properties.Resources.CaptionTerminalName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    if (frm.txtTerminal1.Text == frm.txtTerminal2.Text)
                    {
                        MessageBox.Show(Properties.Resources.HiLoNamesNotTheSame,
                                        Properties.Resources.CaptionTerminalName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
                else
                {
                    break;
                }
            }
            if (result == DialogResult.OK)
            {
                var terminal1 = frm.txtTerminal1.Text;
                var terminal2 = frm.txtTerminal2.Text;
                // The editor is fetched again just before use, so a winding can still be added
                // after the user has closed the editor window.
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                // Every new winding is created with 1 as its third argument and zeros as its last
                // two. Only the side and the terminal names come from the dialog.
                var winding = new SchematicWinding(CoreSide.Left, 1, terminal1, terminal2, 0, 0);
                mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Add, winding, false);

            }
        }

        /// <summary>
        /// Repaints the main window after a child form closes, so the area that form covered is
        /// redrawn.
        /// </summary>
        private void child_FormClosed(object sender, FormClosedEventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Does the same as the left-winding handler, but the dialog and the new winding use
        /// CoreSide.Right.
        /// </summary>
        private void mnuSchematicAddRightWinding_Click(object sender, EventArgs e)
        {
            var frm = new FrmAddWindingDialogue(CoreSide.Right) { Font = this.SetFont() };
            var result = DialogResult.Abort;

            while (frm.txtTerminal1.Text == "" || frm.txtTerminal2.Text == "" || (frm.txtTerminal1.Text == frm.txtTerminal2.Text))
            {
                result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (frm.txtTerminal1.Text == "" || frm.txtTerminal2.Text == "")
                    {
                        MessageBox.Show(Properties.Resources.ContainEntries,
                                        Properties.Resources.CaptionTerminalName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    if (frm.txtTerminal1.Text == frm.txtTerminal2.Text)
                    {
                        MessageBox.Show(Properties.Resources.HiLoNamesNotTheSame,
                                        Properties.Resources.CaptionTerminalName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
                else
                {
                    break;
                }
            }
            if (result == DialogResult.OK)
            {
                var terminal1 = frm.txtTerminal1.Text;
                var terminal2 = frm.txtTerminal2.Text;
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                var winding = new SchematicWinding(CoreSide.Right, 1, terminal1, terminal2, 0, 0);
                mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Add, winding, false);

            }
        }

        /// <summary>
        /// Adds a core only when AddCoreLimit reports that the two-core limit has not been reached.
        /// AddCore then picks the core's name and possibly a different side. Any exception is shown
        /// to the user in full rather than passed on.
        /// </summary>
        private void mnuSchematicAddLeftCore_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                bool b = AddCoreLimit(CoreSide.Left);
                if (!b)
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Core, AddCore(CoreSide.Left), false);
            }
            catch (Exception ab)
            {
                MessageBox.Show(ab.ToString());
            }
        }

        private void mnuSchematicAddRightCore_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                bool b = AddCoreLimit(CoreSide.Right);
                if (!b)
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Core, AddCore(CoreSide.Right), false);
            }
            catch (Exception ab)
            {
                MessageBox.Show(ab.ToString());
            }
        }

        /// <summary>
        /// Adds a screen only when fewer than four already exist. AddScreen picks the first free
        /// screen name. Errors are reported in a message box.
        /// </summary>
        private void mnuSchematicAddLeftScreen_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                bool b = AddScreenLimit(CoreSide.Left);
                if (!b)
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Screen, AddScreen(CoreSide.Left), false);
            }
            catch (Exception ab)
            {
                MessageBox.Show(ab.ToString());
            }
        }

        private void mnuSchematicAddRightScreen_Click(object sender, EventArgs e)
        {
            try
            {
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                bool b = AddScreenLimit(CoreSide.Right);
                if (!b)
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Screen, AddScreen(CoreSide.Right), false);
            }
            catch (Exception ab)
            {
                MessageBox.Show(ab.ToString());
            }
        }

        /// <summary>
        /// Deletes the part last stored in GlobalVariableService.SchematicPartForDeletionOrRename,
        /// after a type-specific confirmation.
        /// </summary>
        private void mnuSchematicDeleteWinCorScr_Click(object sender, EventArgs e)
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            DialogResult result;

            SchematicPart _schematicPart = GlobalVariableService.SchematicPartForDeletionOrRename;
            if (_schematicPart == null)
            {
                MessageBox.Show(Properties.Resources.NoItemSelectedDelete);
                return;
            }

            // Only the branch that matches the part's runtime type runs. Each one confirms first
            // and, on Yes, deletes the part through the editor and clears the global selection, so
            // a second Delete shows the nothing-selected message. Answering No leaves the part
            // selected.
            if (_schematicPart is SchematicWinding)
            {
                result = MessageBox.Show(
                    Properties.Resources.DeleteWindingWarning + Environment.NewLine + Properties.Resources.WishToContinue,
                    Properties.Resources.Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Delete, (SchematicWinding)_schematicPart, false);
                    GlobalVariableService.SchematicPartForDeletionOrRename = null;
                }
            }

            if (_schematicPart is SchematicCore)
            {
                result = MessageBox.Show(
                    Properties.Resources.DeleteCoreWarning + Environment.NewLine + Properties.Resources.WishToContinue,
                    Properties.Resources.Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Delete, (SchematicCore)_schematicPart, false);
                    GlobalVariableService.SchematicPartForDeletionOrRename = null;
                }
            }

            if (_schematicPart is SchematicScreen)
            {
                result = MessageBox.Show(Properties.Resources.DeleteScreenWarning
                                         + Environment.NewLine
                                         + Properties.Resources.WishToContinue,
                    Properties.Resources.Title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Delete, (SchematicScreen)_schematicPart, false);
                    GlobalVariableService.SchematicPartForDeletionOrRename = null;
                }
            }

        }

        /// <summary>
        /// Counts the schematic parts whose first node is flagged as a core name. It returns true,
        /// after showing an error, when exactly two exist. Callers treat true as the signal to add
        /// nothing. Every part must have at least one node, because Nodes[0] is read for each part.
        /// </summary>
        private Boolean AddCoreLimit(CoreSide coreSide)
        {
            Boolean bCoreLimit = false;
            List<SchematicPart> coreCountLeft;

            coreCountLeft = new List<SchematicPart>();
            foreach (var sort in GlobalVariableService.Schematic.Parts)
            {
                if (sort.Nodes[0].IsCoreName == true)
                {
                    coreCountLeft.Add(sort);
                }
            }


            if (coreCountLeft.Count == 2)
            {
                MessageBox.Show(Properties.Resources.TwoCores,
                                            Properties.Resources.Title,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                bCoreLimit = true;
            }
            else
                bCoreLimit = false;

            return bCoreLimit;
        }

        /// <summary>
        /// Counts the parts whose first node is flagged as a screen name, and blocks a new screen
        /// once there are four or more. True means blocked.
        /// </summary>
        private Boolean AddScreenLimit(CoreSide coreSide)
        {
            Boolean bCoreLimit = false;
            List<SchematicPart> coreCountLeft;

            List<string> screenOptionsLeft = new List<string> { "SCRN1", "SCRN2", "SCRN3", "SCRN4" };

            coreCountLeft = new List<SchematicPart>();
            foreach (var sort in GlobalVariableService.Schematic.Parts)
            {
                if (sort.Nodes[0].IsScreenName == true)
                {
                    coreCountLeft.Add(sort);
                    screenOptionsLeft.Remove(sort.Nodes[0].Name);
                }

            }
            if (coreCountLeft.Count >= 4)
            {
                MessageBox.Show(Properties.Resources.FourScreen,
                                            Properties.Resources.Title,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                bCoreLimit = true;

            }
            else
                bCoreLimit = false;

            return bCoreLimit;
        }

        /// <summary>
        /// Picks the lowest unused name from SCRN1 to SCRN4, in list order. For example, if SCRN1
        /// and SCRN3 already exist, the new screen is named SCRN2. It is called only after
        /// AddScreenLimit has returned false, which means fewer than four screen parts exist.
        /// </summary>
        private SchematicPart AddScreen(CoreSide coreSide)
        {
            List<string> screenOptions = new List<string> { "SCRN1", "SCRN2", "SCRN3", "SCRN4" };
            List<SchematicPart> coreCount;
            string name = "";
            SchematicScreen screen;

            coreCount = new List<SchematicPart>();
            foreach (var sort in GlobalVariableService.Schematic.Parts)
            {
                if (sort.Nodes[0].IsScreenName == true)
                {
                    coreCount.Add(sort);
                    screenOptions.Remove(sort.Nodes[0].Name);
                }
            }

            name = screenOptions.First();

            // The new part's number is the current part count plus one, cast to byte. With three
            // parts already in the schematic, the new screen is numbered 4.
            screen = new SchematicScreen(coreSide, (byte)(GlobalVariableService.Schematic.Parts.Length + 1), name, 0);
            return screen;
        }

        /// <summary>
        /// Chooses the name and side of the next core. With no cores, it is CORE1 on the requested
        /// side. With one core, it takes whichever of CORE1 and CORE2 is unused and is placed on
        /// the side opposite the existing core, whatever side was requested. With two cores,
        /// AddCoreLimit has already stopped the caller.
        /// </summary>
        private SchematicPart AddCore(CoreSide coreSide)
        {
            List<SchematicPart> coreCount;
            string name;
            SchematicCore core;
            coreCount = new List<SchematicPart>();
            foreach (var sort in GlobalVariableService.Schematic.Parts)
            {
                if (sort.Nodes[0].IsCoreName == true)
                {
                    coreCount.Add(sort);
                }
            }
            name = "";

            if (coreCount.Count == 0)
            {
                name = "CORE1";
            }

            else if (coreCount.Count == 1)
            {
                if (coreCount[0].Nodes[0].Name == "CORE1")
                {
                    name = "CORE2";
                }
                else
                {
                    name = "CORE1";
                }

                // The requested side is overridden here. For example, if the existing core is
                // CORE1 on the left, choosing Add Right Core or Add Left Core both create CORE2 on
                // the right.
                if (coreCount[0].Nodes[0].CoreSide == CoreSide.Left)
                {
                    coreSide = CoreSide.Right;
                }
                else
                {
                    coreSide = CoreSide.Left;
                }


            }

            // Like screens, the new core is numbered with the part count plus one as a byte.
            core = new SchematicCore(coreSide, (byte)(GlobalVariableService.Schematic.Parts.Length + 1), name, 0);
            return core;
        }

        #endregion

        #region Enable

        /// <summary>
        /// Starts a new, untitled part. It asks about saving only when the test program has changed
        /// and there is something worth saving.
        /// </summary>
        private void mnuPartNew_Click(object sender, EventArgs e)
        {
            var NeedSaveToOpenNewOne = false;
            // Only CRLF pairs and spaces are removed from the stored file text before it is
            // compared with Output(). The two count as equal only when Output() returns the text
            // in that stripped form.
            var currentTestProgram = GlobalVariableService.FileOutput.Replace("\r\n", "").Replace(" ", "");

            // If the current output matches the stored text, nothing has changed, and the part is
            // reset below without any prompt.
            if (mfrmTestProgram.Output() != currentTestProgram)
            {
                NeedSaveToOpenNewOne = true;
            }

            if (NeedSaveToOpenNewOne)
            {
                // Even when the output differs, the prompt is skipped if the schematic has no
                // windings, cores or screens on either side and all three test lists are empty.
                if (GlobalVariableService.Schematic.LeftWindings.Count() > 0 ||
                    GlobalVariableService.Schematic.RightWindings.Count() > 0 ||
                    GlobalVariableService.Schematic.LeftCores.Count() > 0 ||
                    GlobalVariableService.Schematic.RightCores.Count() > 0 ||
                    GlobalVariableService.Schematic.LeftScreens.Count() > 0 ||
                    GlobalVariableService.Schematic.RightScreens.Count() > 0 ||
                    GlobalVariableService.TestTakenListGeneral.Count() > 0 ||
                    GlobalVariableService.TestTakenListAudit.Count() > 0 ||
                    GlobalVariableService.TestTakenListDiagnostic.Count() > 0)
                {
                    var result = MessageBox.Show(Properties.Resources.SaveChanges + " " + PartName + "?",
                                                    Properties.Resources.Title,
                                                    MessageBoxButtons.YesNoCancel,
                                                    MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Init runs before SaveServerUploadTest so the save works from a freshly
                        // initialised test program form. If that save returns Cancel, the current
                        // part is kept.
                        mfrmTestProgram.Init();
                        DialogResult i = mfrmTestProgram.SaveServerUploadTest();

                        if (i == DialogResult.Cancel)
                        {
                            return;
                        }
                        else
                        {
                            PartNew();
                            PartName = "UNTITLED";
                            this.Text = (('*' + PartName) + " - Mellato Test Program Editor");
                        }
                    }

                    else if (result == DialogResult.No)
                    {
                        // Answering No throws away the changes and resets the part without saving.
                        PartNew();
                        PartName = "UNTITLED";
                        this.Text = (('*' + PartName) + " - Mellato Test Program Editor");
                    }

                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else
                {
                    PartNew();
                    PartName = "UNTITLED";
                    this.Text = (('*' + PartName) + " - Mellato Test Program Editor");
                }
            }
            else
            {
                PartNew();
                PartName = "UNTITLED";
                this.Text = (('*' + PartName) + " - Mellato Test Program Editor");
                return;
            }
        }

        /// <summary>
        /// Builds a small dialog in code to edit a part name and a fixture name. Both ref arguments
        /// are overwritten with the text box contents after the dialog closes, even when it was
        /// cancelled. When OnCancel is false, there is only an OK button and no CancelButton is
        /// set, so Esc does not close the dialog, although closing the window still returns Cancel.
        /// </summary>
        private DialogResult InputBox(ref string Partname, ref string Fixturename, Boolean OnCancel)
        {
            Form form = new Form();
            Label label = new Label();
            Label label3 = new Label();
            TextBox textBox = new TextBox();
            TextBox textBox2 = new TextBox();
            System.Windows.Forms.Button button = new System.Windows.Forms.Button();
            System.Windows.Forms.Button button2 = new System.Windows.Forms.Button();
            form.Text = "Editor";
            label.Text = "Part Name: ";
            label3.Text = "Fixture Name: ";
            textBox.Text = Partname;
            textBox2.Text = Fixturename;
            button.Text = "OK";
            button.DialogResult = System.Windows.Forms.DialogResult.OK;

            if (OnCancel == true)
            {
                button2.Text = "Cancel";
                button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }

            label.SetBounds(12, 37, 80, 13);
            label3.SetBounds(12, 73, 80, 13);
            textBox.SetBounds(90, 36, 195, 20);
            textBox2.SetBounds(90, 72, 195, 20);

            if (OnCancel == true)
            {
                button.SetBounds(130, 108, 75, 23);
                button2.SetBounds(210, 108, 75, 23);
            }

            else
                button.SetBounds(210, 108, 75, 23);

            label.AutoSize = true;
            label3.AutoSize = true;
            textBox.Anchor = (textBox.Anchor | AnchorStyles.Right);
            textBox2.Anchor = (textBox2.Anchor | AnchorStyles.Right);
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            form.ClientSize = new Size(396, 150);

            if (OnCancel == true)
                form.Controls.AddRange(new System.Windows.Forms.Control[]
                    {
                        label, label3, textBox, textBox2, button, button2
                    }
                );
            else
                form.Controls.AddRange(new System.Windows.Forms.Control[]
                    {
                        label, label3, textBox, textBox2, button
                    }
                );

            // Math.Max(300, 10) is always 300, so the final client area is 300 pixels wide instead
            // of the 396 set earlier, and the height stays at 150.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK. Because the button's DialogResult is OK, clicking it closes the
            // form with that result without needing a Click handler.
            form.AcceptButton = button;

            if (OnCancel == true)
            {
                form.CancelButton = button2;
            }

            DialogResult dialogResult = form.ShowDialog();
            Partname = textBox.Text;
            Fixturename = textBox2.Text;
            return dialogResult;
        }

        /// <summary>
        /// Empties the three test lists on the test program form. The null-conditional operator
        /// makes this do nothing when that form has not been created yet.
        /// </summary>
        private void Clear()
        {
            mfrmTestProgram?.lbxTestsTakenGeneral.Items.Clear();
            mfrmTestProgram?.lbxTestsTakenAudit.Items.Clear();
            mfrmTestProgram?.lbxTestsTakenDiagnostic.Items.Clear();
        }

        #endregion
    }
}
