/*
 * Edits one group-20 test, which adds a frequency section to the usual controls. On load each
 * control is filled from the test object passed in. GetInitialTest then writes the controls back
 * into that object and reports whether the terminal list refused its input. Save hands that method
 * and three output lambdas to the base class. This form wires no measure path, so Save is the only
 * caller of GetInitialTest here.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 20 (RESP): the test frequencies, two pairs, lower and upper limits.
    /// </summary>
    public partial class frmTest20 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// The caller's object, typed with a frequency slot. GetInitialTest replaces its properties
        /// in place rather than building a new test.
        /// </summary>
        private ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest20(string SelectedTab, EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest20_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // The frequency control is filled after the parameters and before the terminals,
            // matching its place in the flow panel.
            frequencyUserControl.Initialize_IFrequency(_test.Frequency);
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // The frequency is read back in the same order it was loaded. A new frequency section
            // on _test must be added both here and in the load handler, or it will not round-trip.
            _test.Frequency = frequencyUserControl.GetFrequency();
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Limit = limitAnyUserControl.GetLimitAny(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The GT20 output lambdas capture the form and read _test only when Save calls them.
            // As a result, they see whatever GetInitialTest last stored.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT20(_testType, _test), () => TestTakenOutput.GT20Audit(_testType, _test),
                () => TestTakenOutput.GT20Diagnostic(_testType, _test));
        }
    }
}
