/*
 * Shows the current schematic as a read-only drawing next to the test catalogue and the lists of
 * tests already taken, with each taken test annotated with its error code and colour when one is
 * recorded. Init is the entry point after construction: it makes sure a program option exists,
 * creates the services, draws the schematic, binds the catalogue and then refills the taken-test
 * lists. All test and schematic data is read from and written back to the shared
 * GlobalVariableService. Every control update is marshalled onto the UI thread with Invoke when
 * the caller runs on another thread. While listing, CTY tests get their FileOutput text rebuilt
 * from the schematic terminals and the test parameters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Model;
using Model.Schematic;
using Service;
using static Service.GlobalVariableService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using Model.Enums;
using SchematicDefinition;
using Service.TestOuput;
using Model.TestProgram;
using Schematic = Model.TestProgram.Schematic;
using Control = System.Windows.Forms.Control;
using AT5600ControlLibrary;
using static Model.TestType.TestList;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        private TestProgramService _testProgramService = new TestProgramService();
        ProgramOptionService _programOptionService;
        TestService _testService;
        private int itemHeight;

        List<SchematicValue> _lsSchematicValue = new List<SchematicValue>();
        Schematic _Schematic = new Schematic();
        Header _Header = new Header();
        private StringBuilder _listingGeneral = new StringBuilder();
        private StringBuilder _listingAudit = new StringBuilder();
        private StringBuilder _listingDiagnostic = new StringBuilder();

        TestProgramService _TestProgramService = new TestProgramService();
        List<string> lsTerminals = new List<string>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem duplicaToolStripMenuItem;
        private System.Windows.Forms.TabControl tcTests;
        private System.Windows.Forms.TabPage tpGeneralTests;
        public System.Windows.Forms.ListBox lbxTestsTakenGeneral;
        private System.Windows.Forms.TabPage tpAuditTests;
        public System.Windows.Forms.ListBox lbxTestsTakenAudit;
        private System.Windows.Forms.TabPage tpDiagnosticTests;
        public System.Windows.Forms.ListBox lbxTestsTakenDiagnostic;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btnMaxMinTest;
        private System.Windows.Forms.ToolStripMenuItem moveTestUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveTestDownToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tlpMainPanelCanvas;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnMaxMinSchematic;
        private System.Windows.Forms.Panel panelCanvas;
        public System.Windows.Forms.ListBox lbxTestList;
        private System.Windows.Forms.ToolStripMenuItem setErrorCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAllTestInfoToCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeselectToolStripMenuItem;

        /// <summary>
        /// The constructor only builds the controls, so the schematic panel and the lists stay
        /// empty until Init is called.
        /// </summary>
        public frmTestProgram()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the form from global state. Call it after construction and again whenever the
        /// schematic or taken-test lists change, because each step clears the old content before
        /// refilling it.
        /// </summary>
        public void Init()
        {
            // Keeps an existing shared ProgramOption and creates a default one only when none is
            // set, so options already loaded elsewhere are not overwritten.
            GlobalVariableService.ProgramOption = GlobalVariableService.ProgramOption != null ? GlobalVariableService.ProgramOption : new Model.ProgramOption.ProgramOption();

            _programOptionService = new ProgramOptionService();
            _testService = new TestService();

            LoadSchematicInPanel();

            // Invoke blocks until the delegate has run on the UI thread, so the binding is in
            // place before the taken lists are loaded below.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    // The catalogue comes from TestList.Get, filtered by the global ShowAllTest
                    // flag.
                    lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
                }));
            }
            else
            {
                lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
            }
            // The general list is loaded before the audit list, and the audit numbering continues
            // from the general count.
            LoadTestTakenListGeneral();
            LoadTestTakenListAudit();
            LoadTestTakenListDiagnostic();
        }

        /// <summary>
        /// Replaces whatever is in panelCanvas with one freshly read MasterCanvas. Clearing first
        /// stops repeated calls from stacking canvases. The canvas is read-only, disabled, has its
        /// left and right nodes hidden, and is sized to the full schematic height.
        /// </summary>
        private void LoadSchematicInPanel()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    panelCanvas.Controls.Clear();

                    SchematicDraw.MasterCanvas masterCanvas2 = new SchematicDraw.MasterCanvas();
                    SchematicDraw.MasterCanvas masterCanvas1 = masterCanvas2;
                    masterCanvas1.Dock = DockStyle.Top;
                    masterCanvas1.IsReadOnly = true;
                    // The canvas returned by Read is the one that is configured and added, not
                    // necessarily the instance created above.
                    masterCanvas1 = masterCanvas1.Read(GlobalVariableService.Schematic);
                    masterCanvas1.LeftRightNodesHide();
                    masterCanvas1.Enabled = false;
                    // Height is set after Read because SchematicHeight depends on the schematic
                    // just loaded.
                    masterCanvas1.Height = masterCanvas1.SchematicHeight();

                    panelCanvas.Controls.Add(masterCanvas1);
                }));
            }
            else
            {
                panelCanvas.Controls.Clear();

                SchematicDraw.MasterCanvas masterCanvas2 = new SchematicDraw.MasterCanvas();
                SchematicDraw.MasterCanvas masterCanvas1 = masterCanvas2;
                masterCanvas1.Dock = DockStyle.Top;
                masterCanvas1.IsReadOnly = true;
                masterCanvas1 = masterCanvas1.Read(GlobalVariableService.Schematic);
                masterCanvas1.LeftRightNodesHide();
                masterCanvas1.Enabled = false;
                masterCanvas1.Height = masterCanvas1.SchematicHeight();

                panelCanvas.Controls.Add(masterCanvas1);
            }
        }

        /// <summary>
        /// Flattens every node of every schematic part into a Winding, part by part and in node
        /// order. Id is the node's part number as text and Value is the node name. For example,
        /// part 1 with nodes A and B gives (1, A) and (1, B). A schematic with no parts gives an
        /// empty list.
        /// </summary>
        public List<Winding> GetTerminalWindings()
        {
            List<Winding> retWindings = new List<Winding>();

            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                foreach (var node in part.Nodes) 
                {
                    retWindings.Add(new Winding()  { Id = node.PartNumber.ToString(), Value = node.Name });
                }
            }
            return retWindings;
        }

        private void LoadTestTakenListGeneral()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    // DataSource is cleared before Items.Clear because a WinForms ListBox does not
                    // allow its Items collection to be changed while a data source is bound.
                    lbxTestsTakenGeneral.DataSource = null;
                    lbxTestsTakenGeneral.Items.Clear();
                }));
            }
            else
            {
                lbxTestsTakenGeneral.DataSource = null;
                lbxTestsTakenGeneral.Items.Clear();
            }

            // A null general list leaves the box empty rather than failing.
            if (GlobalVariableService.TestTakenListGeneral != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    int testNumber = 0;
                    string strHexColor = string.Empty;
                    string strErrorCode = string.Empty;
                    bool Exist = false;
                    // Linear search for the error/colour entry whose TestNumber equals this test's
                    // 1-based position, for example the third general test (i = 2) matches
                    // TestNumber 3. The first match wins, and when none is found Exist stays false
                    // and the plain text is shown.
                    for (int intErrorNo = 0, j = 0; j < GlobalVariableService.TestTakenListGenErrorColorCode.Count; j++)
                    {
                        int takenTestIndex = i + 1;
                        if (takenTestIndex == GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber)
                        {
                            testNumber = GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber;
                            strHexColor = GlobalVariableService.TestTakenListGenErrorColorCode[j].HexColor;
                            strErrorCode = GlobalVariableService.TestTakenListGenErrorColorCode[j].ErrorCode;
                            intErrorNo = j;
                            Exist = true;
                            break;
                        }
                    }

                    TestTakenGeneral getTest = GlobalVariableService.TestTakenListGeneral[i];
                    if (InvokeRequired)
                    {
                        // The lambda reads the loop variable i directly. This is fine because
                        // Invoke runs it synchronously before the loop moves on.
                        Invoke((MethodInvoker)(() =>
                        {

                            // For CTY tests the stored FileOutput is regenerated on every load:
                            // "CTY", then the terminal windings text, then the parameter text,
                            // then a fixed trailing field. This keeps the file text in step with
                            // the schematic currently loaded. GetTerminalWindings walks the whole
                            // schematic again for each CTY entry.
                            if (GlobalVariableService.TestTakenListGeneral[i].EnmTestType == EnumTestType.CTY)
                            {
                                StringBuilder strBuilderWind = new StringBuilder();
                                string terminalWindingOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                                strBuilderWind.Append("CTY");
                                strBuilderWind.Append(terminalWindingOutput);
                                strBuilderWind.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListGeneral[i].Test.Parameter));
                                strBuilderWind.Append(", **********");

                                GlobalVariableService.TestTakenListGeneral[i].FileOutput = strBuilderWind.ToString();
                            }

                            if (Exist)
                            {

                                // When an error entry exists, the error code and colour are added
                                // under the test text on tab-indented lines, followed by a blank
                                // line that separates entries.
                                lbxTestsTakenGeneral.Items.Add(getTest.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                            }
                            else
                            {
                                lbxTestsTakenGeneral.Items.Add(getTest.UIOutput);
                            }

                        }));
                    }
                    else
                    {
                        // This branch matches the Invoke branch above and runs when the caller is
                        // already on the UI thread.
                        if (GlobalVariableService.TestTakenListGeneral[i].EnmTestType == EnumTestType.CTY)
                        {
                            StringBuilder strBuilder = new StringBuilder();
                            string terminalWindingOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                            strBuilder.Append("CTY");
                            strBuilder.Append(terminalWindingOutput);
                            strBuilder.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListGeneral[i].Test.Parameter));

                            strBuilder.Append(", **********");

                            GlobalVariableService.TestTakenListGeneral[i].FileOutput = strBuilder.ToString();
                        }

                        if (Exist)
                        {

                            lbxTestsTakenGeneral.Items.Add(getTest.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                        }
                        else
                        {
                            lbxTestsTakenGeneral.Items.Add(getTest.UIOutput);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as LoadTestTakenListGeneral, but for the audit list and the audit
        /// error/colour entries. The only difference is that test numbers continue after the
        /// general tests.
        /// </summary>
        private void LoadTestTakenListAudit()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() =>
                {
                    lbxTestsTakenAudit.DataSource = null;
                    lbxTestsTakenAudit.Items.Clear();
                }));
            }
            else
            {
                lbxTestsTakenAudit.DataSource = null;
                lbxTestsTakenAudit.Items.Clear();
            }

            // A null audit list leaves the audit box empty.
            if (GlobalVariableService.TestTakenListAudit != null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    int testNumber = 0;
                    string strHexColor = string.Empty;
                    string strErrorCode = string.Empty;
                    bool Exist = false;

                    for (int intErrorNo = 0, j = 0; j < GlobalVariableService.TestTakenListAudErrorColorCode.Count; j++)
                    {
                        // Audit numbers follow on from the general list. With 4 general tests, the
                        // first audit test (i = 0) is number 5 and is matched against TestNumber
                        // 5. This means the general list must be current when this runs.
                        int takenTestIndex = GlobalVariableService.TestTakenListGeneral.Count + i + 1;

                        if (takenTestIndex == GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber)
                        {
                            testNumber = GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber;
                            strHexColor = GlobalVariableService.TestTakenListAudErrorColorCode[j].HexColor;
                            strErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[j].ErrorCode;
                            intErrorNo = j;
                            Exist = true;
                            break;
                        }
                    }

                    TestTakenAudit getTest = GlobalVariableService.TestTakenListAudit[i];
                    // As in the general list, the lambda uses i safely because Invoke waits for it
                    // to finish.
                    if (InvokeRequired)
                    {
                        Invoke((MethodInvoker)(() =>
                        {

                            // For CTY audit tests, FileOutput is rebuilt in the same layout as for
                            // general tests, using this audit test's parameters.
                            if (GlobalVariableService.TestTakenListAudit[i].EnmTestType == EnumTestType.CTY)
                            {
                                StringBuilder strBuilderWind = new StringBuilder();
                                string terminalWindingOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                                strBuilderWind.Append("CTY");
                                strBuilderWind.Append(terminalWindingOutput);
                                strBuilderWind.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListAudit[i].Test.Parameter));
                                strBuilderWind.Append(", **********");

                                GlobalVariableService.TestTakenListAudit[i].FileOutput = strBuilderWind.ToString();
                            }

                            if (Exist)
                            {

                                // Annotated entries use the same layout as the general list, so
                                // both tabs read alike.
                                lbxTestsTakenAudit.Items.Add(getTest.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                            }
                            else
                            {
                                lbxTestsTakenAudit.Items.Add(getTest.UIOutput);
                            }

                        }));
                    }
                    else
                    {
                        // This is the same processing for a caller already on the UI thread: CTY
                        // file text is rebuilt, then the entry is added with or without its error
                        // annotation.
                        if (GlobalVariableService.TestTakenListAudit[i].EnmTestType == EnumTestType.CTY)
                        {
                            StringBuilder strBuilder = new StringBuilder();
                            string terminalWindingOutput = SchematicOutputService.SchematicFileOutput(GetTerminalWindings());
                            strBuilder.Append("CTY");
                            strBuilder.Append(terminalWindingOutput);
                            strBuilder.Append(ParameterOutputService.ParameterFileOutput(GlobalVariableService.TestTakenListAudit[i].Test.Parameter));

                            strBuilder.Append(", **********");

                            GlobalVariableService.TestTakenListAudit[i].FileOutput = strBuilder.ToString();
                        }

                        if (Exist)
                        {

                            lbxTestsTakenAudit.Items.Add(getTest.UIOutput + "\tError Code: " + strErrorCode + "\r\n\tColor: " + strHexColor + "\r\n\r\n");
                        }
                        else
                        {
                            lbxTestsTakenAudit.Items.Add(getTest.UIOutput);
                        }
                    }
                }
            }
        }
    }
}
