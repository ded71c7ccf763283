/*
 * Edits one group 18 test in a dialog. On load, each part of the _test object is pushed into its
 * user control, and GetInitialTest copies the controls back into _test. Save and Measure both
 * receive GetInitialTest together with lambdas that read the _test field when they are invoked, so
 * those lambdas see whatever GetInitialTest last copied in.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 18 (LBAL): an input pair with its common and an output pair, minimum/maximum limits.
    /// </summary>
    public partial class frmTest18 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Not readonly. The dialog writes its edits into the object passed to the constructor,
        /// through its properties.
        /// </summary>
        private ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest18(string SelectedTab, EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        /// <summary>
        /// Fills each control from _test. The parameter and limit controls get the test type's name
        /// as a string, while the compensation control gets the enum value itself.
        /// </summary>
        private void frmTest18_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            inputTerminalUserControl.Initialize_ITerminal(_test.InputTerminalWithCommon, TerminalWindings);
            outputTerminalUserControl.Initialize_ITerminal(_test.OutputTerminal, TerminalWindings);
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
            // The cast requires the input control's result to implement
            // ITerminalHighAndLowWithCommon; otherwise the cast throws InvalidCastException.
            _test.InputTerminalWithCommon = (ITerminalHighAndLowWithCommon)inputTerminalUserControl.GetTerminalHighAndLow(out bool isError, _testType);
            // The output terminal is read only when the input terminal passed. After an input
            // error, OutputTerminal keeps its previous value and the returned flag is the input's.
            if (!isError)
            {
                _test.OutputTerminal = outputTerminalUserControl.GetTerminalHighAndLow(out isError, _testType);
            }
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The limits are read according to the form's MeasurementMode.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            // True means the input terminal was refused, or, when the input passed, the output
            // terminal was refused.
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The three lambdas build the normal, audit and diagnostic group 18 output from _test.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT18(_testType, _test), () => TestTakenOutput.GT18Audit(_testType, _test),
                () => TestTakenOutput.GT18Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The value returned by MeasureService.GT18 is passed to the limit control's
            // SetMeasureValues along with the test type.
            Measure(GetInitialTest, () => MeasureService.GT18(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
