/*
 * Edits a group-4 test made of integration, one high/low terminal pair, an offset, min/max limits
 * and compensation. Load fills the five controls from the caller's test object. Save and Measure
 * both hand GetInitialTest to the base form, which writes the controls back into that object. They
 * also hand over lambdas that build the outputs or run the measurement on it. The measurement
 * callback passes its value to the limit control.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 4 (R, VS): a high/low pair without parameters, minimum/maximum limits.
    /// </summary>
    public partial class frmTest4 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// This field is the caller's instance, shared by Load, GetInitialTest and the Save and
        /// Measure lambdas.
        /// </summary>
        private ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest4(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The controls must exist before the Load handler fills them. A null test makes that
            // handler throw.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest4_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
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
            // Every section is overwritten before the flag is returned, so a refused terminal pair
            // still leaves the new integration, offset, limit and compensation in _test.
            _test.Integration = integrationUserControl.GetIIntegration();
            // The pair is stored even when this call sets the error flag.
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The stored limits depend on MeasurementMode as well as on the control's entries.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT4(_testType, _test), () => TestTakenOutput.GT4Audit(_testType, _test),
                () => TestTakenOutput.GT4Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The first lambda runs MeasureService on _test. The second receives its value and
            // sends it, with the test type, to the limit control.
            Measure(GetInitialTest, () => MeasureService.GT4(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
