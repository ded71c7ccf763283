/*
 * Edits one test made of integration, parameter, terminal, limit, user offset and compensation
 * parts, with one user control per part. The constructor stores the test, its type and the tab
 * name, and Load fills each control from the test. Save and Measure both start with
 * GetInitialTest, which writes every control's value back into the shared _test and returns the
 * error flag from the terminal control. Only when that flag is false does Save build output for
 * the tab, or Measure build a command and open the measurement dialog.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using Service.TestOuput;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.UserControl;
using ParameterUserControl = BranoRex.UserControl.ParameterUserControl;

namespace BranoRex.TestType
{
    public partial class frmTest1 : FormTest
    {
        /// <summary>
        /// Decides whether the CT label is shown and selects the output and measure branches; it is
        /// also passed to the controls, as text or as the enum.
        /// </summary>
        private readonly EnumTestType _testType;
        private ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            _test;

        /// <summary>
        /// Save compares this with "GeneralTests" and "AuditTests"; any other value, including
        /// empty, produces diagnostic output.
        /// </summary>
        private string _strSelectedTab = string.Empty;
        /// <summary>
        /// Set to true only while btnMeasure_Click runs, and passed to GetLimitMinMax when the
        /// limits are read back.
        /// </summary>
        private bool _bMeasurementMode = false;

        public frmTest1(string SelectedTab, EnumTestType testType,
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            InitializeComponent();

            _testType = testType;
            _test = test;
            _strSelectedTab = SelectedTab;

            // The label lists current ranges for CT ratios and is shown only for MAGX.
            if(_testType == EnumTestType.MAGX) //50 mA - 10 A with CT 10-20
            {
                lblCTLabel.Visible = true;
            }
            else
            {
                lblCTLabel.Visible = false;
            }


        }
        #region Events....
        private void frmTest1_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Initialize Data
        /// </summary>
        private void Init()
        {
            // Read once from the FormTest base and handed to the terminal control, together with
            // the test's terminals.
            var terminalWindings = TerminalWindings;

            integrationUserControl.Initialize_IIntegration(_test.Integration);

            parameterUserControl.Initialize_Parameters(_test.Parameter, "", _testType.ToString());

            terminalHighAndLowUserControl.Initialize_ITerminal(_test.Terminals, terminalWindings);

            limitMinMaxUserControl.Initialize_ILimit(_test.Limit, _testType.ToString());

            userOffsetUserControl.Initialize_UserOffset(_test.UserOffset);

            compensationAnyUserControl.Initialize_ICompensation(_test.Compensation, _testType);
        }

        /// <summary>
        /// Save Button Click
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Even when this returns true, the control values have already been written into
                // _test, so a blocked save still changes the test object.
                bool isinitial = GetInitialTest();
               
                if (!isinitial)
                {
                    // Each successful save sets exactly one of the three TestTaken properties,
                    // chosen by the tab name.
                    if (_strSelectedTab == "GeneralTests")
                    {
                        TestTakenGeneral = TestTakenOutput.GT1(_testType, _test);
                    }
                    else if (_strSelectedTab == "AuditTests")
                    {
                        TestTakenAudit = TestTakenOutput.GT1Audit(_testType, _test);
                    }
                    else
                    {
                        TestTakenDiagnostic = TestTakenOutput.GT1Diagnostic(_testType, _test);
                    }

                    string[] strArryFile = GlobalVariableService.FileOutput.Split(new[] { System.Environment.NewLine }, StringSplitOptions.None);
                    strArryFile = strArryFile.ToArray();
                    // An OK result tells the caller that one of the TestTaken properties now holds
                    // fresh output.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception exception)
            {
                // Any exception from reading the controls or building output is shown, and the
                // form stays open.
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Copies each control's value into _test in a fixed order and returns the flag from the
        /// terminal control; true stops both Save and Measure.
        /// </summary>
        private bool GetInitialTest()
        {
            var bIsErrorCheckDuplicatedCurrentterminls = false;

            _test.Integration = integrationUserControl.GetIIntegration();

            _test.Parameter = parameterUserControl.GetParameter();

            _test.Terminals = terminalHighAndLowUserControl.GetTerminalHighAndLow(out bIsErrorCheckDuplicatedCurrentterminls, _testType);

            _test.Limit = limitMinMaxUserControl.GetLimitMinMax(_bMeasurementMode);

            _test.UserOffset = userOffsetUserControl.GetUserOffset();

            _test.Compensation = compensationAnyUserControl.GetCompensation(_testType);

            return bIsErrorCheckDuplicatedCurrentterminls;
        }

        /// <summary>
        /// Cancel Button Click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Measure Button Click
        /// </summary>
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Set before GetInitialTest runs, so the limit control reads its values in measurement
            // mode.
            _bMeasurementMode = true;

            try
            {
                var frmMeasurementMeasurementDialogue = new frmMeasurementDialogue();

                bool isinitial = GetInitialTest();

                if (!isinitial)
                {
                    var strMeasure = global::Service.Tester.MeasureService.GT1(_testType, _test);

                    // For MAGX, MAGP and WATX, the dialog keeps its own compensation list; other
                    // types are limited to None and Exponent.
                    if (_testType == EnumTestType.MAGX
                        || _testType == EnumTestType.MAGP
                        || _testType == EnumTestType.WATX)
                    {
                    }
                    else
                    {
                        frmMeasurementMeasurementDialogue.EnmCompensationType =
                            new List<EnumCompensationType> {EnumCompensationType.None, EnumCompensationType.Exponent};
                    }

                    frmMeasurementMeasurementDialogue.MeasureCommand = strMeasure;

                    var result = frmMeasurementMeasurementDialogue.ShowDialog();
                    // The value is read whatever the result is, but it is only copied into the
                    // limits when the dialog returns OK.
                    var freadingvalue = frmMeasurementMeasurementDialogue.MeasureValue;
                    if (result == DialogResult.OK)
                    {
                        limitMinMaxUserControl.SetMeasureValues(freadingvalue.ToString(), _testType);
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reset after the try block, so it also runs after a caught exception and later saves
            // read limits in normal mode.
            _bMeasurementMode = false;
        }
        #endregion
    }
}
