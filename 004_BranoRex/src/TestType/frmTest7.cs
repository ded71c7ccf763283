/*
 * Edits one two-terminal X/Y resistance test. On load, five user controls are filled from the
 * test's integration, terminals, user offset, limit and compensation, and GetInitialTest writes
 * them back in the same order. Both buttons go through inherited routines that take GetInitialTest
 * as a delegate. Save also gets three deferred output builders, while Measure gets a measurement
 * call and a callback that shows the result in the limit control. The properties are assigned on
 * the object passed to the constructor, so the caller sees the edits.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 7 (R2): X and Y pairs without parameters, X and Y resistance limits.
    /// </summary>
    public partial class frmTest7 : FormTest
    {
        private readonly EnumTestType _testType;
        private ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest7(string SelectedTab, EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest7_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            // The terminal list receives the inherited TerminalWindings alongside the test's own
            // terminals.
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
            // Only the terminal list can raise the error flag here. The other fields are still
            // written after it, so _test is updated even when true is returned.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The inherited MeasurementMode is passed so the control reads the X and Y resistance
            // limits in the form's current mode.
            _test.Limit = limitRatioUserControl.GetLimitMatchingXYResistance(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT7(_testType, _test), () => TestTakenOutput.GT7Audit(_testType, _test),
                () => TestTakenOutput.GT7Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // MeasureService.GT7 is deferred until Measure invokes it. The callback hands the
            // measured value, with the test type, to the limit control for display.
            Measure(GetInitialTest, () => MeasureService.GT7(_testType, _test), value => limitRatioUserControl.SetMeasureValues(value, _testType));
        }
    }
}
