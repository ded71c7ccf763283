/*
 * Edits one test of group 25 in a dialog, with six user controls bound to the injected _test. Load
 * copies _test into the controls; Save and Measure pass GetInitialTest to the FormTest helpers,
 * and it writes every control back into the same _test. Because _test is an interface reference
 * held by the caller too, changes made here are visible to the caller without any return value.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 25 (WATT): a pair, minimum/maximum limits.
    /// </summary>
    public partial class frmTest25 : FormTest
    {
        private readonly EnumTestType _testType;
        private ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        /// <summary>
        /// Selected tab name, forwarded to Save as it stands.
        /// </summary>
        private readonly string _strSelectedTab;

        public frmTest25(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Builds and wires the controls that Load and GetInitialTest use, so it comes before
            // anything else in the constructor.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest25_Load(object sender, EventArgs e)
        {
            // Load only reads _test; nothing is written back until Save or Measure runs
            // GetInitialTest.
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // The out flag from the terminal control is the only error this method reports to its
            // caller.
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Output, audit and diagnostic lambdas are deferred and read _test at call time.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT25(_testType, _test), () => TestTakenOutput.GT25Audit(_testType, _test),
                () => TestTakenOutput.GT25Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Measured values are pushed into the limit control, which also receives the test
            // type.
            Measure(GetInitialTest, () => MeasureService.GT25(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
