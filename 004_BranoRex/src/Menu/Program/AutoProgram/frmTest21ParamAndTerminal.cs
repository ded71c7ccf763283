using System;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The wizard's input winding page: the parameters and the terminals of the test that energises
    /// the input winding. With enableLowTerminal false the low terminal is not offered for a change:
    /// it stays the one the test came with.
    /// </summary>
    public partial class frmTest21ParamAndTerminal : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test;
        private readonly bool _enableLowTerminal;

        public frmTest21ParamAndTerminal(EnumTestType testType,
            ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test,
            bool enableLowTerminal)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _enableLowTerminal = enableLowTerminal;
        }

        /// <summary>
        /// Parameter slot 0 is the voltage and slot 1 the frequency.
        /// </summary>
        public float Voltage { get; set; }
        public float Frequency { get; set; }
        public string HighTerminal { get; set; }
        public string LowTerminal { get; set; }

        private void frmTest21ParamAndTerminal_Load(object sender, EventArgs e)
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            foreach (var lowTerminal in terminalHighAndLowUserControl.Controls.Find("cboLow", true))
            {
                lowTerminal.Enabled = _enableLowTerminal;
            }
        }

        /// <summary>
        /// Reads the controls back into the test. TestTakenGeneral is null when the terminal control
        /// refused its input.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            TestTakenGeneral = null;
            _test.Parameter = parameterUserControl.GetParameter();
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            if (!isError)
            {
                TestTakenGeneral = TestTakenOutput.GT21(_testType, _test);
                Voltage = _test.Parameter.ParametersObjects[0].ParameterValue;
                Frequency = _test.Parameter.ParametersObjects[1].ParameterValue;
                HighTerminal = _test.Terminals.HighTerminal;
                LowTerminal = _test.Terminals.LowTerminal;
            }
        }
    }
}
