using System.Collections.Generic;
using System.Linq;
using Model.Enums;
using Model.Schematic;
using SchematicDefinition;
using Service;
using Service.TestOuput;
using Service.TestType;

namespace BranoRex.Menu.Program.AutoProgram
{
    /// <summary>
    /// Builds the auto program's tests from the schematic's windings and the reference tests that
    /// the wizard's pages made, and adds them to the General list. The listing argument names the
    /// list; the wizard fills only "General".
    /// </summary>
    public class AutoProgramService
    {
        /// <summary>
        /// One entry per terminal of every schematic part, in part order: Id is the part number,
        /// Value the terminal name and EnmPlatformSide the side of the core the part is drawn on.
        /// </summary>
        public static List<WindingAndSide> GetTerminalWindings()
        {
            List<WindingAndSide> windings = new List<WindingAndSide>();
            foreach (var part in GlobalVariableService.Schematic.Parts)
            {
                foreach (var node in part.Nodes)
                {
                    windings.Add(new WindingAndSide
                    {
                        Id = node.PartNumber.ToString(),
                        Value = node.Name,
                        EnmPlatformSide = node.CoreSide == CoreSide.Left ? EnumPlatformSide.LEFT : EnumPlatformSide.RIGHT
                    });
                }
            }
            return windings;
        }

