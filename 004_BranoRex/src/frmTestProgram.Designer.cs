using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.TestProgram;
using Model.TestType.Interface;
using Service;
using Service.TestType;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        public void AddOrEditTestDiagnostic(EnumTestAction action, int testTypeIndex, TestTakenDiagnostic testTakenDiagnostic, int testTakenIndex = -1)
        {
            List<TestTypesGrouping> listTestTypeGroup = new List<TestTypesGrouping>();
            listTestTypeGroup = TestTypesGrouping.TestTypesGroupings;
            BranoRex.FormTest frmTest = new BranoRex.frmTest(testTypeIndex);
            EnumTestType testType = (EnumTestType)testTypeIndex;
            TestInstance testInstance = new TestInstance();
            dynamic? test;
            if (action == EnumTestAction.Edit)
            {
                test = testTakenDiagnostic.Test;
                if (GlobalVariableService.ChangeLimitSTRX_WATX == true)
                {
                    if ((int)testType == (int)EnumTestType.STRX)
                    {
                        test.Limit.LimitsObjects[0].Option.Range1.Max = 40f;
                        test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 40W";
                    }
                    else if ((int)testType == (int)EnumTestType.WATX)
                    {
                        test.Limit.MaximumUnit.Range1.Max = 40f;
                        test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        test.Limit.MinimumUnit.Range1.Max = 40f;
                        test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                        test.Limit.NominalUnit.Range1.Max = 40f;
                        test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 40W";
                    }
                }
                else 
                {
                    if ((int)testType == (int)EnumTestType.STRX)
                    {
                        test.Limit.LimitsObjects[0].Option.Range1.Max = 6000f;
                        test.Limit.LimitsObjects[0].Option.Range1.MinMaxReadableRange = "100mW to 6kW";
                    }
                    else if ((int)testType == (int)EnumTestType.WATX)
                    {
                        test.Limit.MaximumUnit.Range1.Max = 6000f;
                        test.Limit.MaximumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        test.Limit.MinimumUnit.Range1.Max = 6000f;
                        test.Limit.MinimumUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                        test.Limit.NominalUnit.Range1.Max = 6000f;
                        test.Limit.NominalUnit.Range1.MinMaxReadableRange = "100mW to 6kW";
                    }
                }
            }
            else 
            {
                try
                {
                    test = testInstance.GetType().GetMethod(testType.ToString()).Invoke(testInstance, null);        
                } 
                catch
                {
                    return;
                }
            }

            if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWith2CapacitorsWithoutIntegration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest1(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWith2Inductors).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest2(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestInductorWithCOM).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest3(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestInductorWithFrequencyCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest4(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransformerWithFrequencyCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest5(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithOneAgainstAll1OutputReferenced).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest6(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestFlyingLeadsWithMatchingResistance).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest7(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestFlyingLeadsWithMatchingNominalRatio).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest8(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWith2InductorsAndReferenced).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest9(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWith2Capacitors).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest10(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestCapacitorWithFlyingLeadsMatchingNominalRatio).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest11(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransformerWithPrimarySecondary).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest12(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransformerWithPolarity).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest13(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransformerWithPolarityMeasureTerminal).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest14(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithMultipleOutput).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest15(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithOneInputXVsMultipleOutputY).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest16(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithReferenceImpedance).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest17(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransformerWithCommonGround).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest18(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithPrimarySecondaryAndOptionalFrequencyCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest19(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestCapacitorWithFixedFrequency).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest20(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithMeasurementAndFrequencyNoCompensation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest21(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWithCommonResistanceNoIntegration).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest22(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWith2Diodes).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest23(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestCommonResistanceMeasurement1And2).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest24(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestDiodeWithFixedCurrentLoad).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest25(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTrim).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestTrim testObj = test;
                frmTest = new BranoRex.TestType.frmTrim(testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestRelay).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestRelay<IRelay> testObj = test;
                frmTest = new BranoRex.TestType.frmOut(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestWait).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWait<IWait> testObj = test;
                frmTest = new BranoRex.TestType.frmWait(this.SelectedTab, testType, testObj);
            }
            else if (listTestTypeGroup.Where(x => x.GroupType == EnumGroupType.TestTransientRecovery).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> testObj = test;
                frmTest = new BranoRex.TestType.frmTest29(this.SelectedTab, testType, testObj);
            }
            else
            {
                MessageBox.Show(Properties.Resources.TestNotSupported, Properties.Resources.CaptionNotSupported, MessageBoxButtons.OK);
                return;
            }

            frmTest.Text = lbxTestList.Items[testTypeIndex].ToString();
            frmTest.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            DialogResult result = frmTest.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (frmTest.TestTakenDiagnostic != null)
                {
                    if (action == EnumTestAction.Edit)
                    {
                        GlobalVariableService.TestTakenListDiagnostic[testTakenIndex] = frmTest.TestTakenDiagnostic;
                        lbxTestsTakenDiagnostic.Items[testTakenIndex] = frmTest.TestTakenDiagnostic.UIOutput + RefreshEditDiagTestNumber(testTakenIndex);
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                    else
                    {
                        var listBoxIndex = lbxTestsTakenDiagnostic.SelectedIndex;
                        if (listBoxIndex >= 0)
                        {
                            lbxTestsTakenDiagnostic.Items.Add(frmTest.TestTakenDiagnostic.UIOutput);
                            GlobalVariableService.TestTakenListDiagnostic.Add(frmTest.TestTakenDiagnostic);
                            var lastIndex = lbxTestsTakenDiagnostic.Items.Count - 1;
                            var newString = GlobalVariableService.TestTakenListDiagnostic[lastIndex].FileOutput;
                            var newTestTaken = TestProgramService.ExtractTestDiagnostic(newString);
                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lastIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(listBoxIndex + 1, newTestTaken);
                            lbxTestsTakenDiagnostic.Items.RemoveAt(lastIndex);
                            lbxTestsTakenDiagnostic.Items.Insert(listBoxIndex + 1, frmTest.TestTakenDiagnostic.UIOutput);
                            lbxTestsTakenDiagnostic.SelectedIndex = listBoxIndex + 1;
                            lbxTestsTakenDiagnostic.Focus();
                        }
                        else
                        {
                            lbxTestsTakenDiagnostic.Items.Add(frmTest.TestTakenDiagnostic.UIOutput);
                            GlobalVariableService.TestTakenListDiagnostic.Add(frmTest.TestTakenDiagnostic);
                        }
                        OwnerObjectTestProgram.UnsaveChanges();
                    }
                }
            }
        }
    }
}
