using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex
{
    /// <summary>
    /// The base of the test dialogs. A dialog saved with OK holds the test in the entry of the
    /// list of the tab it was opened from (TestTakenGeneral, TestTakenAudit or
    /// TestTakenDiagnostic); TerminalWindings are the schematic's terminals its terminal
    /// controls offer.
    /// </summary>
    public class FormTest : Form
    {
        public FormTest()
        {
        }

        /// <summary>
        /// The dialog of the catalogue row testTypeIndex, titled with its test code until the
        /// caller gives it the row's name.
        /// </summary>
        public FormTest(int testTypeIndex)
        {
            Text = ((EnumTestType)testTypeIndex).ToString();
        }

        public TestTakenGeneral TestTakenGeneral { get; set; }
        public TestTakenAudit TestTakenAudit { get; set; }
        public TestTakenDiagnostic TestTakenDiagnostic { get; set; }

        /// <summary>
        /// One winding per node of every part of the schematic: Id is the part number, Value the
        /// node name.
        /// </summary>
        public List<Winding> TerminalWindings => GlobalVariableService.Schematic.Parts.SelectMany(part => part.Nodes)
            .Select(node => new Winding { Id = node.PartNumber.ToString(), Value = node.Name }).ToList();

        /// <summary>
        /// True while Measure reads the controls, so that limits still to be measured are not
        /// checked.
        /// </summary>
        protected bool MeasurementMode { get; private set; }

        /// <summary>
        /// Reads the controls into the test (getInitialTest, true when the terminals are
        /// refused), then stores the test for the selected tab: "GeneralTests", "AuditTests", any
        /// other the diagnostic list. OK is set only once the test is stored.
        /// </summary>
        protected void Save(string selectedTab, Func<bool> getInitialTest, Func<TestTakenGeneral> general, Func<TestTakenAudit> audit, Func<TestTakenDiagnostic> diagnostic)
        {
            try
            {
                if (!getInitialTest())
                {
                    if (selectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = general();
                    }
                    else if (selectedTab == "AuditTests")
                    {
                        TestTakenAudit = audit();
                    }
                    else
                    {
                        TestTakenDiagnostic = diagnostic();
                    }

                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A trial measurement on the tester, as frmTest1 makes it: the controls are read in
        /// measurement mode, the test's measure command is run by frmMeasurementDialogue (with no
        /// compensation but None and Exponent), and a reading confirmed with OK fills the limits.
        /// </summary>
        protected void Measure(Func<bool> getInitialTest, Func<string> measureCommand, Action<string> setMeasureValues)
        {
            MeasurementMode = true;
            try
            {
                var frmMeasurementMeasurementDialogue = new frmMeasurementDialogue();
                if (!getInitialTest())
                {
                    frmMeasurementMeasurementDialogue.EnmCompensationType = new List<EnumCompensationType> { EnumCompensationType.None, EnumCompensationType.Exponent };
                    frmMeasurementMeasurementDialogue.MeasureCommand = measureCommand();
                    if (frmMeasurementMeasurementDialogue.ShowDialog() == DialogResult.OK)
                    {
                        setMeasureValues(frmMeasurementMeasurementDialogue.MeasureValue.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            MeasurementMode = false;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
