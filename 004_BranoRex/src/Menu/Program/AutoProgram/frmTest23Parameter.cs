using System;
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// The wizard's stress test page: the parameters of the hipot test (HPAC, HPDC or HPF) that the
    /// wizard then puts on the windings. With useParametersDefault the values the wizard set are
    /// shown and kept; otherwise the user edits them.
    /// </summary>
    public partial class frmTest23Parameter : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly bool _useParametersDefault;
        private readonly ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;

        public frmTest23Parameter(EnumTestType testType, bool useParametersDefault,
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _useParametersDefault = useParametersDefault;
            _test = test;
        }

        private void frmTest23Parameter_Load(object sender, EventArgs e)
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            parameterUserControl.Enabled = !_useParametersDefault;
        }

        /// <summary>
        /// Builds the reference test of this page in TestTakenGeneral.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            if (!_useParametersDefault)
            {
                _test.Parameter = parameterUserControl.GetParameter();
            }
            TestTakenGeneral = TestTakenOutput.GT23(_testType, _test);
        }
    }
}
