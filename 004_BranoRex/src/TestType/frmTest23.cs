/*
 * Edits one group-23 test object, whose terminals come from available and used lists, and can also
 * run a measurement. Load fills five user controls from the test's parts, and GetInitialTest
 * writes the parameter, offset, limit and compensation back onto the same object and returns the
 * terminal control's error flag. Save and Measure both receive GetInitialTest as a delegate,
 * together with lambdas that read the shared _test. Measure also gets a callback that hands the
 * measured value back to the limit control.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 23 (HPDC, HPAC, HPF): high and low terminals chosen from lists without integration, limits of any kind.
    /// </summary>
    public partial class frmTest23 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// Holds the caller's test object, so the values written in GetInitialTest land on the
        /// object the caller passed in.
        /// </summary>
        private ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest23(string SelectedTab, EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest23_Load(object sender, EventArgs e)
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // The terminal control gets its starting values here; Load fires after the constructor
            // has stored _test and _testType.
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
            _test.Parameter = parameterUserControl.GetParameter();
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            _test.Limit = limitAnyUserControl.GetLimitAny(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            // Only the terminal control can signal an error; none of the other four reads affect
            // the returned flag.
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The lambdas defer the output calls, so each reads _test as it stands when it runs.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT23(_testType, _test), () => TestTakenOutput.GT23Audit(_testType, _test),
                () => TestTakenOutput.GT23Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Measure gets the same GetInitialTest as Save, and its callback passes the measured
            // value, together with the test type, to the limit control.
            Measure(GetInitialTest, () => MeasureService.GT23(_testType, _test), value => limitAnyUserControl.SetMeasureValues(value, _testType));
        }
    }
}
