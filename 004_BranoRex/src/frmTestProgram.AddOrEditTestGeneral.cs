/*
 * Opens the editor dialog for one general test, either a new one built by reflection or an
 * existing one taken from the list, then stores the result in the program's test list. Edit mode
 * first rewrites the STRX or WATX power limit range on the existing test object. Next it finds
 * which group the test type belongs to, casts the test to the interface that group expects and
 * builds the matching dialog. If the user confirms, the result either replaces the edited entry or
 * is added after the current selection. GlobalVariableService.TestTakenListGeneral and
 * lbxTestsTakenGeneral are kept in step, index for index.
 */
using System.Diagnostics.CodeAnalysis;
using BranoRex.TestType;

using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;

using Newtonsoft.Json;

using SchematicDraw;

using Service;
using Service.TestType;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {



        #region Methods

        /// <summary>
        /// Add or edit a general test.
        /// </summary>
        /// <param name="action">The edit action.</param>
        /// <param name="testTypeIndex">The index of the test type.</param>
        /// <param name="testTaken">The general test to edit.</param>
        /// <param name="testTakenIndex">The index of the general test to edit.</param>
        public void AddOrEditTestGeneral(EnumTestAction action, int testTypeIndex, TestTakenGeneral testTaken, int testTakenIndex = -1)
        {
            // This list is replaced at once by the next line, so typesGroup ends up pointing at
            // the shared static groupings rather than at a private list.
            List<TestTypesGrouping> typesGroup = new List<TestTypesGrouping>();
            typesGroup = TestTypesGrouping.TestTypesGroupings;

            // A placeholder dialog that every group branch below replaces; the last else returns
            // before it could be shown, so only group-specific dialogs are ever opened.
            FormTest frmTest = new FormTest(testTypeIndex);

            // No range check is done on the cast. An index with no enum member keeps its numeric
            // name, so in add mode the method lookup below finds nothing and the method returns.
            EnumTestType type = (EnumTestType)testTypeIndex;

            // In both modes this ends up holding the object handed to the dialog. In edit mode it
            // is the same instance as testTaken.Test, not a copy.
            object test = null;
            // Factory whose public methods are named after the EnumTestType members; only add mode
            // uses it.
            TestInstance v_TestInstance = new TestInstance();
            if (action == EnumTestAction.Edit)
            {
                // Every later assignment in edit mode sets test to this same object again, so
                // types other than STRX and WATX pass through unchanged.
                test = testTaken.Test;
                // This global flag picks the power ceiling: 40 W when set, 6000 W (6 kW) when not.
                // The ceiling and its readable text are written onto the test before the dialog
                // opens.
                if (GlobalVariableService.ChangeLimitSTRX_WATX)
                {
                    // Through dynamic, any missing member in this chain throws a runtime binder
                    // exception. This type is expected to hold its range under
                    // Limit.LimitsObjects[0].Option.
                    if (type == EnumTestType.STRX)
                    {
                        ((dynamic)testTaken.Test).Limit.LimitsObjects[0].Option.Range1.Max = 40f;
                        ((dynamic)testTaken.Test).Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                        // The limit was changed in place, so the change stays on testTaken.Test
                        // even if the dialog is later cancelled.
                        test = testTaken.Test;
                    }
                    else if (type == EnumTestType.WATX)
                    {
                        ((dynamic)testTaken.Test).Limit.MaximumUnit.Range1.Max = 40f;
                        ((dynamic)testTaken.Test).Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        ((dynamic)testTaken.Test).Limit.MinimumUnit.Range1.Max = 40f;
                        ((dynamic)testTaken.Test).Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        ((dynamic)testTaken.Test).Limit.NominalUnit.Range1.Max = 40f;
                        ((dynamic)testTaken.Test).Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        // WATX keeps three separate unit ranges (maximum, minimum, nominal). Each
                        // one gets the same ceiling so they cannot disagree.
                        test = testTaken.Test;
                    }
                }
                else
                {
                    // Same STRX path as above, but with the 6000 W ceiling and "6kW" text used
                    // when the global flag is off.
                    if (type == EnumTestType.STRX)
                    {
                        ((dynamic)testTaken.Test).Limit.LimitsObjects[0].Option.Range1.Max = 6000.0f;
                        ((dynamic)testTaken.Test).Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                        test = testTaken.Test;
                    }
                    else if (type == EnumTestType.WATX)
                    {
                        ((dynamic)testTaken.Test).Limit.MaximumUnit.Range1.Max = 6000.0f;
                        ((dynamic)testTaken.Test).Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        ((dynamic)testTaken.Test).Limit.MinimumUnit.Range1.Max = 6000.0f;
                        ((dynamic)testTaken.Test).Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        ((dynamic)testTaken.Test).Limit.NominalUnit.Range1.Max = 6000.0f;
                        ((dynamic)testTaken.Test).Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        // Mirrors the 40 W WATX branch with the 6 kW values.
                        test = testTaken.Test;
                    }
                }
            }
            else
            {
                // Add mode builds a fresh default test for the type by calling the TestInstance
                // method whose name equals the enum member name.
                try
                {
                    // GetMethod returns null when no method has that name, so Invoke then throws.
                    // Exceptions thrown inside the factory method also land in the catch below.
                    test = v_TestInstance.GetType().GetMethod(type.ToString()).Invoke(v_TestInstance, null);
                }
                catch
                {
                    // Any failure to build the test ends the method with no message and no dialog,
                    // and the lists are left untouched.
                    return;
                }
            }

            // The groups are checked in order from One to TwentyNine, and the first group listing
            // testTypeIndex wins. A type listed in two groups therefore always opens the earlier
            // group's dialog.
            if (typesGroup.Where(x => x.GroupType == EnumGroupType.One).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // A direct cast throws InvalidCastException if the test object does not implement
                // the interface its group expects. The group table and the TestInstance factory
                // must agree for every type.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                // Each dialog receives the current tab, the type and the typed test. The dialog
                // later exposes the edited result through TestTakenGeneral.
                frmTest = new frmTest1(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Two).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Groups Two and TwentyThree use this same interface with ILimitAny but open
                // different dialogs. Group Ten uses ILimitMinMax instead.
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> mtest = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest2(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Three).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This is the only group whose test interface has no integration type parameter.
                ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest3(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Four).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Groups One, Four, TwentyFour and TwentyFive cast to the identical interface;
                // only the dialog class differs between them.
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest4(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Five).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest5(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Six).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This group uses the plain ITerminal and ILimit parameters rather than the more
                // specific terminal or limit interfaces.
                ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest6(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Seven).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Seven and Eight share the two-terminal XY interface and differ only in the limit
                // type: XY resistance matching here, nominal ratio in Eight.
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> mtest = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest7(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Eight).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> mtest = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest8(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Nine).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest9(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Ten).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest10(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Eleven).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> mtest = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest11(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Twelve).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Twelve and Thirteen cast to the same polarity interface with primary and
                // secondary ratio and turns limits, and differ only in the dialog.
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> mtest = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)test;
                frmTest = new frmTest12(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Thirteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> mtest = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)test;
                frmTest = new frmTest13(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Fourteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This group's interface carries both polarity and measurement parameters.
                ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> mtest = (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)test;
                frmTest = new frmTest14(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Fifteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Fifteen and TwentyNine share this many-terminal interface.
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest15(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Sixteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Unlike Fifteen, this many-terminal variant uses input and output terminals.
                ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest16(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Seventeen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> mtest = (ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny>)test;
                frmTest = new frmTest17(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Eighteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This is the only group whose interface takes two terminal types, one with a
                // common terminal and one plain high and low pair.
                ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest18(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Nineteen).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Terminals here are two high and low pairs with optional members.
                ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest19(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.Twenty).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> mtest = (ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny>)test;
                frmTest = new frmTest20(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyOne).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This interface carries frequency and measurement together.
                ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> mtest = (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)test;
                frmTest = new frmTest21(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyTwo).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest22(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyThree).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> mtest = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest23(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyFour).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest24(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyFive).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest25(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentySix).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Trim tests use a non-generic interface, and this is the only dialog built
                // without SelectedTab.
                ITestTrim mtest = (ITestTrim)test;
                frmTest = new frmTrim(type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentySeven).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Relay output tests have a single relay type parameter.
                ITestRelay<IRelay> mtest = (ITestRelay<IRelay>)test;
                frmTest = new frmOut(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyEight).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Wait steps have a single wait type parameter.
                ITestWait<IWait> mtest = (ITestWait<IWait>)test;
                frmTest = new frmWait(SelectedTab, type, mtest);
            }
            else if (typesGroup.Where(x => x.GroupType == EnumGroupType.TwentyNine).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> mtest = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)test;
                frmTest = new frmTest29(SelectedTab, type, mtest);
            }
            else
            {
                // Reached when no group lists the type. No dialog is shown and nothing is stored.
                MessageBox.Show(Properties.Resources.TestNotSupported, Properties.Resources.CaptionNotSupported, MessageBoxButtons.OK);
                return;
            }

            // The caption comes from lbxTestList at the same index as the enum value. That list's
            // order must match EnumTestType and the index must be in range.
            frmTest.Text = lbxTestList.Items[testTypeIndex].ToString();
            // Sets a fixed font on every test dialog, whatever font its designer had.
            frmTest.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            DialogResult result = frmTest.ShowDialog();
            // Any result other than OK, for example Cancel, discards the dialog's output. Only the
            // in-place limit change made earlier remains.
            if (result == DialogResult.OK)
            {
                // A dialog can close with OK yet produce no test. In that case nothing is stored.
                if (frmTest.TestTakenGeneral != null)
                {
                    if (action == EnumTestAction.Edit)
                    {
                        // In edit mode testTakenIndex must point at an existing entry, because the
                        // default of -1 would throw here. The edited test replaces the old one at
                        // the same position.
                        GlobalVariableService.TestTakenListGeneral[testTakenIndex] = frmTest.TestTakenGeneral;

                        // The list box line is rebuilt from the new UI text plus whatever
                        // RefreshEditGenTestNumber returns for this position, so the two lists
                        // stay aligned.
                        lbxTestsTakenGeneral.Items[testTakenIndex] = frmTest.TestTakenGeneral.UIOutput + RefreshEditGenTestNumber(testTakenIndex);
                        // Flags the owning test program as having unsaved changes.
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                    else
                    {
                        // The new test goes right after the selected entry, or at the end when
                        // nothing is selected (index -1).
                        int index = lbxTestsTakenGeneral.SelectedIndex;
                        if (index >= 0)
                        {
                            // The test is first appended to both lists, then moved, so ind below
                            // refers to the new last entry in each.
                            lbxTestsTakenGeneral.Items.Add((object)frmTest.TestTakenGeneral.UIOutput);
                            GlobalVariableService.TestTakenListGeneral.Add(frmTest.TestTakenGeneral);
                            // Uses the list box count as the index into the global list, which
                            // relies on both lists having the same length.
                            int ind = lbxTestsTakenGeneral.Items.Count - 1;
                            string mTestTakenGeneralFileOutput = GlobalVariableService.TestTakenListGeneral[ind].FileOutput;
                            // Round-trips the test through its FileOutput text, so the stored
                            // entry is a freshly extracted object rather than the dialog's own
                            // instance.
                            TestTakenGeneral mtestTakenGeneral = TestProgramService.ExtractTest(mTestTakenGeneralFileOutput);
                            GlobalVariableService.TestTakenListGeneral.RemoveAt(ind);
                            // Worked case: with 5 entries and entry 2 selected, the append makes
                            // ind 5; the entry is then removed from 5 and inserted at 3. Both
                            // lists get the same move.
                            GlobalVariableService.TestTakenListGeneral.Insert(index + 1, mtestTakenGeneral);
                            lbxTestsTakenGeneral.Items.RemoveAt(ind);
                            lbxTestsTakenGeneral.Items.Insert(index + 1, frmTest.TestTakenGeneral.UIOutput);
                            // Selects the new entry and focuses the list so it is shown and can be
                            // edited or followed by another insert.
                            lbxTestsTakenGeneral.SelectedIndex = index + 1;
                            lbxTestsTakenGeneral.Focus();

                        }
                        else
                        {
                            // With no selection the dialog's own instance is stored at the end,
                            // with no FileOutput round trip.
                            lbxTestsTakenGeneral.Items.Add((object)frmTest.TestTakenGeneral.UIOutput);
                            GlobalVariableService.TestTakenListGeneral.Add(frmTest.TestTakenGeneral);
                        }
                        // Both insert paths mark the program unsaved.
                        OwnerObjectTestProgram.UnsaveChanges();
                        // Adding changes the positions of later tests, so the audit and diagnostic
                        // numbering is refreshed. The edit path does not do this because positions
                        // stay the same.
                        RefreshAuditAndDiagnosticTestNumber();
                    }
                }
            }

        }

        #endregion

    }
}