        /// <summary>
        /// IR between the windings of one side: each winding but the last against all the windings
        /// after it, so two windings give one test and three give two.
        /// </summary>
        public static void IR_Interwinding(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped)
        {
            for (int i = 0; i < windingGrouped.Count - 1; i++)
            {
                var t = new TestInstance().IR();
                t.Terminals[0].Used = Terminals(windings, windingGrouped.Skip(i).Take(1));
                t.Terminals[1].Used = Terminals(windings, windingGrouped.Skip(i + 1));
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.IR, t));
            }
        }

        /// <summary>
        /// One IR test across the core: the left windings against the right windings.
        /// </summary>
        public static void IR_CrossCore(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped)
        {
            var t = new TestInstance().IR();
            t.Terminals[0].Used = Terminals(windings, windingGrouped.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT));
            t.Terminals[1].Used = Terminals(windings, windingGrouped.Where(x => x.EnmPlatformSide == EnumPlatformSide.RIGHT));
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.IR, t));
        }

        public static void HPAC(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped, dynamic reference, EnumTestType testType, string partType, bool useSCRNorCORE)
        {
            Hipot(windings, windingGrouped, reference, testType, useSCRNorCORE);
        }

        public static void HPDC(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped, dynamic reference, EnumTestType testType, string partType, bool useSCRNorCORE)
        {
            Hipot(windings, windingGrouped, reference, testType, useSCRNorCORE);
        }

        /// <summary>
        /// One hipot test with the stress page's settings: the left windings against the right
        /// windings, and against the screens and cores too when useSCRNorCORE is set.
        /// </summary>
        private static void Hipot(List<WindingAndSide> windings, List<WindingGrouped> windingGrouped, dynamic reference, EnumTestType testType, bool useSCRNorCORE)
        {
            var t = NewTest(testType, reference);
            t.Terminals[0].Used = Terminals(windings, windingGrouped.Where(x => x.EnmPlatformSide == EnumPlatformSide.LEFT));
            var low = windings.Where(x => windingGrouped.Any(g => g.Id == x.Id && g.EnmPlatformSide == EnumPlatformSide.RIGHT)
                || (useSCRNorCORE && (x.Value.Contains("SCRN") || x.Value.Contains("CORE")))).Select(x => x.Value);
            t.Terminals[1].Used = string.Join(";", low);
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(testType, t));
        }

        /// <summary>
        /// The magnetising current of the input winding, as the input page set it.
        /// </summary>
        public static void MAGI(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped, dynamic reference)
        {
            var t = NewTest(EnumTestType.MAGI, reference);
            t.Terminals.HighTerminal = reference.Terminals.HighTerminal;
            t.Terminals.LowTerminal = reference.Terminals.LowTerminal;
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT21(EnumTestType.MAGI, t));
        }

        /// <summary>
        /// One open circuit voltage test per other winding, energised as the MAGI reference test:
        /// its voltage and frequency on its terminals. With useMagiLowTerminal the measured low
        /// terminal is the energised one.
        /// </summary>
        public static void VOC(string listing, List<WindingAndSide> windings, List<WindingGrouped> windingGrouped, dynamic magi, string partType, bool useMagiLowTerminal)
        {
            string high = magi.Terminals.HighTerminal;
            string low = magi.Terminals.LowTerminal;
            foreach (var winding in windingGrouped.Where(x => x.Node1 != high && x.Node2 != high))
            {
                var t = new TestInstance().VOC();
                t.Parameter.ParametersObjects[0].ParameterValue = magi.Parameter.ParametersObjects[0].ParameterValue;
                t.Parameter.ParametersObjects[0].Option.OptionValue = "V";
                t.Parameter.ParametersObjects[1].ParameterValue = magi.Parameter.ParametersObjects[0].ParameterValue;
                t.Parameter.ParametersObjects[2].ParameterValue = magi.Parameter.ParametersObjects[1].ParameterValue;
                t.Terminals[0].HighTerminal = high;
                t.Terminals[0].LowTerminal = low;
                t.Terminals[1].HighTerminal = winding.Node1;
                t.Terminals[1].LowTerminal = useMagiLowTerminal ? low : winding.Node2;
                GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT14(EnumTestType.VOC, t));
            }
        }

        /// <summary>
        /// The CT ratio test with the CT page's settings; its ratio is the measured turns ratio to 1,
        /// within 5 %.
        /// </summary>
        public static void CTM(string listing, string primaryHigh, string primaryLow, string secondaryHigh, string secondaryLow, float ratio, dynamic reference)
        {
            var t = NewTest(EnumTestType.CTM, reference);
            SetTerminals(t, primaryHigh, primaryLow, secondaryHigh, secondaryLow);
            t.Limit.Primary = ratio;
            t.Limit.Secondary = 1;
            t.Limit.NegativeErrorPercent = 5;
            t.Limit.PositiveErrorPercent = 5;
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT13(EnumTestType.CTM, t));
        }

        /// <summary>
        /// The CT phase test with the CT page's settings; the learning run sets its limits.
        /// </summary>
        public static void CTP(string listing, string primaryHigh, string primaryLow, string secondaryHigh, string secondaryLow, float ratio, dynamic reference)
        {
            var t = NewTest(EnumTestType.CTP, reference);
            SetTerminals(t, primaryHigh, primaryLow, secondaryHigh, secondaryLow);
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT29(EnumTestType.CTP, t));
        }

        /// <summary>
        /// The leakage current test as the input page set it: the signal windings against the
        /// screen.
        /// </summary>
        public static void ILK(string listing, dynamic reference)
        {
            var t = NewTest(EnumTestType.ILK, reference);
            t.Terminals[0].Used = reference.Terminals[0].Used;
            t.Terminals[1].Used = reference.Terminals[1].Used;
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT2(EnumTestType.ILK, t));
        }

        /// <summary>
        /// The filter hipot of pass index: the first pass puts the left windings against the right
        /// windings and the screens, every later pass all windings against the screens.
        /// </summary>
        public static void HPF(string listing, List<string> left, List<string> right, List<string> screen, dynamic reference, int index)
        {
            var t = NewTest(EnumTestType.HPF, reference);
            t.Terminals[0].Used = string.Join(";", index == 0 ? left : left.Concat(right));
            t.Terminals[1].Used = string.Join(";", index == 0 ? right.Concat(screen) : screen);
            GlobalVariableService.TestTakenListGeneral.Add(TestTakenOutput.GT23(EnumTestType.HPF, t));
        }

        /// <summary>
        /// The terminals of the given windings, joined by ';' as ITerminalAvailableAndUsed.Used
        /// holds them.
        /// </summary>
        private static string Terminals(List<WindingAndSide> windings, IEnumerable<WindingGrouped> windingGrouped)
        {
            var ids = windingGrouped.Select(x => x.Id).ToList();
            return string.Join(";", windings.Where(x => ids.Contains(x.Id)).Select(x => x.Value));
        }

        private static void SetTerminals(dynamic t, string primaryHigh, string primaryLow, string secondaryHigh, string secondaryLow)
        {
            t.Terminals[0].HighTerminal = primaryHigh;
            t.Terminals[0].LowTerminal = primaryLow;
            t.Terminals[1].HighTerminal = secondaryHigh;
            t.Terminals[1].LowTerminal = secondaryLow;
        }

        /// <summary>
        /// A new default test of testType (TestInstance's method of that name) with the reference
        /// test's parameter values, units and integration, so that generated tests share no parts.
        /// </summary>
        private static dynamic NewTest(EnumTestType testType, dynamic reference)
        {
            var testInstance = new TestInstance();
            dynamic t = testInstance.GetType().GetMethod(testType.ToString()).Invoke(testInstance, null);
            for (int i = 0; i < t.Parameter.ParametersObjects.Count; i++)
            {
                t.Parameter.ParametersObjects[i].ParameterValue = reference.Parameter.ParametersObjects[i].ParameterValue;
                t.Parameter.ParametersObjects[i].Option.OptionValue = reference.Parameter.ParametersObjects[i].Option.OptionValue;
            }
            if (t.Integration != null && reference.Integration != null)
            {
                t.Integration.IntegrationValue = reference.Integration.IntegrationValue;
            }
            return t;
        }
    }
}
