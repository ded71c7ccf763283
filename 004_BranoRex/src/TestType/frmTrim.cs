using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 26 (TRIM): the trimming adjustment of the test before it, which has
    /// nothing to set; the dialog shows what it does.
    /// </summary>
    public partial class frmTrim : FormTest
    {
        private readonly EnumTestType _testType;
        private readonly ITestTrim _test;

        public frmTrim(EnumTestType testType, ITestTrim test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            lblNote.Text = test.Note;
        }

        /// <summary>
        /// The dialog is not told the tab it was opened from, so the step is made for each list;
        /// the caller keeps the one of its tab.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            TestTakenGeneral = TestTakenOutput.GT26(_testType, _test);
            TestTakenAudit = TestTakenOutput.GT26Audit(_testType, _test);
            TestTakenDiagnostic = TestTakenOutput.GT26Diagnostic(_testType, _test);
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
