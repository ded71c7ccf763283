/*
 * Lets the user edit one group-14 test object and then save or measure it. Besides the parts
 * shared with group 13, it adds a measurement option and uses minimum/maximum limits. The Load
 * handler fills each user control from the test, and GetInitialTest copies them back into the same
 * object. The Save and Measure buttons hand GetInitialTest to the inherited helpers, together with
 * lambdas that capture _test and call the GT14 services.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.Tester;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 14 (LVOC, VOC, VOCX, VOCP): the measurement, two pairs, minimum/maximum limits and the polarity.
    /// </summary>
    public partial class frmTest14 : FormTest
    {
        private readonly EnumTestType _testType;
        /// <summary>
        /// This is the caller's own object, changed in place by GetInitialTest, so the caller sees
        /// every edit. Measurement and Polarity are edited through their existing instances, so
        /// both must be non-null.
        /// </summary>
        private ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest14(string SelectedTab, EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest14_Load(object sender, EventArgs e)
        {
            integrationUserControl.Initialize_IIntegration(_test.Integration);
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
            // Only MeasurementOptionValue is copied back later. The label shown here stays as the
            // test object had it.
            measurementUserControl.Initialize_IOption(_test.Measurement.Label, _test.Measurement.MeasurementOptionValue);
            terminalListUserControl.Initialize_ITerminals(_test.Terminals, TerminalWindings);
            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);
            // Unlike the ratio limit control in group 13, the min/max control also receives the
            // test type's enum name when it is initialised.
            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());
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
            _test.Measurement.MeasurementOptionValue = measurementUserControl.GetOption();
            // The error flag is the only result kept from this call, and it is returned last. All
            // the other fields are still copied when the terminals are refused.
            terminalListUserControl.GetTerminals(out bool isError, _testType);
            _test.UserOffset = userOffsetUserControl.GetUserOffset();
            // The inherited MeasurementMode is passed when the min/max limits are read back from
            // the control.
            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(MeasurementMode);
            _test.Polarity.PolarityOptionValue = polarityUserControl.GetOption();
            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);
            return isError;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT14(_testType, _test), () => TestTakenOutput.GT14Audit(_testType, _test),
                () => TestTakenOutput.GT14Diagnostic(_testType, _test));
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // The measured value is routed back to the min/max limit control along with the test
            // type, the same control GetInitialTest reads _test.Limit from.
            Measure(GetInitialTest, () => MeasureService.GT14(_testType, _test), value => limitMinMaxUserControl.SetMeasureValues(value, _testType));
        }
    }
}
