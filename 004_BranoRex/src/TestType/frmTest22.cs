/*
 * Edits one group-22 test object in place. The constructor stores the test, its type and the
 * selected tab, and the Load handler pushes the test's parameter, terminal, user offset, limit and
 * compensation parts into five user controls. GetInitialTest later copies the edited values back
 * onto that same object. Save hands the inherited Save method GetInitialTest and three output
 * builders, and each builder reads the shared _test.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 22 (STRW, STRX, STRP): parameters and a pair without integration, limits of any kind.
    /// </summary>
    public partial class frmTest22 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Holds the caller's test object, so the properties GetInitialTest assigns are set on the
        /// object the caller passed in.
        /// </summary>
        private ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest22(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest22_Load(object sender, EventArgs e)
        {
            // The controls get their starting values here; Load fires after the constructor has
            // set _test and _testType.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitAnyUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Parameter = parameterUserControl.GetParameter();
            // isError comes only from the terminal control, so a refused terminal pair is the only
            // thing that makes GetInitialTest return true.
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // MeasurementMode here and TerminalWindings in Load are inherited members passed
            // through unchanged.
            _test.Limit = limitAnyUserControl.GetLimitAny(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The lambdas defer the output calls, so each reads _test as it stands when it runs,
            // not when the button was clicked.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT22(_testType, _test), () => TestTakenOutput.GT22Audit(_testType, _test),
                () => TestTakenOutput.GT22Diagnostic(_testType, _test));
        }
    }
}
