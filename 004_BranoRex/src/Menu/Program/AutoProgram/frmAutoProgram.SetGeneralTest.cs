/*
 * Builds the General section of an automatic test program for the selected part type and then
 * downloads it. Windings from AutoProgramService are paired into two-node windings. The test types
 * listed for the part are read from XMLAutoProgram, and each type either adds formatted entries to
 * the shared GlobalVariableService.TestTakenListGeneral or passes the work to an
 * AutoProgramService helper. Several types first take live readings through GetValuesAndUnits to
 * choose a stimulus, and the LS filter branch stores a resonance in the form fields RF and RFUnit,
 * which the L2 and C types read later. Once every type is done, the list is joined into the
 * program listing and downloaded; any exception shows its message instead.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.Schematic;
using Model.TestType;
using Model.TestType.Interface;
using Newtonsoft.Json;
using Service;
using Service.Tester;
using Service.TestOuput;
using Service.TestType;

#endregion

namespace BranoRex.Menu.Program.AutoProgram;

public partial class frmAutoProgram : Form
{
    /// <summary>
    /// Needs _selectedPartType to be set. MAGI, VOC and HPF call First on _testTakenGeneral, so
    /// each of them needs a reference test of its type there. Several types also read terminal,
    /// voltage and HPF form fields that must already be filled.
    /// </summary>
    private void SetGeneralTest()
    {
        try
        {
            // Clearing the list first means a repeated run does not keep entries from an earlier
            // one. Every entry added below goes into this shared list, and at the end the whole
            // list is written to the listing.
            GlobalVariableService.TestTakenListGeneral.Clear();
            var windings = AutoProgramService.GetTerminalWindings();
            // A winding's two nodes are grouped by Id and core side. Only groups with at least two
            // nodes become WindingGrouped, and only the first two nodes are kept. A winding with a
            // single node gets no R, LS or other per-winding test.
            var windingsGrouped = windings.GroupBy(x => new { x.Id, x.EnmPlatformSide })
                .Select(g => new { g.Key.Id, CoreSide = g.Key.EnmPlatformSide, Nodes = g.ToList() }).ToList();
            // Example: winding 1 on side P with nodes A, B and winding 2 on side S with nodes C,
            // D, E give (1, A, B, P) and (2, C, D, S). The list keeps the order in which the
            // groups first appear, which matters because later cases address windings by position:
            // winding 0 is the reference for TR, and L2 uses windings 0 and 1.
            var windingGroupedByNodes = windingsGrouped.Where(x => x.Nodes.Count > 1).Select(x => new WindingGrouped { Id = x.Id, Node1 = x.Nodes[0].Value, Node2 = x.Nodes[1].Value, EnmPlatformSide = x.CoreSide }).ToList();
            var partName = XMLAutoProgram.PartName(_selectedPartType);
            List<EnumTestType> testType = new();
            testType.AddRange(XMLAutoProgram.TestType(partName));
            // Distinct removes repeated types but keeps the order in which each first appears. So
            // the order in the part's XML decides the processing order, which matters because the
            // LS filter branch must set RF before L2 and C read it.
            List<EnumTestType> listTestType = testType.Distinct().ToList();

            foreach (var test in listTestType)
            {
                var testInstance = new TestInstance();
                // dynamic lets one variable carry R, LS, C, TR and other test objects into the
                // MeasureService and TestTakenOutput calls. Member access on it is resolved at run
                // time.
                dynamic testObject;
                var dialog = new frmMeasurementDialogue();
                dynamic range = new MeasurementRangeAndTestSignal();
                // totalLoop sets how many entries most cases build, and it is used as an index
                // into windingGroupedByNodes. If it reaches past the list, the index throws,
                // control goes to the catch, and nothing is downloaded.
                var totalLoop = GetTotalLoop(partName, test, windingGroupedByNodes);
                switch (test)
                {
                    case EnumTestType.R:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            // Each R entry measures at slow integration, with limits from 0.01
                            // mOhm to 10 MOhm.
                            var t = testInstance.R();
                            t.Integration.IntegrationValue = EnumIntegration.Slow;
                            t.Limit.Minimum = 0.01f;
                            t.Limit.MinimumUnit.OptionValue = "mOhm";
                            t.Limit.Maximum = 10f;
                            t.Limit.MaximumUnit.OptionValue = "MOhm";

                            // With the flag set, every high terminal is Node1 of winding i, and
                            // the low terminal is always Node2 of the last winding in the loop.
                            // Example: totalLoop 3 gives (w0.N1, w2.N2), (w1.N1, w2.N2) and
                            // (w2.N1, w2.N2). Without the flag, each winding is measured across
                            // its own two nodes.
                            var UseLowTerminal = XMLAutoProgram.UseLowTerminal(_selectedPartType);
                            if (UseLowTerminal)
                            {
                                t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                                t.Terminals.LowTerminal = windingGroupedByNodes[totalLoop - 1].Node2;
                            }
                            else
                            {
                                t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                                t.Terminals.LowTerminal = windingGroupedByNodes[i].Node2;
                            }

                            testObject = t;
                            // GT4 turns the test into its listing line; VS uses the same
                            // formatter.
                            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT4(test, testObject));
                        }
                        break;
                    case EnumTestType.LS:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            // Both flags are read again on every iteration. The secondary-terminal
                            // option is checked first, so it wins when both are set.
                            var UseLSSecondaryTerminal = XMLAutoProgram.UseLSSecondaryTerminal(_selectedPartType);
                            var UseFilterLS = XMLAutoProgram.UseFilterLS(_selectedPartType);

                            if (UseLSSecondaryTerminal)
                            {
                                // In this branch, every iteration uses the form fields
                                // SecondaryHighTerminal and SecondaryLowTerminal, so each entry
                                // targets the same terminal pair. The 1 V, 1 kHz stimulus serves
                                // only for the probe reading taken below.
                                var t = testInstance.LS();
                                t.Integration.IntegrationValue = EnumIntegration.Slow;
                                t.Limit.Minimum = 1f;
                                t.Limit.MinimumUnit.OptionValue = "nH";
                                t.Limit.Maximum = 1000f;
                                t.Limit.MaximumUnit.OptionValue = "kH";
                                t.Terminals.HighTerminal = SecondaryHighTerminal;
                                t.Terminals.LowTerminal = SecondaryLowTerminal;
                                t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                t.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = "kHz";

                                testObject = t;
                                // GetValuesAndUnits keeps the command as shared state. It must be
                                // assigned before IsTestMeasureSuccess and GetTestMeasureValue are
                                // called so that they work on this command.
                                var command = MeasureService.GT1(test, testObject);
                                GetValuesAndUnits.MeasureCommand = command;
                                GetValuesAndUnits.IsTestMeasureSuccess();
                                float testMeasureVal = GetValuesAndUnits.GetTestMeasureValue();
                                // GetVoltageAndFreq fills the array by ref: units[0] goes with
                                // values[0], the voltage, and units[1] with values[1], the
                                // frequency. This matches parameter slots 0 and 1.
                                string[] units = new string[2];
                                float[] values = GetValuesAndUnits.GetVoltageAndFreq(testMeasureVal, ref units);

                                // The probe stimulus is replaced by the voltage and frequency
                                // chosen from the measured value, and only the replaced version is
                                // added to the list.
                                t.Parameter.ParametersObjects[0].ParameterValue = values[0];
                                t.Parameter.ParametersObjects[0].Option.OptionValue = units[0];
                                t.Parameter.ParametersObjects[1].ParameterValue = values[1];
                                t.Parameter.ParametersObjects[1].Option.OptionValue = units[1];

                                testObject = t;
                                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT1(test, testObject));
                            }
                            else if (UseFilterLS)
                            {
                                // In the filter branch, winding i is probed at 1 V and 50 Hz. This
                                // low-frequency reading is used only as the inductance in the
                                // resonance calculation.
                                var t = testInstance.LS();
                                t.Integration.IntegrationValue = EnumIntegration.Slow;
                                t.Limit.Minimum = 1f;
                                t.Limit.MinimumUnit.OptionValue = "nH";
                                t.Limit.Maximum = 1000f;
                                t.Limit.MaximumUnit.OptionValue = "kH";
                                t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                                t.Terminals.LowTerminal = windingGroupedByNodes[i].Node2;
                                t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                t.Parameter.ParametersObjects[1].ParameterValue = 50f;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = "Hz";

                                testObject = t;
                                var command = MeasureService.GT1(test, testObject);
                                GetValuesAndUnits.MeasureCommand = command;
                                GetValuesAndUnits.IsTestMeasureSuccess();
                                float inductance = GetValuesAndUnits.GetTestMeasureValue();

                                // The capacitance probe gets no terminal assignment here, so it
                                // keeps the terminals that C() creates. It runs at 1 V and 1 MHz.
                                var c = testInstance.C();
                                c.Integration.IntegrationValue = EnumIntegration.Slow;
                                c.Limit.Minimum = 0.1f;
                                c.Limit.MinimumUnit.OptionValue = "pF";
                                c.Limit.Maximum = 1000f;
                                c.Limit.MaximumUnit.OptionValue = "uF";
                                c.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                c.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                c.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                c.Parameter.ParametersObjects[1].Option.OptionValue = "MHz";

                                testObject = c;
                                // GT10 is called with EnumTestType.C, so this command is a
                                // capacitance command even though the loop is processing LS.
                                var capacitanceCommand = MeasureService.GT10(EnumTestType.C, testObject);
                                GetValuesAndUnits.MeasureCommand = capacitanceCommand;
                                GetValuesAndUnits.IsTestMeasureSuccess();
                                float capacitance = GetValuesAndUnits.GetTestMeasureValue();

                                // The measured inductance (H) and capacitance (F) give the
                                // resonance in Hz, which is then written in the scale of its
                                // prefix: 30000 Hz becomes 30 with "k".
                                // The value stored here is reused later: the L2 case sets its
                                // frequency to RF / 3 and the C case to RF * 3 or RF * 10, all in
                                // RFUnit. So this branch has to run before those cases in the same
                                // pass for them to see a value from this part.
                                float resonance = 1f / (2f * (float)Math.PI * (float)Math.Sqrt(inductance * capacitance));
                                // Example: 1 mH and 1 uF give 1 / (2π × sqrt(1e-9)) ≈ 1 / 1.987e-4
                                // ≈ 5033 Hz. With the "k" prefix, the stored value is about 5.03.
                                string resonanceUnit = GetValuesAndUnits.GetUnit(resonance);
                                resonance = float.Parse(GetValuesAndUnits.TrueValue(resonance, resonanceUnit));
                                // RF and RFUnit are form fields, and each iteration overwrites
                                // them. After the loop they hold the resonance of the last winding
                                // measured.
                                RF = resonance;
                                RFUnit = resonanceUnit;

                                // The stored LS entry keeps 1 V, and its frequency becomes a third
                                // of the resonance in the same prefix. The 5.03 k example gives
                                // about 1.68 kHz.
                                t.Parameter.ParametersObjects[1].ParameterValue = resonance / 3f;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = resonanceUnit + "Hz";

                                testObject = t;
                                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT1(test, testObject));
                            }
                            else
                            {
                                // Without either flag, each winding is probed across its own nodes
                                // at 1 V and 1 kHz. The entry then takes the stimulus chosen from
                                // that reading, as in the secondary-terminal branch.
                                var t = testInstance.LS();
                                t.Integration.IntegrationValue = EnumIntegration.Slow;
                                t.Limit.Minimum = 1f;
                                t.Limit.MinimumUnit.OptionValue = "nH";
                                t.Limit.Maximum = 1000f;
                                t.Limit.MaximumUnit.OptionValue = "kH";
                                t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                                t.Terminals.LowTerminal = windingGroupedByNodes[i].Node2;
                                t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                t.Parameter.ParametersObjects[1].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = "kHz";

                                testObject = t;
                                var command =
                                    MeasureService
                                        .GT1(test, testObject)
;
                                GetValuesAndUnits.MeasureCommand = command;

                                GetValuesAndUnits.IsTestMeasureSuccess();
                                float testMeasureVal = GetValuesAndUnits.GetTestMeasureValue();
                                string[] units = new string[2];
                                float[] values =
                                    GetValuesAndUnits.GetVoltageAndFreq(testMeasureVal, ref units);

                                t.Parameter.ParametersObjects[0].ParameterValue = values[0];
                                t.Parameter.ParametersObjects[0].Option.OptionValue = units[0];
                                t.Parameter.ParametersObjects[1].ParameterValue = values[1];
                                t.Parameter.ParametersObjects[1].Option.OptionValue = units[1];

                                testObject = t;
                                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT1(test, testObject));
                            }
                        }
                        break;
                    case EnumTestType.TR:
                        // A ratio needs at least two windings, so the TR test is skipped for a
                        // single winding. IR uses the same rule below.
                        if (windingGroupedByNodes.Count < 2)
                        {
                            break;
                        }
                        // Readings are taken on totalLoop + 1 windings because each ratio pairs
                        // winding 0 with one of the others. Example: totalLoop 2 probes windings
                        // 0, 1 and 2, then builds TR for 0 against 1 and 0 against 2. The list
                        // must hold at least totalLoop + 1 windings.
                        int n = totalLoop + 1;
                        float[] maxi = new float[n];
                        for (int i = 0; i < n; i++)
                        {
                            // These LS probes are not added to the list. They only supply
                            // inductances for choosing the TR stimulus.
                            var t = testInstance.LS();
                            t.Integration.IntegrationValue = EnumIntegration.Slow;
                            t.Limit.Minimum = 1f;
                            t.Limit.MinimumUnit.OptionValue = "nH";
                            t.Limit.Maximum = 1000f;
                            t.Limit.MaximumUnit.OptionValue = "kH";
                            t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                            t.Terminals.LowTerminal = windingGroupedByNodes[i].Node2;
                            t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                            t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                            t.Parameter.ParametersObjects[1].ParameterValue = 1f;
                            t.Parameter.ParametersObjects[1].Option.OptionValue = "kHz";

                            testObject = t;
                            var command =
                                MeasureService
                                    .GT1(EnumTestType.LS, testObject)
;
                            GetValuesAndUnits.MeasureCommand = command;

                            GetValuesAndUnits.IsTestMeasureSuccess();
                            maxi[i] = GetValuesAndUnits.GetTestMeasureValue();
                        }

                        // The largest inductance among the probed windings sets one voltage and
                        // frequency, and every TR entry below shares it.
                        float max = maxi.Max();
                        string[] addUpperLimitUnit = new string[2];
                        float[] vals = GetValuesAndUnits.GetVoltageAndFreq(max, ref addUpperLimitUnit);

                        for (int i = 0; i < totalLoop; i++)
                        {
                            var t = testInstance.TR();
                            t.Integration.IntegrationValue = EnumIntegration.Medium;
                            t.Limit.Primary = 1f;
                            t.Limit.Secondary = 100000f;
                            // Slots 0 and 1 both take winding 0 as the primary side. Slot 2 takes
                            // winding i + 1 as the secondary side.
                            t.Terminals[0].HighTerminal = windingGroupedByNodes[0].Node1;
                            t.Terminals[0].LowTerminal = windingGroupedByNodes[0].Node2;
                            t.Terminals[1].HighTerminal = windingGroupedByNodes[0].Node1;
                            t.Terminals[1].LowTerminal = windingGroupedByNodes[0].Node2;
                            t.Terminals[2].HighTerminal = windingGroupedByNodes[i + 1].Node1;
                            t.Terminals[2].LowTerminal = windingGroupedByNodes[i + 1].Node2;
                            t.Parameter.ParametersObjects[0].ParameterValue = vals[0];
                            t.Parameter.ParametersObjects[0].Option.OptionValue = addUpperLimitUnit[0];
                            t.Parameter.ParametersObjects[1].ParameterValue = vals[1];
                            t.Parameter.ParametersObjects[1].Option.OptionValue = addUpperLimitUnit[1];

                            testObject = t;
                            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT12(test, testObject));
                        }
                        break;
                    case EnumTestType.IR:
                        if (windingGroupedByNodes.Count < 2)
                        {
                            break;
                        }
                        // Interwinding IR is generated separately for side P and side S. Each call
                        // receives only that side's raw windings and paired windings.
                        AutoProgramService.IR_Interwinding("General", windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.P).ToList(),
                            windingGroupedByNodes.Where(x => x.EnmPlatformSide == EnumPlatformSide.P).ToList());

                        AutoProgramService.IR_Interwinding("General", windings.Where(x => x.EnmPlatformSide == EnumPlatformSide.S).ToList(),
                            windingGroupedByNodes.Where(x => x.EnmPlatformSide == EnumPlatformSide.S).ToList());

                        bool UseIRCrossCore = XMLAutoProgram.UseIRCrossCore(_selectedPartType);
                        if (UseIRCrossCore)
                        {
                            // Cross-core IR is optional. When the part enables it, it receives all
                            // windings from both sides.
                            AutoProgramService.IR_CrossCore("General", windings, windingGroupedByNodes);
                        }
                        break;
                    case EnumTestType.HPDC:
                    case EnumTestType.HPAC:
                        bool UseHPxCSCRNorCORE = XMLAutoProgram.UseHPxCSCRNorCORE(_selectedPartType);
                        // The branch depends on which reference test exists, not on which of the
                        // two test types the loop is on. When both references exist, HPAC is used,
                        // and if the part lists both types, this code runs once for each.
                        if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.HPAC))
                        {
                            AutoProgramService.HPAC("General", windings, windingGroupedByNodes, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPAC).Test, EnumTestType.HPAC, _selectedPartType, UseHPxCSCRNorCORE);
                        }
                        else if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.HPDC))
                        {
                            AutoProgramService.HPDC("General", windings, windingGroupedByNodes, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPDC).Test, EnumTestType.HPDC, _selectedPartType, UseHPxCSCRNorCORE);
                        }
                        break;
                    case EnumTestType.MAGI:
                        // First throws when _testTakenGeneral has no MAGI reference. The catch
                        // then shows the message, and no program is downloaded.
                        AutoProgramService.MAGI("General", windings, windingGroupedByNodes, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.MAGI).Test);
                        break;
                    case EnumTestType.VOC:
                        bool UseMagiLowTerminal = XMLAutoProgram.UseMagiLowTerminal(_selectedPartType);
                        // VOC also takes the MAGI reference test, and in the same way it needs one
                        // to exist. The part's low-terminal flag is passed on to the helper.
                        AutoProgramService.VOC("General", windings, windingGroupedByNodes, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.MAGI).Test, _selectedPartType, UseMagiLowTerminal);
                        break;
                    case EnumTestType.VS:
                        // Each winding gets one VS entry across its own nodes, with limits from 1
                        // nVs to 10 Vs.
                        for (int i = 0; i < totalLoop; i++)
                        {
                            var t = testInstance.VS();
                            t.Integration.IntegrationValue = EnumIntegration.Slow;
                            t.Limit.Minimum = 1f;
                            t.Limit.MinimumUnit.OptionValue = "nVs";
                            t.Limit.Maximum = 10f;
                            t.Limit.MaximumUnit.OptionValue = "Vs";
                            t.Terminals.HighTerminal = windingGroupedByNodes[i].Node1;
                            t.Terminals.LowTerminal = windingGroupedByNodes[i].Node2;

                            testObject = t;
                            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT4(test, testObject));
                        }
                        break;
                    case EnumTestType.SURG:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            var t = testInstance.SURG();
                            // The surge voltage is seven times the form's Voltage field; for
                            // example, Voltage 100 gives 700 V.
                            t.Parameter.ParametersObjects[0].ParameterValue =
                                (7 * Voltage);
                            t.Parameter.ParametersObjects[0].Option.OptionValue = "V";

                            // Parameter slot 1 gets the value 10, and its unit keeps whatever
                            // SURG() sets. Every iteration uses the form's HighTerminal and
                            // LowTerminal, so all entries carry the same settings.
                            t.Parameter.ParametersObjects[1].ParameterValue = 10;
                            t.Limit.Minimum = 1f;
                            t.Limit.MinimumUnit.OptionValue = "mVsec";
                            t.Limit.Maximum = (float)1;
                            t.Limit.MaximumUnit.OptionValue = "kVsec";
                            t.Terminals.HighTerminal = HighTerminal;
                            t.Terminals.LowTerminal = LowTerminal;

                            testObject = t;
                            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT5(test, testObject));
                        }
                        break;
                    case EnumTestType.CTM:
                    case EnumTestType.CTP:
                        // CTM and CTP share a single TR probe between the form's primary and
                        // secondary terminal pairs. Slots 0 and 1 take the primary pair, and slot
                        // 2 takes the secondary pair.
                        var T = testInstance.TR();
                        T.Integration.IntegrationValue = EnumIntegration.Medium;
                        T.Limit.Primary = 1F;
                        T.Limit.Secondary = 100000F;
                        T.Terminals[0].HighTerminal = PrimaryHighTerminal;
                        T.Terminals[0].LowTerminal = PrimaryLowTerminal;
                        T.Terminals[1].HighTerminal = PrimaryHighTerminal;
                        T.Terminals[1].LowTerminal = PrimaryLowTerminal;

                        T.Terminals[2].HighTerminal = SecondaryHighTerminal;
                        T.Terminals[2].LowTerminal = SecondaryLowTerminal;
                        T.Parameter.ParametersObjects[0].ParameterValue = 1f;
                        T.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                        T.Parameter.ParametersObjects[1].ParameterValue = 1F;
                        T.Parameter.ParametersObjects[1].Option.OptionValue = "kHz";

                        testObject = T;
                        var command12 =
                            MeasureService
                                .GT12(EnumTestType.TR, testObject);
                        GetValuesAndUnits.MeasureCommand = command12;
                        GetValuesAndUnits.IsTestMeasureSuccess();
                        // One turns-ratio reading is taken at 1 V and 1 kHz. It is then passed to
                        // CTM or to CTP, together with the matching reference test.
                        var TMeasureValue = GetValuesAndUnits.GetTestMeasureValue();

                        // If the matching reference test is missing, the reading has already been
                        // taken but nothing is generated for that type.
                        if (test == EnumTestType.CTM)
                        {
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTM))
                            {
                                AutoProgramService.CTM("General", PrimaryHighTerminal, PrimaryLowTerminal, SecondaryHighTerminal, SecondaryLowTerminal, TMeasureValue, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.CTM).Test);
                            }
                        }
                        else if (test == EnumTestType.CTP)
                        {
                            if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.CTP))
                            {
                                AutoProgramService.CTP("General", PrimaryHighTerminal, PrimaryLowTerminal, SecondaryHighTerminal, SecondaryLowTerminal, TMeasureValue, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.CTP).Test);
                            }
                        }
                        break;
                    case EnumTestType.L2:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            var t = testInstance.L2();
                            t.Integration.IntegrationValue = EnumIntegration.Slow;
                            t.Limit.NominalRatio = 1;
                            t.Limit.NegativeError = 1;
                            t.Limit.PositiveError = 1;

                            t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                            t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                            // The frequency goes in parameter slot 2 and equals a third of RF in
                            // RF's prefix. For example, RF 30 with "k" gives 10 kHz. If no LS
                            // filter pass has set RF earlier, the current field values are used.
                            t.Parameter.ParametersObjects[2].ParameterValue = (float)(RF / 3);
                            t.Parameter.ParametersObjects[2].Option.OptionValue = RFUnit + "Hz";

                            // L2() already holds the X and Y terminals; they are filled here.
                            ITerminalHighAndLow b = t.Terminals[0];
                            // Every iteration measures winding 0 against winding 1, so the L2 case
                            // needs at least two paired windings.
                            b.HighTerminal = windingGroupedByNodes[0].Node1;
                            b.LowTerminal = windingGroupedByNodes[0].Node2;
                            b = t.Terminals[1];
                            b.HighTerminal = windingGroupedByNodes[1].Node1;
                            b.LowTerminal = windingGroupedByNodes[1].Node2;

                            testObject = t;
                            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT8(test, testObject));
                        }
                        break;
                    case EnumTestType.C:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            // Only the first winding is tested at three times RF. All later
                            // windings use ten times RF, in both cases in RF's prefix.
                            if (i == 0)
                            {
                                var t = testInstance.C();
                                t.Integration.IntegrationValue = EnumIntegration.Slow;
                                t.Limit.Minimum = 0.1f;
                                t.Limit.MinimumUnit.OptionValue = "pF";
                                t.Limit.Maximum = 1000f;
                                t.Limit.MaximumUnit.OptionValue = "uF";
                                t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                // Example: RF 30 with "k" gives 90 kHz here and 300 kHz for later
                                // windings. The cap applies to the number itself, so with a "k"
                                // prefix it means 1000000 kHz.
                                float C20 = (float)(RF * 3);
                                if (C20 > 1000000)
                                {
                                    C20 = 1000000;
                                }
                                t.Parameter.ParametersObjects[1].ParameterValue = C20;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = RFUnit + "Hz";

                                // C() already holds the high and low terminals; they are filled here.
                                ITerminalAvailableAndUsed a = t.Terminals[0];
                                // In each slot, Used takes the winding node; Available and Note
                                // are cleared, and Label names the slot.
                                a.Available = "";
                                a.Label = "High Terminals";
                                a.Note = "";
                                var e = windingGroupedByNodes[i].Node1;
                                a.Used = e;
                                a = t.Terminals[1];
                                a.Available = "";
                                a.Label = "Low Terminals";
                                a.Note = "";
                                e = windingGroupedByNodes[i].Node2;
                                a.Used = e;

                                testObject = t;
                                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT10(test, testObject));
                            }
                            else
                            {
                                var t = testInstance.C();
                                t.Integration.IntegrationValue = EnumIntegration.Slow;
                                t.Limit.Minimum = 0.1f;
                                t.Limit.MinimumUnit.OptionValue = "pF";
                                t.Limit.Maximum = 1000f;
                                t.Limit.MaximumUnit.OptionValue = "uF";
                                t.Parameter.ParametersObjects[0].ParameterValue = 1f;
                                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                                float C2 = (float)(RF * 10);
                                if (C2 > 1000000)
                                {
                                    C2 = 1000000;
                                }
                                t.Parameter.ParametersObjects[1].ParameterValue = C2;
                                t.Parameter.ParametersObjects[1].Option.OptionValue = RFUnit + "Hz";

                                // C() already holds the high and low terminals; they are filled here.
                                ITerminalAvailableAndUsed a = t.Terminals[0];
                                a.Available = "";
                                a.Label = "High Terminals";
                                a.Note = "";
                                var e = windingGroupedByNodes[i].Node1;
                                a.Used = e;
                                a = t.Terminals[1];
                                a.Available = "";
                                a.Label = "Low Terminals";
                                a.Note = "";
                                e = windingGroupedByNodes[i].Node2;
                                a.Used = e;

                                testObject = t;
                                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT10(test, testObject));
                            }
                        }
                        break;
                    case EnumTestType.ILK:
                        // An ILK entry is generated only when an ILK reference test exists;
                        // otherwise nothing happens.
                        if (_testTakenGeneral.Exists(x => x.EnmTestType == EnumTestType.ILK))
                        {
                            AutoProgramService.ILK("General", _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.ILK).Test);
                        }
                        break;
                    case EnumTestType.HPF:
                        for (int i = 0; i < totalLoop; i++)
                        {
                            // The HPF helper is called once per index i with the form's left,
                            // right and screen lists and the HPF reference test. It needs that
                            // reference to exist.
                            AutoProgramService.HPF("General", lsLeft, lsRight, lsScreen, _testTakenGeneral.First(x => x.EnmTestType == EnumTestType.HPF).Test, i);
                        }
                        break;
                }
            }
            // The program is downloaded only after every test type has been processed. Any
            // exception before this point means nothing is downloaded. The tester gets a program
            // whose [Listing] holds the generated General tests.
            var program = new TestProgramService();
            // Each entry's FileOutput becomes one line of the General listing, in the order the
            // entries were added.
            program.ListingGeneral.Value = string.Join(Environment.NewLine, GlobalVariableService.TestTakenListGeneral.Select(x => x.FileOutput));
            GlobalVariableService.FileOutput = program.GetTestProgramOutput();
            // DownloadPrograms sends the output stored in GlobalVariableService.FileOutput just
            // before.
            DownloadPrograms();
        }
        catch (Exception ex)
        {
            // On failure Error is set to false, then the exception message is shown. After Wait,
            // HideMsgEnableBtn restores the form.
            Error = false;
            var message = ex.Message;
            SetMessage(message);
            Wait();
            HideMsgEnableBtn();
        }
    }
}
