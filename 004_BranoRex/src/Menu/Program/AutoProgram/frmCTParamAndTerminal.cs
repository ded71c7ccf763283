/*
 * Edits one parameter set plus a primary and a secondary high/low terminal pair, and on OK builds
 * two test records from them: ctm via TestTakenOutput.GT13 and ctp via GT29. When the form loads,
 * InitCT writes default values into _testCTM and binds the three user controls to it. btnOK_Click
 * reads the same three controls twice, once into each test object. A test whose terminals are
 * rejected leaves its record and the copied values as they were. ReadInputWindingSelection in
 * frmAutoProgram sets ctm and ctp to null before calling btnOK_Click, and treats either one still
 * null as refused input.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.TestOuput;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BranoRex.UserControl;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class frmCTParamAndTerminal : FormTest
    {
        EnumTestType _testTypeCTM;
        EnumTestType _testTypeCTP;
        private ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _testCTM;
        private ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _testCTP;
        private ParameterUserControl parameterUserControl;
        private TerminalHighAndLowUserControl primaryTerminalHighAndLowUserControl;
        private TerminalHighAndLowUserControl secondaryTerminalHighAndLowUserControl;
        private IContainer components = null;

        public frmCTParamAndTerminal(EnumTestType testTypeCTM, EnumTestType testTypeCTP,
            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> testCTM,
            ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testCTP)
        {
            InitializeComponent();
            _testTypeCTM = testTypeCTM;
            _testTypeCTP = testTypeCTP;
            _testCTM = testCTM;
            _testCTP = testCTP;
        }

        private void frmCTParamAndTerminal_Load(object sender, EventArgs e)
        {
            InitCT();
        }

        private void InitCT()
        {
            // Parameter slots are positional: 0 is primary current, 1 burden resistance, 2
            // frequency, which is the order btnOK_Click copies them back in, so the list needs at
            // least three entries. These defaults (100 A, 20 Ohm, 50 Hz) are rewritten whenever
            // Load fires, replacing any earlier values held in _testCTM.
            _testCTM.Parameter.ParametersObjects[0].ParameterValue = 100;
            _testCTM.Parameter.ParametersObjects[1].ParameterValue = 20;
            _testCTM.Parameter.ParametersObjects[2].ParameterValue = 50;
            _testCTM.Parameter.ParametersObjects[0].Option.OptionValue = "A";
            _testCTM.Parameter.ParametersObjects[1].Option.OptionValue = "Ohm";
            _testCTM.Parameter.ParametersObjects[2].Option.OptionValue = "Hz";

            // Both terminal controls offer the same windings. Terminals[0] of the CTM test is the
            // primary pair and Terminals[1] the secondary, so the list must already hold two
            // entries here.
            var windings = TerminalWindings;
            var primaryTerminalHighAndLow = _testCTM.Terminals[0];
            var secondaryTerminalHighAndLow = _testCTM.Terminals[1];
            // Only the CTM parameter is loaded into the control; the CTP test takes its parameter
            // from this same control when OK is pressed.
            parameterUserControl.Initialize_Parameters(_testCTM.Parameter, "", _testTypeCTM.ToString());
            primaryTerminalHighAndLowUserControl.Initialize_ITerminal(primaryTerminalHighAndLow, windings);
            secondaryTerminalHighAndLowUserControl.Initialize_ITerminal(secondaryTerminalHighAndLow, windings);
        }

        /// <summary>
        /// Returns true on error, not on success: true when either terminal control flags its
        /// selection as invalid through its out argument. Clearing before the two Adds keeps
        /// Terminals at exactly two entries, primary then secondary, which btnOK_Click indexes.
        /// </summary>
        private bool GetInitialTestCTM()
        {
            bool primaryTerminalFalse = false;
            bool secondaryTerminalFalse = false;
            bool isError = false;
            _testCTM.Parameter = parameterUserControl.GetParameter();
            _testCTM.Terminals.Clear();
            _testCTM.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out primaryTerminalFalse, _testTypeCTM));
            _testCTM.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out secondaryTerminalFalse, _testTypeCTM));

            if (primaryTerminalFalse || secondaryTerminalFalse)
            {
                isError = true;
            }
            return isError; ;
        }

        /// <summary>
        /// Mirrors GetInitialTestCTM for the CTP test, passing _testTypeCTP so the controls check
        /// the terminals against that test type; it also returns true on error.
        /// </summary>
        private bool GetInitialTestCTP()
        {
            bool primaryTerminalFalse = false;
            bool secondaryTerminalFalse = false;
            bool isError = false;
            _testCTP.Parameter = parameterUserControl.GetParameter();
            _testCTP.Terminals.Clear();
            _testCTP.Terminals.Add(primaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out primaryTerminalFalse, _testTypeCTP));
            _testCTP.Terminals.Add(secondaryTerminalHighAndLowUserControl.GetTerminalHighAndLow(out secondaryTerminalFalse, _testTypeCTP));
            if (primaryTerminalFalse || secondaryTerminalFalse)
            {
                isError = true;
            }
            return isError;
        }

        public float PrimaryCurrent { get; set; }
        public float BurdenResistance { get; set; }
        public float Frequency { get; set; }
        public string PrimaryCurrentUnit { get; set; }
        public string BurdenResistanceUnit { get; set; }
        public string FrequencyUnit { get; set; }
        /// <summary>
        /// ctm and ctp keep their previous value when their test is rejected, so a caller can only
        /// detect refusal by setting them to null first.
        /// </summary>
        public TestTakenGeneral ctm { get; set; }
        public TestTakenGeneral ctp { get; set; }

        public string SecondaryHighTerminal { get; set; }
        public string SecondaryLowTerminal { get; set; }
        public string PrimaryHighTerminal { get; set; }
        public string PrimaryLowTerminal { get; set; }

        public void btnOK_Click(object sender, EventArgs e)
        {
            // Each test is checked and built on its own. If both pass, the CTP branch runs last,
            // so TestTakenGeneral and the copied values come from _testCTP. For example, a valid
            // CTM with an invalid CTP leaves TestTakenGeneral as the CTM record.
            var isErrorCTM = GetInitialTestCTM();
            if (!isErrorCTM)
            {
                ctm = TestTakenOutput.GT13(_testTypeCTM, _testCTM);
                TestTakenGeneral = TestTakenOutput.GT13(_testTypeCTM, _testCTM);
                PrimaryCurrent = _testCTM.Parameter.ParametersObjects[0].ParameterValue;
                PrimaryCurrentUnit = _testCTM.Parameter.ParametersObjects[0].Option.OptionValue;
                BurdenResistance = _testCTM.Parameter.ParametersObjects[1].ParameterValue;
                BurdenResistanceUnit = _testCTM.Parameter.ParametersObjects[1].Option.OptionValue;
                Frequency = _testCTM.Parameter.ParametersObjects[2].ParameterValue;
                FrequencyUnit = _testCTM.Parameter.ParametersObjects[2].Option.OptionValue;
            }

            var isErrorCTP = GetInitialTestCTP();
            if (!isErrorCTP)
            {
                ctp = TestTakenOutput.GT29(_testTypeCTP, _testCTP);
                TestTakenGeneral = TestTakenOutput.GT29(_testTypeCTP, _testCTP);
                PrimaryCurrent = _testCTP.Parameter.ParametersObjects[0].ParameterValue;
                PrimaryCurrentUnit = _testCTP.Parameter.ParametersObjects[0].Option.OptionValue;
                BurdenResistance = _testCTP.Parameter.ParametersObjects[1].ParameterValue;
                BurdenResistanceUnit = _testCTP.Parameter.ParametersObjects[1].Option.OptionValue;
                Frequency = _testCTP.Parameter.ParametersObjects[2].ParameterValue;
                FrequencyUnit = _testCTP.Parameter.ParametersObjects[2].Option.OptionValue;

            }
            // The terminal strings are always read from _testCTM, whatever the outcome above.
            // GetInitialTestCTM has just refilled its two entries from the controls, so indices 0
            // and 1 exist.
            PrimaryHighTerminal = _testCTM.Terminals[0].HighTerminal;
            PrimaryLowTerminal = _testCTM.Terminals[0].LowTerminal;
            SecondaryHighTerminal = _testCTM.Terminals[1].HighTerminal;
            SecondaryLowTerminal = _testCTM.Terminals[1].LowTerminal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the primary terminal control at the top left, the secondary beside it and the
        /// parameter control below both. It also hooks Load to frmCTParamAndTerminal_Load so InitCT
        /// runs when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.parameterUserControl = new ParameterUserControl();
            this.primaryTerminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            this.secondaryTerminalHighAndLowUserControl = new TerminalHighAndLowUserControl();
            this.SuspendLayout();
            // 
            // parameterUserControl
            // 
            this.parameterUserControl.Location = new Point(1, 88);
            this.parameterUserControl.Margin = new Padding(4, 3, 4, 3);
            this.parameterUserControl.Name = "parameterUserControl";
            this.parameterUserControl.Parameter = null;
            this.parameterUserControl.Size = new Size(468, 106);
            this.parameterUserControl.TabIndex = 0;
            // 
            // primaryTerminalHighAndLowUserControl
            // 
            this.primaryTerminalHighAndLowUserControl.Location = new Point(1, 1);
            this.primaryTerminalHighAndLowUserControl.Margin = new Padding(4, 3, 4, 3);
            this.primaryTerminalHighAndLowUserControl.Name = "primaryTerminalHighAndLowUserControl";
            this.primaryTerminalHighAndLowUserControl.Size = new Size(231, 81);
            this.primaryTerminalHighAndLowUserControl.TabIndex = 1;
            this.primaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.primaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // secondaryTerminalHighAndLowUserControl
            // 
            this.secondaryTerminalHighAndLowUserControl.Location = new Point(238, 2);
            this.secondaryTerminalHighAndLowUserControl.Margin = new Padding(4, 3, 4, 3);
            this.secondaryTerminalHighAndLowUserControl.Name = "secondaryTerminalHighAndLowUserControl";
            this.secondaryTerminalHighAndLowUserControl.Size = new Size(231, 80);
            this.secondaryTerminalHighAndLowUserControl.TabIndex = 2;
            this.secondaryTerminalHighAndLowUserControl.TerminalHighAndLow = null;
            this.secondaryTerminalHighAndLowUserControl.Windings = null;
            // 
            // frmCTParamAndTerminal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(471, 251);
            this.Controls.Add(this.secondaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.primaryTerminalHighAndLowUserControl);
            this.Controls.Add(this.parameterUserControl);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            this.Name = "frmCTParamAndTerminal";
            this.Text = "frmCTParamAndTerminal";
            this.Load += new EventHandler(this.frmCTParamAndTerminal_Load);
            this.ResumeLayout(false);
        }
    }
}
