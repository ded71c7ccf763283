/*
 * Opens the add or edit dialog for one audit test and stores the result in the form's audit test
 * list. The code first gets a test object: the existing one from the audit entry when editing, or
 * a new one made by reflection when adding. It then finds the group that holds the test type index
 * in the shared grouping list, converts the object through dynamic to that group's test interface,
 * and builds the matching dialog. When the user confirms, the dialog's TestTakenAudit is written
 * into both GlobalVariableService.TestTakenListAudit and the lbxTestsTakenAudit list box at the
 * same position. These two lists must always stay index-aligned, because indexes from one are used
 * on the other.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;

using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using BranoRex.TestType;
using BranoRex.Properties;
using Service;

using BranoRex;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// open the dialog of the selected test type to add or edit an audit test
        /// </summary>
        public void AddOrEditTestAudit(EnumTestAction action, int testTypeIndex, TestTakenAudit testTakenAudit, int testTakenIndex = -1)
        {
            List<Service.TestType.TestTypesGrouping> testTypes = new();
            // Each grouping entry links a test type index to a group type. The else-if chain below
            // tests the groups in a fixed order, so if a type index were listed under two groups,
            // the earlier branch would win.
            testTypes = Service.TestType.TestTypesGrouping.TestTypesGroupings;

            FormTest form = new frmTest(testTypeIndex);
            EnumTestType testType = (EnumTestType)testTypeIndex;
            // Its public methods are looked up by name in the add path below, so a method must
            // exist for each test type that can be added.
            Service.TestType.TestInstance testTypeInstances = new();

            // Typed as object so both paths can fill it; the group branches below convert it to
            // the concrete test interface at runtime through dynamic.
            object obj;
            if (action == EnumTestAction.Edit)
            {
                // For an edit, the dialog gets the test object already held by the audit entry,
                // not a fresh one. The limit ranges set below are written through this object
                // before the dialog opens.
                obj = testTakenAudit.Test;

                // STRX_WATX
                if (GlobalVariableService.ChangeLimitSTRX_WATX == true)
                {
                    // When ChangeLimitSTRX_WATX is true, STRX and WATX get an upper limit of 40
                    // with the text "100mW to 40W". Otherwise they get 6000 with "100mW to 6kW".
                    // Other test types are left as stored. The members are reached through
                    // dynamic, so a name that does not exist on the runtime object throws
                    // RuntimeBinderException, and nothing here catches it.
                    if (testType == EnumTestType.STRX)
                    {
                        // Max : 40 Watt
                        // Range : 100 mW ~ 40 Watt
                        (obj as dynamic).Limit.LimitsObjects[0].Option.Range1.Max = 40f;
                        (obj as dynamic).Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                        // STRX keeps one limit range, at LimitsObjects[0].Option.Range1, and only
                        // that range is changed.
                        obj = testTakenAudit.Test;
                    }
                    else if (testType == EnumTestType.WATX)
                    {
                        // Max : 40 Watt
                        // Range : 100 mW ~ 40 Watt
                        (obj as dynamic).Limit.MaximumUnit.Range1.Max = 40f;
                        (obj as dynamic).Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        (obj as dynamic).Limit.MinimumUnit.Range1.Max = 40f;
                        (obj as dynamic).Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        (obj as dynamic).Limit.NominalUnit.Range1.Max = 40f;
                        (obj as dynamic).Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        // WATX keeps three separate ranges, for Maximum, Minimum and Nominal. All
                        // three get the same cap so they stay consistent with each other.
                        obj = testTakenAudit.Test;
                    }
                }
                else
                {
                    // Same member paths as the 40 W branch, but with the 6000 cap. Any change to
                    // the member paths must be made in both branches.
                    if (testType == EnumTestType.STRX)
                    {
                        // Max : 6 KWatt
                        // Range : 100 mW ~ 6 KWatt
                        (obj as dynamic).Limit.LimitsObjects[0].Option.Range1.Max = 6000f;
                        (obj as dynamic).Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                        obj = testTakenAudit.Test;
                    }
                    else if (testType == EnumTestType.WATX)
                    {
                        // Max : 6 KWatt
                        // Range : 100 mW ~ 6 KWatt
                        (obj as dynamic).Limit.MaximumUnit.Range1.Max = 6000f;
                        (obj as dynamic).Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        (obj as dynamic).Limit.MinimumUnit.Range1.Max = 6000f;
                        (obj as dynamic).Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        (obj as dynamic).Limit.NominalUnit.Range1.Max = 6000f;
                        (obj as dynamic).Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        obj = testTakenAudit.Test;
                    }
                }
            }
            else
            {
                try
                {
                    // Calls the method whose name matches the enum member's name, with no
                    // arguments. For example, EnumTestType.STRX calls a method named "STRX" on
                    // TestInstance. If no such method exists, GetMethod returns null and calling
                    // Invoke throws. An exception thrown inside the method also lands in the
                    // catch.
                    obj = testTypeInstances.GetType().GetMethod(testType.ToString()).Invoke(testTypeInstances, null);
                }
                catch
                {
                    // On any failure the method returns quietly: no dialog, no message, and the
                    // lists are unchanged.
                    return;
                }
            }

            // create an instance of the test selected dialog pop-up box
            FormTest dlg;

            // Each test selects the entries of one group type and checks whether any of them has
            // this test type index. The first group that matches decides both the interface and
            // the dialog class.
            if (testTypes.Where(x => x.GroupType == EnumGroupType.Integration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The conversion from dynamic is checked only at runtime. If the object does not
                // implement this exact generic interface, an exception is thrown before the dialog
                // is built.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest1(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardInShortAvailAndUsed).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Same interface shape as the Integration group, but with available-and-used
                // terminals and ILimitAny instead of high/low terminals and ILimitMinMax.
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest2(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardNoIntegrationInShortAvailAndUsed).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest3(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.DCICL_NoCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Uses the same interface as the Integration branch. Only the dialog class
                // differs, so the two groups differ in presentation, not in the object's shape.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest4(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.DCICL_HasOffsetAndNoCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This interface has no IIntegration type parameter, unlike most branches.
                ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest5(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Standard).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The plain ITerminal and ILimit type parameters make this the most general ITest
                // shape in the chain.
                ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest6(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.MatchingInHiLoaddedWithCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest7(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.MatchingInHiLoWithIntegration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Shares ITestWith2TerminalsXY with the previous branch. The limit type switches
                // from resistance matching to nominal ratio.
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest8(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Standard_HiLoWithCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest9(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardInShortAvailAndUsedWithIntegregal).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Same interface as the StandardInShortAvailAndUsed branch except for ILimitMinMax
                // in place of ILimitAny.
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest10(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithMatchingRatioInHiLoAvailableAndUsedWithIntegregal).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest11(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithPolarityLimitsRatioWithIntegregal).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest12(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithPolarityLimitsRatioBetweenInAndOutWithIntegregal).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Identical interface to the branch above. The groups only choose between
                // frmTest12 and frmTest13.
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest13(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithMeasurementLimitsMinMaxStandard).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest14(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithManyTerminals).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // ITestWithManyTerminals is used here and again in the DigitalToAnalog branch,
                // each with its own dialog.
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest15(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithManyTerminalsInputAndOutput).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest16(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithReferenceImpedance).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest17(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithReferenceTerminals).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Two terminal type parameters: one high/low pair with a common terminal, and one
                // plain high/low pair.
                ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest18(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithReferenceTerminalsHiLoOptionalAndCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest19(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithFrequency).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest20(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardWithFrequencyAndMeasurement).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest21(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardNoTerminals).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The no-terminals groups still declare ITerminalHighAndLow. This one uses
                // ILimitAny, while the two that follow use ILimitMinMax.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest22(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardNoTerminalsHiLoAvailAndUsed).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest23(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardNoTerminalsNoIntegration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest24(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.StandardNoIntegration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (dynamic)obj;
                dlg = new frmTest25(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Trim).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The trim dialog is the only one built without SelectedTab. It takes just the
                // test type and the trim test.
                ITestTrim formItest = (dynamic)obj;
                dlg = new frmTrim(testType, formItest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Out).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Out and Wait tests use single-parameter interfaces, for a relay and a wait,
                // rather than the measurement-style generic ones.
                ITestRelay<IRelay> formTest = (obj as dynamic);
                dlg = new frmOut(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Wait).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWait<IWait> formTest = (obj as dynamic);
                dlg = new frmWait(SelectedTab, testType, formTest);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.DigitalToAnalog).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Same interface as the StandardWithManyTerminals branch, but it opens frmTest29.
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> formTest = (obj as dynamic);
                dlg = new frmTest29(SelectedTab, testType, formTest);
            }
            else
            {
                // A type index found in no group gets a not-supported message. Nothing is added or
                // changed.
                MessageBox.Show(Resources.TestNotSupported, Resources.CaptionNotSupported, MessageBoxButtons.OK);
                return;
            }

            // change font, used in sub-dialog                                                
            dlg.Text = lbxTestList.Items[testTypeIndex].ToString();
            // Set after the dialog is constructed, so this font replaces whatever font the dialog
            // class set itself.
            dlg.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);

            // Modal: execution waits here until the dialog closes.
            DialogResult result = dlg.ShowDialog();
            // Only OK applies the result. Any other result leaves both lists and the
            // unsaved-changes state as they were.
            if (result == DialogResult.OK)
            {
                // Added for safty and to avoid del/delc command from being send without selecting a test for edit
                if (dlg.TestTakenAudit != null)
                {
                    // An edit replaces the entry in place, so the caller must pass the row's real
                    // position in testTakenIndex. The default of -1 is not a valid position.
                    if (action == EnumTestAction.Edit)
                    {
                        // The stored entry becomes the dialog's new TestTakenAudit object, not the
                        // object that was passed in.
                        GlobalVariableService.TestTakenListAudit[testTakenIndex] = dlg.TestTakenAudit;

                        // The row text is the dialog's UIOutput with the value from
                        // RefreshEditAudTestNumber for this row appended.
                        lbxTestsTakenAudit.Items[testTakenIndex] = dlg.TestTakenAudit.UIOutput + RefreshEditAudTestNumber(testTakenIndex);

                        // The edit path marks the program as changed but does not call
                        // RefreshDiagnosticTestNumber, unlike the add path.
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                    else
                    {
                        // For an add with a selected row, the new test goes directly after that
                        // row. With no selection (-1), it is appended at the end.
                        int AtestIndex = lbxTestsTakenAudit.SelectedIndex;
                        if (AtestIndex >= 0)
                        {
                            // The test is appended to both lists first and then moved. This keeps
                            // both lists the same length at every step.
                            lbxTestsTakenAudit.Items.Add(dlg.TestTakenAudit.UIOutput);
                            GlobalVariableService.TestTakenListAudit.Add(dlg.TestTakenAudit);

                            // The position is taken from the list box count. It equals the index
                            // of the new audit entry only while both lists have the same length.
                            int AaddedTestIndex = lbxTestsTakenAudit.Items.Count - 1;

                            string fileOutput = GlobalVariableService.TestTakenListAudit[AaddedTestIndex].FileOutput;

                            // Re-parses the entry from its file text. The audit list stores this
                            // parsed object, while the list box keeps showing the dialog's
                            // UIOutput.
                            TestTakenAudit UItesttakenObject = TestProgramService.ExtractTestAudit(fileOutput);

                            GlobalVariableService.TestTakenListAudit.RemoveAt(AaddedTestIndex);
                            // Example: with 5 rows and row 2 selected, the new entry is first
                            // added at index 5, then removed and inserted at 3. The old rows 3 and
                            // 4 move to 4 and 5.
                            GlobalVariableService.TestTakenListAudit.Insert(AtestIndex + 1, UItesttakenObject);


                            // Mirrors the move on the audit list so that both lists keep the same
                            // order.
                            lbxTestsTakenAudit.Items.RemoveAt(AaddedTestIndex);
                            lbxTestsTakenAudit.Items.Insert(AtestIndex + 1, dlg.TestTakenAudit.UIOutput);

                            // Selects the inserted row, so a following add goes after it and stays
                            // in sequence.
                            lbxTestsTakenAudit.SelectedIndex = AtestIndex + 1;
                            lbxTestsTakenAudit.Focus();
                        }
                        else
                        {
                            // With no selection, the dialog's object is stored as it is, without
                            // the file-text round trip used in the insert path.
                            lbxTestsTakenAudit.Items.Add(dlg.TestTakenAudit.UIOutput);
                            GlobalVariableService.TestTakenListAudit.Add(dlg.TestTakenAudit);
                        }

                        // Both add paths mark the program unsaved and then call
                        // RefreshDiagnosticTestNumber. The edit path only marks it unsaved.
                        OwnerObjectTestProgram.UnsaveChanges();

                        RefreshDiagnosticTestNumber();
                    }
                }
            }
        }
    }
}
