/*
 * Edits one group 17 test made of a single high/low terminal pair plus a reference impedance. On
 * load, each part of _test, including ReferenceImpedance, is shown in its own user control.
 * GetInitialTest writes every control back into _test, and it is the step handed to the base
 * form's Save and Measure helpers. Unlike the list-based dialogs, the terminal pair read from its
 * control is stored in _test.Terminals. Measurements come from MeasureService.GT17 and are shown
 * in the limit control.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 17 (RLOS): a pair and the reference impedance, minimum/maximum limits.
    /// </summary>
    public partial class frmTest17 : FormTest
    {
        /// <summary>
        /// Used as the enum by compensation and both services, and as ToString text by the
        /// parameter and limit controls.
        /// </summary>
        private readonly EnumTestType _testType;
        /// <summary>
        /// Adds IReferenceImpedance to the usual six parts, so this dialog has one more control to
        /// fill and read than groups 15 and 16.
        /// </summary>
        private ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> _test;
        /// <summary>
        /// Tab name kept only for the base Save helper.
        /// </summary>
        private readonly string _strSelectedTab;

        public frmTest17(string SelectedTab, EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
        {
            // Creates the child controls that Load fills; the remaining assignments only store
            // arguments for later use.
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest17_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // A single pair control, Initialize_ITerminal, is used instead of a terminal list;
            // TerminalWindings comes from the base form.
            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, TerminalWindings);
            // The reference impedance is shown separately from the terminals and read back
            // separately in GetInitialTest.
            referenceImpedanceUserControl.Initialize_IReferenceImpedance(_test.ReferenceImpedance);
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
            // Stores the pair in _test and takes the refusal flag from the same call; the
            // remaining parts are still read when the flag is true.
            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            // Read from its own control and stored on _test like the other parts.
            _test.ReferenceImpedance = referenceImpedanceUserControl.GetReferenceImpedance();
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // Uses the base form's MeasurementMode as it is at the click.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The builders are lambdas, so they read _test only when the Save helper runs them,
            // which can be after GetInitialTest has refreshed it.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT17(_testType, _test), () => TestTakenOutput.GT17Audit(_testType, _test),
                () => TestTakenOutput.GT17Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The measured value from the group 17 service is handed to the limit control for
            // display.
            Measure(GetInitialTest, () => MeasureService.GT17(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
