/*
 * Edits the parameter of a single test in a dialog. On load, the parameter control is filled from
 * the test object. On Save, the inherited Save routine receives three things: the tab name, a
 * delegate that copies the control's value back into that same object, and three deferred output
 * builders for this group. The tab name and test type given to the constructor stay fixed for the
 * dialog's life.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service.TestOuput;
using System;

namespace BranoRex.TestType
{
    /// <summary>
    /// The dialog of group 6 (CTY): the continuity parameter alone; the line names the windings of the schematic.
    /// </summary>
    public partial class frmTest6 : FormTest
    {
        private readonly EnumTestType _testType;
        private ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> _test;
        private readonly string _strSelectedTab;

        public frmTest6(string SelectedTab, EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();
            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;
        }

        private void frmTest6_Load(object sender, EventArgs e)
        {
            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());
        }

        /// <summary>
        /// Copies every control's values into _test.
        /// </summary>
        private bool GetInitialTest()
        {
            _test.Parameter = parameterUserControl.GetParameter();
            // Always false, so this delegate never reports a refusal to Save.
            return false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The output lambdas read the _test field when they are invoked, not when Save is
            // called, so they see whatever GetInitialTest has written by then.
            Save(_strSelectedTab, GetInitialTest, () => TestTakenOutput.GT6(_testType, _test), () => TestTakenOutput.GT6Audit(_testType, _test),
                () => TestTakenOutput.GT6Diagnostic(_testType, _test));
        }
    }
}
