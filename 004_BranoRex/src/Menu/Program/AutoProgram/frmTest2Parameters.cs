using System;
using System.Collections.Generic;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The wizard's input page for filter parts: the parameters of the leakage current test, whose
    /// terminals are the high and low terminal lists the part type check found.
    /// </summary>
    public partial class frmTest2Parameters : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;

        public frmTest2Parameters(EnumTestType testType, List<string> highTerminals, List<string> lowTerminals,
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _test.Terminals[0].Used = string.Join(";", highTerminals);
            _test.Terminals[1].Used = string.Join(";", lowTerminals);
        }

        /// <summary>
        /// Parameter slot 0 is the test voltage.
        /// </summary>
        public float Voltage { get; set; }

        private void frmTest2Parameters_Load(object sender, EventArgs e)
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            lblTerminals.Text = $"{_test.Terminals[0].Label}: {_test.Terminals[0].Used.Replace(";", ", ")}    {_test.Terminals[1].Label}: {_test.Terminals[1].Used.Replace(";", ", ")}";
        }

        /// <summary>
        /// Builds the reference test of this page in TestTakenGeneral.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            _test.Parameter = parameterUserControl.GetParameter();
            TestTakenGeneral = TestTakenOutput.GT2(_testType, _test);
            Voltage = _test.Parameter.ParametersObjects[0].ParameterValue;
        }
    }
}
