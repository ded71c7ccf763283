/*
 * Menu and lifecycle handlers of the main form: schematic terminal renaming, fixture compensation,
 * tool windows, saving on close and print-height measuring. Compensation runs in a fixed order:
 * RunCompensation clears the short-circuit, open-circuit and load flags, GetAllTest sets them from
 * the loaded test program, and CompensateFixture hands the first needed activity to the background
 * worker behind a progress window. Many handlers open a tool window only when
 * Application.OpenForms has no form with that name, so each tool has at most one window. Several
 * handlers rely on shared state: GlobalVariableService, mfrmTestProgram, mSchemaEditor and the
 * flag fields.
 */
using Model.Enums;
using SchematicDefinition;
using static SchematicDraw.MasterCanvas;
using Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BranoRex.Menu.Program.AutoProgram;
using BranoRex.Menu.Tester;
using BranoRex.Properties;
using BranoRex.Schematics;
using BranoRex.Schematics.Setup;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Part name used in the save prompt on closing; the value "UNTITLED" counts as never
        /// saved.
        /// </summary>
        public string PartName { get; set; }

        #region Aqls

        /// <summary>
        /// The numeric ref values come out as they went in on every path, so only the two string
        /// refs change. When Value is true, a string is set to "Off" only if its matching number is
        /// null; when false, both strings become "Off".
        /// </summary>
        private void Aql(bool Value, ref int? AqlNumber, ref double? AqlPercent, ref string AqlNumberValue, ref string AqlPercentValue)
        {
            int? _AqlNumber = AqlNumber;
            double? _AqlPercent = AqlPercent;
            if (Value)
            {
                if (_AqlNumber != null)
                    AqlNumber = _AqlNumber;
                else
                    AqlNumberValue = "Off";

                if (_AqlPercent != null)
                    AqlPercent = _AqlPercent;
                else
                    AqlPercentValue = "Off";
            }
            else
            {
                AqlNumber = _AqlNumber;
                AqlPercent = _AqlPercent;
                AqlNumberValue = "Off";
                AqlPercentValue = "Off";
            }
        }

        #endregion

        #region SchemaEditor

        private void mnuSchematic_Click(object sender, EventArgs e)
        {
            // The schematic menu only runs the availability check for cores and screens.
            CheckCoreAndScreenAvailability();
        }

        private void partToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuSchematicRenameTerminals_Click(object sender, EventArgs e)
        {
            try
            {
                // Brings up the schematic editor, reusing the open one if there is one, so that
                // the rename edits the part that is on screen.
                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
                // The part to rename is the one held in GlobalVariableService; nothing selected
                // ends the handler with a message.
                var _spart = GlobalVariableService.SchematicPartForDeletionOrRename;

                if (_spart == null)
                {
                    MessageBox.Show(Properties.Resources.NoItemSelectedRename);
                    return;
                }

                // Only windings can be renamed; any other part type gets the NotValidRenaming
                // message.
                if (_spart is SchematicWinding)
                {
                    DialogResult DialogResult = MessageBox.Show($"{Properties.Resources.RenameWarning}{Environment.NewLine}{Properties.Resources.WishToContinue}", Properties.Resources.Title, MessageBoxButtons.YesNo);
                    if (DialogResult == DialogResult.Yes)
                    {
                        // The dialogue opens on the winding's core side and is pre-filled with its
                        // two current terminal names.
                        var FrmAddTerminalsAs = new BranoRex.Schematics.FrmAddWindingDialogue(_spart.CoreSide);
                        FrmAddTerminalsAs.txtTerminal1.Text = _spart.TerminalNames[0];
                        FrmAddTerminalsAs.txtTerminal2.Text = _spart.TerminalNames[1];
                        var result = FrmAddTerminalsAs.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            // Both terminals may not share a name; the same name twice only shows
                            // HiLoTerminalNotTheSame, and nothing changes.
                            if (FrmAddTerminalsAs.txtTerminal1.Text != FrmAddTerminalsAs.txtTerminal2.Text)
                            {
                                bool AddNodeName = false;
                                bool DeleteNote = false;

                                // These two flags record whether each terminal kept its old name;
                                // both go to CheckTerminalNames.
                                if (_spart.TerminalNames[0] == FrmAddTerminalsAs.txtTerminal1.Text)
                                {
                                    AddNodeName = true;
                                }
                                if (_spart.TerminalNames[1] == FrmAddTerminalsAs.txtTerminal2.Text)
                                {
                                    DeleteNote = true;
                                }
                                string terminal1 = FrmAddTerminalsAs.txtTerminal1.Text;
                                string terminal2 = FrmAddTerminalsAs.txtTerminal2.Text;
                                // A provisional winding with node numbers 0 is built only to check
                                // the names; a true result from CheckTerminalNames ends the rename
                                // with the old winding still in place.
                                var _winding = new SchematicWinding(_spart.CoreSide,
                                    1, terminal1,
                                    terminal2, 0, 0);

                                var Found = GlobalVariableService.Schematic.CheckTerminalNames(_winding, AddNodeName, DeleteNote);
                                if (Found)
                                {
                                    return;
                                }

                                // The old winding is deleted before the new one is added, and the
                                // editor is fetched again after the delete.
                                mSchemaEditor.Action<SchematicPart>(Tool.Delete, _spart as SchematicWinding, true);
                                mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;

                                //an option to add terminal name
                                bool _bNode1Exsist = false;
                                bool _bNode2Exsist = false;
                                byte Node1 = 0; byte Node2 = 0;
                                // Scans the nodes on the winding's core side. A node whose number
                                // equals one of the winding's nodes sets that terminal's argument
                                // to 0 and its exists flag. Otherwise, a node named like the new
                                // terminal lends its number to the winding. The scan stops at the
                                // first node that matches either terminal.
                                foreach (SchematicNode item in GlobalVariableService.Schematic.Nodes)
                                {
                                    // For example, if the first node on this side has the
                                    // winding's first node number, Node1 becomes 0, Node2 is still
                                    // worked out from that same node, and the loop breaks.
                                    if (_spart.CoreSide == item.CoreSide)
                                    {
                                        if (_spart.Nodes[0].Node == item.Node)
                                        {
                                            Node1 = 0;
                                            _bNode1Exsist = true;
                                        }
                                        else
                                        {

                                            if (terminal1 == item.Name)
                                            {
                                                _spart.Nodes[0].Node = item.Node;
                                            }
                                            else
                                            {
                                                _spart.Nodes[0].Node = _spart.Nodes[0].Node;
                                            }
                                            Node1 = _spart.Nodes[0].Node;
                                        }

                                        if (_spart.Nodes[1].Node == item.Node)
                                        {
                                            Node2 = 0;
                                            _bNode2Exsist = true;
                                        }
                                        else
                                        {
                                            if (terminal2 == item.Name)
                                            {
                                                _spart.Nodes[1].Node = item.Node;
                                            }
                                            else
                                            {
                                                _spart.Nodes[1].Node = _spart.Nodes[1].Node;
                                            }
                                            Node2 = _spart.Nodes[1].Node;
                                        }
                                        if (_bNode1Exsist | _bNode2Exsist)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // When the scan found an existing node, the new winding takes the
                                // Node1/Node2 worked out above; otherwise it keeps the winding's
                                // NodeNumbers.
                                if (_bNode1Exsist | _bNode2Exsist)
                                {
                                    _winding = new SchematicWinding(_spart.CoreSide,
                                    1, terminal1,
                                    terminal2, Node1, Node2);

                                }
                                else
                                {
                                    _winding = new SchematicWinding(_spart.CoreSide,
                                    1, terminal1,
                                    terminal2, _spart.NodeNumbers[0], _spart.NodeNumbers[1]);
                                }
                                mSchemaEditor.Action<SchematicPart>(Tool.Add, _winding, true);
                                // Clearing the selection means a later rename needs a new part
                                // selected.
                                GlobalVariableService.SchematicPartForDeletionOrRename = null;
                            }
                            else
                            {
                                MessageBox.Show(Properties.Resources.HiLoTerminalNotTheSame);
                            }
                        }

                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.NotValidRenaming, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception during the rename is shown in a message box titled "Error" instead
                // of being passed on.
                MessageBox.Show(ex.Message, "Error");
            }
        }

        #endregion

        #region Compensated Fixture

        private void mnuTesterCompensateFixture_Click(object sender, EventArgs e)
        {
            RunCompensation();
        }

        /// <summary>
        /// Starts at most one compensation per call, in priority order: short circuit, then open
        /// circuit, then load. Load compensation is skipped while a batch load compensation run is
        /// set.
        /// </summary>
        private void RunCompensation()
        {
            InitCompensate();
            GetAllTest();

            if (_bSc)
            {
                CompensateFixture(EnumActivity.CompSc);
            }
            else if (_bOc)
            {
                CompensateFixture(EnumActivity.CompOc);
            }
            else if (_bLoad && !_bBatchLoadCompRun)
            {
                CompensateFixture(EnumActivity.CompLoad);
            }
        }

        /// <summary>
        /// The flags must be cleared before GetAllTest, which only ever sets them to true.
        /// </summary>
        private void InitCompensate()
        {
            _bSc = false;
            _bOc = false;
            _bLoad = false;
        }

        /// <summary>
        /// Sets the compensation flags from the test program. AllTest() is trimmed at the end,
        /// split into lines on '\n', and the text before the first comma on each line is taken as
        /// the test code.
        /// </summary>
        private void GetAllTest()
        {
            mfrmTestProgram.Init();
            string AllTest = mfrmTestProgram.AllTest().TrimEnd();
            string[] AllTest_ = AllTest.Split('\n');
            List<string> allTest = new List<string>();
            for (int i = 0; i < AllTest_.Length; i++)
            {
                string[] _TestData = AllTest_[i].Split(',');
                allTest.Add(_TestData[0]);
            }

            // Example: codes "R" and "TR" set _bSc and _bOc, so RunCompensation starts CompSc.
            // Codes not listed in the switch leave the flags unchanged.
            for (int i = 0; i < allTest.Count; i++)
            {
                if (_bSc && _bOc && _bLoad)
                {
                    break;
                }
                switch (allTest[i])
                {
                    // These codes need only short-circuit compensation.
                    case "R":
                    case "R2":
                    case "CTY":
                        _bSc = true;
                        break;
                    // These codes need both short-circuit and open-circuit compensation.
                    case "C":
                    case "D":
                    case "Z":
                    case "LS":
                    case "LP":
                    case "L2":
                    case "LL":
                    case "TRL":
                    case "ZB":
                    case "QL":
                    case "C2":
                    case "ZBX":
                    case "LSB":
                    case "LPB":
                    case "LPBX":
                    case "LSBX":
                    case "RLS":
                    case "RLP":
                    case "RESP":
                    case "PHAS":
                    case "ANGL":
                    case "LVOC":
                    case "RLOS":
                    case "ILOS":
                    case "GBAL":
                    case "LBAL":
                        _bSc = true;
                        _bOc = true;
                        break;
                    case "TR":
                    case "IR":
                    case "HPDC":
                    case "HPAC":
                    case "VOC":
                    case "ILK":
                    case "DCRT":
                    case "ACRT":
                    case "DCVB":
                    case "ACVB":
                    case "MAGI":
                    case "WATT":
                    case "STRW":
                        //OC
                        _bOc = true;
                        break;
                    // These codes need no fixture compensation.
                    case "MAGX":
                    case "WATX":
                    case "STRX":
                    case "VOCX":
                    case "SURG":
                    case "OUT":
                        break;
                }
            }

            // The load flag comes from the test program's own setting, not from the test codes.
            _bLoad = mfrmTestProgram.IsLoadCompEnable();
        }

        private void CompensateFixture(EnumActivity enmActivity)
        {
            // The activity is stored in the field before the busy check, so it is overwritten even
            // when the worker is already running and no new run starts.
            _enmActivity = enmActivity;
            if (!bgWorker.IsBusy)
            {
                // A fresh progress window is shown for each run, and its Canceled event is wired
                // to CancelProgress before the worker starts.
                _progress = new frmProgress();
                _progress.Canceled += CancelProgress;
                _progress.Show();
                bgWorker.RunWorkerAsync();
            }
        }
        #endregion

        private void mnuProgramAutoProgram_Click(object sender, EventArgs e)
        {
            // A new form is built on every click but shown only when no form named
            // "frmAutoProgram" is open.
            frmAutoProgram _frmAutoProgram = new frmAutoProgram { Font = SetFont(), OwnerObject = this };

            var _frmAutoPrgram = Application.OpenForms["frmAutoProgram"];
            if (_frmAutoPrgram == null)
            {
                _frmAutoProgram.Show();
            }
        }

        public void ShowProgramEdit()
        {
            // ShowOrActiveForm returns the window to keep in the field; Init must run before
            // UpdateControls refreshes the controls.
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        /// <summary>
        /// This needs mfrmTestProgram to be set, because its controls are updated after the
        /// schematic editor is shown.
        /// </summary>
        public void ShowSchematicEdit()
        {
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            mfrmTestProgram.UpdateControls();
        }

        private void programToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Auto Program is visible only when ShowAllTest is set, and the About dialog is what
            // changes that value.
            mnuProgramAutoProgram.Visible = GlobalVariableService.ShowAllTest;
            var _Form = Form.ActiveForm;
            // Form.ActiveForm is null when the application does not have focus; the item is then
            // left as it is.
            if (_Form?.Name == typeof(frmTestProgram).Name)
            {
                // Delete Test is enabled when the test program window is the active form.
                mnuProgramDeleteTest.Enabled = true;
            }

        }

        private void programToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            mnuProgramAutoProgram.Visible = GlobalVariableService.ShowAllTest;
        }

        private void runSelftTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The self-test runs only when no self-test window is already open.
            frmProgressRunSelfTest _frmProgressRunSelfTest = new frmProgressRunSelfTest { Font = SetFont() };

            var _fmrSelfTest = Application.OpenForms["frmProgressRunSelfTest"];
            if (_fmrSelfTest == null)
            {
                _frmProgressRunSelfTest.Show();
                // The port is made from the configured communication port name and belongs to this
                // handler, which closes it if needed and disposes it after RunSelftTest returns.
                var _serialPort = SerialPortService.GetDefault(GlobalVariableService.SetupCommunication.PortName);
                _frmProgressRunSelfTest.RunSelftTest(_serialPort);
                if (_serialPort.IsOpen) _serialPort.Close();
                _serialPort.Dispose();
            }
        }

        private void firmwareDownloadToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            FrmFirmwareDownload _frmFimwareDownload = new FrmFirmwareDownload { Font = SetFont() };

            var _FrmFirmwareDownload = Application.OpenForms["FrmFirmwareDownload"];
            if (_FrmFirmwareDownload == null)
            {
                // The COM port and firmware file are taken from the application settings before
                // the window is shown.
                _frmFimwareDownload.COMPort = Properties.Settings.Default.Port;
                _frmFimwareDownload.FWFile = Properties.Settings.Default.FWFile;
                _frmFimwareDownload.Show();
            }
        }
        private void sendKeyCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSendKeyCode _frmSendKeyCode = new frmSendKeyCode { Font = SetFont() };

            var _FrmSendKeyCode = Application.OpenForms["frmSendKeyCode"];
            if (_FrmSendKeyCode == null)
            {
                _frmSendKeyCode.Show();
                // The key-code window gets the shared communication port from
                // GlobalVariableService, not a port of its own.
                _frmSendKeyCode._serialPort = GlobalVariableService.SetupCommunication;
            }
        }

        /// <summary>
        /// With no test program window there is nothing to save, so the method returns true;
        /// otherwise the window does the save and sets the ref values.
        /// </summary>
        private bool SaveInformations(bool Open, ref bool Save, bool SaveAs ,ref string Partname)
        {
            if (mfrmTestProgram != null)
            {
                return mfrmTestProgram.SaveTestProgramInformation(Open, ref Save, SaveAs, ref Partname);
            }
            else
            {
                return true;
            }
        }

        private void aboutEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The About dialog is modal; after it closes, Pass() decides whether every test,
            // including Auto Program, is shown.
            using (About _about = new About{Font = SetFont()})
            {
                _about.ShowDialog();
                GlobalVariableService.ShowAllTest = _about.Pass();
            }

        }

        /// <summary>
        /// Compares the test program output with the stored file output, with CRLF pairs and spaces
        /// removed, to detect unsaved changes. Only then, and only if the schematic or a test-taken
        /// list has content, does it prompt to save; otherwise closing goes ahead with no prompt
        /// and no port close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            var _bChanges = false;
            var _fileOuput = GlobalVariableService.FileOutput.Replace("\r\n", "").Replace(" ", "");
            if (mfrmTestProgram.Output() != _fileOuput) _bChanges = true;
            if (_bChanges)
            {
                // The non-short-circuit '|' means every count is evaluated.
                if (GlobalVariableService.Schematic.LeftWindings.Count() > 0 |
                 GlobalVariableService.Schematic.RightWindings.Count() > 0 |
                 GlobalVariableService.Schematic.LeftCores.Count() > 0 |
                 GlobalVariableService.Schematic.RightCores.Count() > 0 |
                 GlobalVariableService.Schematic.LeftScreens.Count() > 0 |
                 GlobalVariableService.Schematic.RightScreens.Count() > 0 |
                 (GlobalVariableService.TestTakenListGeneral.Count()) > 0 |
                 (GlobalVariableService.TestTakenListAudit.Count()) > 0 |
                 (GlobalVariableService.TestTakenListDiagnostic.Count()) > 0
                 )
                {
                    if (mfrmTestProgram.Output() == _fileOuput)
                    {
                        GlobalVariableService.SetupCommunication.Close();
                    }
                    else
                    {

                        DialogResult _dialogResult = MessageBox.Show(Properties.Resources.SaveChanges + " " + PartName + "?",
                            Properties.Resources.Title, MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                        if (_dialogResult == DialogResult.Yes)
                        {
                            // A part never saved under a file path goes through
                            // SaveServerUploadTest. Closing is cancelled if that dialog is
                            // cancelled, and the port is closed only on OK.
                            if ((PartName == "UNTITLED" || !_bSave) && GlobalVariableService.Saved.Fullpath == null)
                            {
                                mfrmTestProgram.Init();
                                var _result = mfrmTestProgram.SaveServerUploadTest();
                                if (_result == DialogResult.OK) GlobalVariableService.SetupCommunication.Close();
                                e.Cancel = _result == DialogResult.Cancel;
                            }
                            else
                            {
                                // A part with a file goes through
                                // SaveIfChangesMadeWithTheSameFileName, and then the port is
                                // closed.
                                mfrmTestProgram.Init();
                                mfrmTestProgram.SaveIfChangesMadeWithTheSameFileName();
                                GlobalVariableService.SetupCommunication.Close();
                            }
                        }
                        else if (_dialogResult == DialogResult.No)
                        {
                            GlobalVariableService.SetupCommunication.Close();
                        }
                        else if (_dialogResult == DialogResult.Cancel)
                        {
                            // Cancel keeps the main form open.
                            e.Cancel = _dialogResult == DialogResult.Cancel;
                        }
                    }
                }
            }
        }

        private void viewSelfTestResultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The filename is cleared and the filter set to XML before each open dialog.
            openFileDialog.FileName = "";
            openFileDialog.Filter = "XML Files|*.xml";
            var _loadResult = openFileDialog.ShowDialog();

            frmSelfTestResultsViewer _frmViewer = new frmSelfTestResultsViewer { Font = SetFont() };
            if (_loadResult == DialogResult.OK)
            {
                XmlDocument _xmlDocument = new XmlDocument();
                // With no XmlResolver, the document does not fetch external DTDs or entities that
                // the file refers to.
                _xmlDocument.XmlResolver = null;
                _xmlDocument.Load(openFileDialog.FileName);

                // pass xml document to the testresult viewer as argument, which populates the treeview with the
                // self test results from the xml data easily subsequently in the viewer.
                _frmViewer.SelfTestResults(_xmlDocument);
                _frmViewer.Show();
            }
        }

        /// <summary>
        /// Returns the text before the first CR or LF. Split always returns at least one element,
        /// so a non-null input never yields null.
        /// </summary>
        private string GetTestName(string Output)
        {
            string _Output = Output;
            var firstLine = _Output.Split(new[] { '\r', '\n' }).FirstOrDefault();
            return firstLine;
        }

        /// <summary>
        /// Replace removes every occurrence of the test name, not only the first: with name "R",
        /// "R\r\n1.0 R" becomes "\r\n1.0 ".
        /// </summary>
        private string RestOfOutput(string TestName, string Output)
        {
            string _Output = Output;
            string _TestName = TestName;
            string outputOfTestName = _Output.Replace(_TestName, "");
            return outputOfTestName;
        }

        /// <summary>
        /// Adds to the running _iSecondPageLimit_Y field and returns its new value, so repeated
        /// calls add up down the page. It adds the bold test-name height, the regular output
        /// height, 20 of spacing, and 30 more when any header flag is set.
        /// </summary>
        private int CheckTestFitOnPage(string TestName, string Output, PrintPageEventArgs e)
        {
            string _TestName = TestName;
            string _Output = Output;
            var _fontTestName = new Font("Arial", 10, FontStyle.Bold);
            SizeF _sum = e.Graphics.MeasureString(_TestName, _fontTestName);
            float _maxHeighttest = _sum.Height;

            var _fountContect = new Font("Arial", 10, FontStyle.Regular);
            _sum = e.Graphics.MeasureString(_Output, _fountContect);
            // Example: heights 16 and 48 add 64; with a header flag set, the total rise is 64 + 20
            // + 30 = 114. Convert.ToInt32 rounds the float sum to the nearest integer.
            _iSecondPageLimit_Y = _iSecondPageLimit_Y + System.Convert.ToInt32(_maxHeighttest + _sum.Height);


            //want dash lines, so create a pen for it
            float[] dashValues = { 4, 4 };
            Pen DashLines = new Pen(Color.Black, 1)
            {
                DashPattern = dashValues
            };

            _iSecondPageLimit_Y = _iSecondPageLimit_Y + 20;

            if (_bGeneralHeader || _bAuditHeader || _bDiagnosticHeader)
                _iSecondPageLimit_Y = _iSecondPageLimit_Y + 30;

            return _iSecondPageLimit_Y;
        }

        private void externalSourcToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var _frmExternalSources = new ExternalSources { Font = SetFont() };
            var _ExternalSources = Application.OpenForms["ExternalSources"];
            // The form is built with the stored external source when there is one, and with no
            // arguments otherwise.
            if (GlobalVariableService.ExternalSource == null)
            {
                _frmExternalSources = new ExternalSources();
            }
            else
            {
                _frmExternalSources = new ExternalSources(GlobalVariableService.ExternalSource);
            }
            // It is shown only when no ExternalSources form is already open.
            if (_ExternalSources == null)
            {
                _frmExternalSources.Show();
            }
        }

        /// <summary>
        /// Clearing _bBatchLoadCompRun lets RunCompensation start load compensation again.
        /// </summary>
        private void SetBackToFalseBatchLoad()
        {
            _bRunBatchLoad = false;
            _bBatchLoadCompRun = false;
        }

        private void ProcessBatchLoad()
        {
            // The results form gets this main form as its batch-load owner before it runs.
            Menu.Tester.frmBatchLoadCompResults _frmLBatchoadCompResults = new Menu.Tester.frmBatchLoadCompResults();
            _frmLBatchoadCompResults.OwnerObjectBatchLoad = this;
            // The golden-part prompt is stored in the shared confirmation field, and the batch run
            // starts only when it returns OK.
            confirmation = MessageBox.Show(Properties.Resources.FitGoldenPart, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (confirmation == DialogResult.OK)
            {
                _frmLBatchoadCompResults.Execute();
            }
        }
    }
}
