/*
 * Edits one group 11 test in a dialog: on load each user control is filled from the matching part
 * of _test, and GetInitialTest reads the controls back into _test. Save and Measure both get
 * GetInitialTest plus lambdas, so they share one _test and one read-back step.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 11 (C2): two X lists and two Y lists of terminals, a nominal ratio limit.
    /// </summary>
    public partial class frmTest11 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Not readonly, unlike the other fields; GetInitialTest overwrites its parts with the
        /// control values.
        /// </summary>
        private ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest11(string SelectedTab, EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        /// <summary>
        /// Runs on Load, after the constructor has stored _test. The parameter control gets an
        /// empty string and the test type's name.
        /// </summary>
        private void frmTest11_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitRatioUserControl.Initialize_ILimit(_test.Limit);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // Only the out flag is kept here, and it becomes this method's return value.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The ratio limit is read using both MeasurementMode and the test type.
            _test.Limit = limitRatioUserControl.GetLimitMatchingNominalRatio(MeasurementMode, _testType);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The three lambdas build the plain, audit and diagnostic outputs. Each reads _test
            // only when invoked, so it sees what GetInitialTest last stored.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT11(_testType, _test), () => TestTakenOutput.GT11Audit(_testType, _test),
                () => TestTakenOutput.GT11Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The callback passes the measured value and the test type to the ratio limit control
            // for display.
            Measure(GetInitialTest, () => MeasureService.GT11(_testType, _test), value => limitRatioUserControl.SetMeasureValues(value, _testType));
        }
    }
}
