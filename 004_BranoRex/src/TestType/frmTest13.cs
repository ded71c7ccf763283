/*
 * Lets the user edit one group-13 test object and then save or measure it. The constructor stores
 * the test, its type and the chosen tab. The Load handler fills each user control from its part of
 * the test, and GetInitialTest copies the controls back into that same object. Both buttons pass
 * GetInitialTest to the inherited Save or Measure helper, together with lambdas that capture _test
 * and call the GT13 output or measurement services.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 13 (TRL, CTM): two pairs, a ratio limit and the polarity.
    /// </summary>
    public partial class frmTest13 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// This is the caller's own object, so edits made through GetInitialTest reach the caller
        /// directly. Nothing in this form replaces it after the constructor.
        /// </summary>
        private ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest13(string SelectedTab, EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest13_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitRatioUserControl.Initialize_ILimit(_test.Limit);
            // The label is only shown. GetInitialTest writes back just the option value, so the
            // label stays as the test object had it.
            polarityUserControl.Initialize_IOption(_test.Polarity.Label, _test.Polarity.PolarityOptionValue);
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Integration = integrationUserControl.GetIIntegration();
            _test.Parameter = parameterUserControl.GetParameter();
            // Only the error flag from this call is kept. The copies after it still run when the
            // flag is set, so _test is fully updated even when the method returns true.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The inherited MeasurementMode is handed to the control when the ratio limit is read
            // back.
            _test.Limit = limitRatioUserControl.GetLimitPrimarySecondaryRatioAndTurns(MeasurementMode);
            // Polarity is changed in place rather than replaced, so _test.Polarity must already be
            // non-null or this line throws.
            _test.Polarity.PolarityOptionValue = polarityUserControl.GetOption();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT13(_testType, _test), () => TestTakenOutput.GT13Audit(_testType, _test),
                () => TestTakenOutput.GT13Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The third lambda sends a measured value back to the ratio limit control, the same
            // control GetInitialTest reads _test.Limit from.
            Measure(GetInitialTest, () => MeasureService.GT13(_testType, _test), value => limitRatioUserControl.SetMeasureValues(value, _testType));
        }
    }
}
