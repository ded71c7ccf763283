/*
 * Edits a wait test. The wait control is filled from the test on load, and Save copies it back
 * through GetInitialTest before handing FormTest.Save the group 28 builders for the general, audit
 * and diagnostic outputs.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 28 (WAIT): the wait duration, or waiting for the user.
    /// </summary>
    public partial class frmWait : FormTest
    {
        private readonly EnumTestType _testType;
        private ITestWait<IWait> _test;
        private readonly string _strSelectedTab;

        public frmWait(string SelectedTab, EnumTestType testType, ITestWait<IWait> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmWait_Load(object sender, EventArgs e)
        {
            waitUserControl.Initialize_IWait(_test.Wait);
        }

        /// <summary>
        /// Copies every control's values into _test.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Wait = waitUserControl.GetWait();
            // This form has no error condition of its own, so the result is always false.
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT28(_testType, _test), () => TestTakenOutput.GT28Audit(_testType, _test),
                () => TestTakenOutput.GT28Diagnostic(_testType, _test));
        }
    }
}
