/*
 * Edits one group-3 test in a dialog. On Load, each user control is filled from the test object
 * given to the constructor. On Save, GetInitialTest copies the controls back into that same object
 * before the base form runs the three output lambdas. Because the form holds the caller's
 * instance, edits are visible to the caller once they are written.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 3 (no test yet): high and low terminals chosen from lists without integration, minimum/maximum limits.
    /// </summary>
    public partial class frmTest3 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// This field is not readonly. Load, GetInitialTest and the Save lambdas all read or write
        /// this one instance.
        /// </summary>
        private ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest3(string SelectedTab, EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // InitializeComponent must run first so the user controls exist before the Load
            // handler uses them. A null test makes that handler throw on its first member access.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest3_Load(object sender, EventArgs e)
        {
            // The test type is passed as its enum member name, so renaming an enum member changes
            // the text the controls receive.
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Copies every control's values into _test and returns true when the terminals are refused.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Parameter = parameterUserControl.GetParameter();
            // The returned terminals are discarded and only the out flag is kept, so
            // _test.Terminals keeps whatever it held when the form opened.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The lambdas capture _test, so each reads its fields when the base form invokes it,
            // not when the button is clicked.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT3(_testType, _test), () => TestTakenOutput.GT3Audit(_testType, _test),
                () => TestTakenOutput.GT3Diagnostic(_testType, _test));
        }
    }
}
