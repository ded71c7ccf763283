/*
 * Edits one group 19 test in a dialog. On load, the integration, parameter, terminal list, limit
 * and compensation parts of _test are pushed into their controls. GetInitialTest, which is handed
 * to both Save and Measure, reads those controls back. The group 19 output and measurement lambdas
 * read _test when invoked. The form has no user offset control, so _test.UserOffset is neither
 * shown nor written here.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 19 (GBAL): X and Y groups of an energised and a measured pair with an optional 2nd energised high, minimum/maximum limits, no user offset.
    /// </summary>
    public partial class frmTest19 : FormTest
    {
        private readonly EnumTestType _testType;
        private ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest19(string SelectedTab, EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest19_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // The terminal list control receives the whole Terminals group together with
            // TerminalWindings.
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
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
            // Only the isError out value of this call is used; nothing is assigned to
            // _test.Terminals here.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            // The limits depend on the form's MeasurementMode.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            // True when the terminal list control refused its entries.
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The three lambdas build the normal, audit and diagnostic group 19 output, each from
            // _test.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT19(_testType, _test), () => TestTakenOutput.GT19Audit(_testType, _test),
                () => TestTakenOutput.GT19Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The value returned by MeasureService.GT19 goes to the limit control's
            // SetMeasureValues.
            Measure(GetInitialTest, () => MeasureService.GT19(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
