/*
 * Edits the relay states of an OUT test. On load the relay control is filled from the test it was
 * given. Save reads the control back into that same test and passes it to the TestTakenOutput
 * builder for the tab the dialog was opened from.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 27 (OUT): the states of the user port relays.
    /// </summary>
    public partial class frmOut : FormTest
    {
        private readonly EnumTestType _testType;
        private ITestRelay<IRelay> _test;
        private readonly string _strSelectedTab;

        public frmOut(string SelectedTab, EnumTestType testType, ITestRelay<IRelay> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmOut_Load(object sender, EventArgs e)
        {
            // This runs at Load, after InitializeComponent has created the control, so the relays
            // shown are the test's state when the dialog opens.
            relayUserControl.Initialize_IRelay(_test.Relay);
        }

        /// <summary>
        /// Copies every control's values into _test.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Relay = relayUserControl.GetRelay();
            // This always returns false, so Save always stores the test.
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the builder for the selected tab runs, and it gets _test after GetInitialTest
            // has updated it.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT27(_testType, _test), () => TestTakenOutput.GT27Audit(_testType, _test),
                () => TestTakenOutput.GT27Diagnostic(_testType, _test));
        }
    }
}
