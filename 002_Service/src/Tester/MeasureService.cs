/*
 * Turns test definitions into comma-separated measurement command strings, and runs a measurement
 * with one of them. Each GT builder starts with the test type's enum name. It then appends
 * segments from the parameter, integration and other output services, and finally schematic node
 * numbers found by matching terminal names against GlobalVariableService.Schematic.Nodes. Measure
 * picks a builder from the test type, hands the string to a measurement dialogue and returns the
 * value the dialogue reports. All builders read the global schematic, and some read the external
 * source settings, so these must be loaded before a builder runs. Unit maps a test type to the
 * label of its measured quantity.
 */
using Model;
using Model.Enums;
using Model.TestType;
using Model.TestType.Interface;
using SchematicDefinition;
using Service.TestOuput;
using System.Linq;
using System.Text;

namespace Service.Tester
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own; everything a builder writes comes
    /// from its arguments or from GlobalVariableService. Every builder ends with Replace(", ",
    /// ","). Segments from the output services may therefore carry a space after their commas
    /// without changing the final command.
    /// </summary>
    public class MeasureService
    {

        /// <summary>
        /// Chooses a command builder from enumTestType, passes the built string to a new
        /// measurement dialogue and returns the value the dialogue reports. A type with no case in
        /// the switch still reaches the dialogue, with an empty command. The test is taken as
        /// dynamic so one method can accept every test shape. The builder overload is therefore
        /// bound at run time, and a test object lacking the builder's interface fails at the call
        /// rather than at compile time.
        /// </summary>
        public static float Measure(EnumTestType enumTestType, dynamic test)
        {
            // Stays 0 when the dialogue does not report success, so callers see 0 both for an
            // unsuccessful measurement and for a reading of 0.
            float value = 0;
            string measureCommand = "";
            frmMeasurementDialogue frmMeasurementDialogue = new frmMeasurementDialogue();

            // Because test is dynamic, each GT call below is resolved at run time against the
            // object's actual type, and the result is converted to string on assignment.
            switch (enumTestType)
            {
                case EnumTestType.R:                                //Winding Resistance
                    measureCommand = GT4(enumTestType, test);
                    break;

                case EnumTestType.LS:                                       //Inductance 
                    measureCommand = GT1(enumTestType, test);
                    break;

                case EnumTestType.TR:                                  //Inductance Ratio
                    measureCommand = GT12(enumTestType, test);
                    break;

                // IR and IRF fall through to the same builder; their strings still differ because
                // GT2 writes the test type name first.
                case EnumTestType.IR:                 //Residual Resistance  - No Integration
                case EnumTestType.IRF:                               //Matching Resistance
                    measureCommand = GT2(enumTestType, test);
                    break;

                // These three types share GT23 and are told apart only by the type name at the
                // start of the string.
                case EnumTestType.HPDC:                                   //Open Resistance
                case EnumTestType.HPAC:                              //Toroidal Capacitance
                case EnumTestType.HPF:                                   //Capacitance Cxx
                    measureCommand = GT23(enumTestType, test);
                    break;

                //new tests added
                case EnumTestType.MAGI:                           //ACW Current
                    measureCommand = GT21(enumTestType, test);
                    break;

                case EnumTestType.VOC:                           //ACW Measure Voltage
                    measureCommand = GT14(enumTestType, test);
                    break;
            }

            // The command is assigned before the success check, and the value is read only after
            // that check has returned true.
            frmMeasurementDialogue.MeasureCommand = measureCommand;

            if (frmMeasurementDialogue.IsTestMeasureSuccess())
            {
                value = frmMeasurementDialogue.GetTestMeasureValue();
            }

            return value;
        }


        /// <summary>
        /// Runs the same per-type dispatch as Measure but never creates a dialogue. The two
        /// switches are separate copies, so a test type added to one must also be added to the
        /// other for both to build its command.
        /// </summary>
        public static float MeasureValues(EnumTestType enumTestType, dynamic test)
        {
            float value = 10;
            string measureCommand = "";

            switch (enumTestType)
            {
                case EnumTestType.R:                                //Winding Resistance
                    measureCommand = GT4(enumTestType, test);
                    break;

                case EnumTestType.LS:                                       //Inductance
                    measureCommand = GT1(enumTestType, test);
                    break;

                case EnumTestType.TR:                                  //Inductance Ratio
                    measureCommand = GT12(enumTestType, test);
                    break;

                case EnumTestType.IR:                 //Residual Resistance  - No Integration
                case EnumTestType.IRF:                               //Matching Resistance
                    measureCommand = GT2(enumTestType, test);
                    break;

                case EnumTestType.HPDC:                                   //Open Resistance
                case EnumTestType.HPAC:                              //Toroidal Capacitance
                case EnumTestType.HPF:                                   //Capacitance Cxx
                    measureCommand = GT23(enumTestType, test);
                    break;

                //new tests added
                case EnumTestType.MAGI:                           //ACW Current
                    measureCommand = GT21(enumTestType, test);
                    break;

                case EnumTestType.VOC:                           //ACW Measure Voltage
                    measureCommand = GT14(enumTestType, test);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Builds the command for single-pair tests in one of three layouts, picked by _testType.
        /// WATX and MAGX add external source settings before the parameters, and current
        /// transformer settings plus a closing 0 field after the nodes. Every other type gets a V
        /// or C signal field and ends at the low node. In each layout the high node comes before
        /// the low node.
        /// </summary>
        public static string GT1(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Inductance
            StringBuilder _finalGT = new StringBuilder();
            if (_testType == EnumTestType.WATX)
            {
                _finalGT.Append(_testType);
                // External source settings are read from GlobalVariableService when the command is
                // built, so a change there affects the next command built.
                _finalGT.Append("," + GlobalVariableService.ExternalSource.Type);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                // The parameter segment is compacted here and again by the final Replace; both
                // passes remove the same comma-space pairs.
                _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                // Node numbers are bytes. FirstOrDefault yields the first node whose name matches,
                // and 0 when no node has that name, so a terminal missing from the schematic
                // writes 0 instead of failing.
                byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                _finalGT.Append($",{highVal}");
                _finalGT.Append($",{lowVal}");
                _finalGT.Append("," + GlobalVariableService.ExternalSource.CurrentTransformer);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio);
                // A constant 0 closes the WATX layout, after the transformer turns ratio.
                _finalGT.Append(",0");
            }
            else if (_testType == EnumTestType.MAGX)
            {
                _finalGT.Append(_testType);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.Type);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                // MAGX differs from WATX only by this fixed R field between the parameter and
                // integration segments.
                _finalGT.Append(",R");
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                _finalGT.Append($",{highVal}");
                _finalGT.Append($",{lowVal}");
                _finalGT.Append("," + GlobalVariableService.ExternalSource.CurrentTransformer);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio);
                _finalGT.Append(",0");
            }
            else
            {
                _finalGT.Append(_testType);
                var tempValue = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
                tempValue = tempValue == "V" ? ",V" : ",C";

                _finalGT.Append(tempValue);
                _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
                _finalGT.Append($",{highVal}");
                _finalGT.Append($",{lowVal}");

            }
            // Removes one space after each comma across the whole string, so "LS,V, 1, 2,3,4"
            // becomes "LS,V,1,2,3,4". A comma followed by two spaces keeps one of them, because
            // Replace makes a single left-to-right pass.
            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Builds the command for tests whose terminals are given as lists of names. After the type
        /// and parameters comes one comma-led field per terminal entry, holding that entry's node
        /// numbers separated by spaces.
        /// </summary>
        public static string GT2(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
        {
            // Matching Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            // The integration segment is written only when the test has one; otherwise the
            // terminal fields follow the parameters directly.
            if (_test.Integration is not null)
            {
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            }

            // Example: two entries with Used "A;B" and "C", where the schematic maps A to 1, B to
            // 2 and C to 5, add ",1 2,5".
            foreach (ITerminalAvailableAndUsed item in _test.Terminals)
            {
                // Split keeps empty pieces, so doubled or trailing semicolons add names that match
                // no node, and those are written as 0.
                var terminalsUsed = item.Used.Split(';');
                StringBuilder terminalsNode = new StringBuilder();

                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    byte terminalLoc = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    // The first node opens a new field with a comma, and later nodes join it with
                    // a space. The final Replace leaves those spaces alone because they do not
                    // follow a comma.
                    if (i == 0)
                    {
                        _finalGT.Append($",{terminalLoc}");
                    }
                    else
                    {
                        _finalGT.Append($" {terminalLoc}");
                    }
                }
            }
            string finalGT = _finalGT.ToString().Replace(", ", ",");
            return finalGT;
        }

        /// <summary>
        /// Writes only the type, the integration segment and the high and low node, with no
        /// parameter segment; high node 3 and low node 4 end the string with ",3,4".
        /// </summary>
        public static string GT4(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Winding Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes the type, then a parameter segment built by ParameterMeasureOutput with the
        /// argument "0", then the high and low node; there is no integration segment.
        /// </summary>
        public static string GT5(EnumTestType _testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Winding Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterMeasureOutput(_test.Parameter, "0"));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Expects at least two terminal pairs and uses only the first two. After the type and
        /// integration segment it writes high then low of pair 0, then high then low of pair 1.
        /// Parameters and the XY limits are not written.
        /// </summary>
        public static string GT7(EnumTestType _testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> _test)
        {
            // Matching Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            // A name in either pair that matches no schematic node is written as 0, as in the
            // single-pair builders.
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte high2Val = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte low2Val = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");
            _finalGT.Append($",{high2Val}");
            _finalGT.Append($",{low2Val}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Like GT7, but adds a signal prefix field and a parameter segment from
        /// ParameterMeasureOutput with the argument "*". The prefix is written exactly as
        /// SignalParameterPrefixMeasureOutput returns it, without the V or C rule used in GT1, GT9
        /// and GT24.
        /// </summary>
        public static string GT8(EnumTestType _testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
        {
            // Matching Ratio
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            var abcValue = "," + SecondArgumentOutputService.SignalParameterPrefixMeasureOutput(_test.Parameter);
            _finalGT.Append(abcValue);
            _finalGT.Append(ParameterOutputService.ParameterMeasureOutput(_test.Parameter, "*"));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte high2Val = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte low2Val = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");
            _finalGT.Append($",{high2Val}");
            _finalGT.Append($",{low2Val}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Combines two fixed pairs with a name list. After the V or C field, parameters and
        /// integration, it writes four nodes from Terminals[0] and Terminals[1], then one field
        /// holding the Used names of TerminalAvailableAndUsed.
        /// </summary>
        public static string GT9(EnumTestType _testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Inductance Peek
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            var abcValue = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
            abcValue = abcValue == "V" ? ",V" : ",C";

            _finalGT.Append(abcValue);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            byte highVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal1}");
            _finalGT.Append($",{lowVal1}");
            _finalGT.Append($",{highVal2}");
            _finalGT.Append($",{lowVal2}");

            // Example: Used "X;Y", with X on node 7 and Y on node 8, ends the string with ",7 8",
            // the nodes joined by a space as in GT2.
            var terminalsUsed = _test.TerminalAvailableAndUsed.Used.Split(';');

            StringBuilder terminalsNode = new StringBuilder();

            for (int i = 0; i < terminalsUsed.Length; i++)
            {
                byte terminalLoc = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();

                if (i == 0)
                {
                    _finalGT.Append($",{terminalLoc}");
                }
                else
                {
                    _finalGT.Append($" {terminalLoc}");
                }
            }

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Same layout as GT2, except that the integration segment is appended without a null
        /// check.
        /// </summary>
        public static string GT10(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Open Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            foreach (ITerminalAvailableAndUsed item in _test.Terminals)
            {
                var terminalsUsed = item.Used.Split(';');
                StringBuilder terminalsNode = new StringBuilder();

                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    byte terminalLoc = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        _finalGT.Append($",{terminalLoc}");
                    }
                    else
                    {
                        _finalGT.Append($" {terminalLoc}");
                    }
                }
            }
            string finalGT = _finalGT.ToString().Replace(", ", ",");
            return finalGT;
        }

        /// <summary>
        /// Produces the same layout as GT10; the nominal ratio limit type appears only in the
        /// signature, and no limit values are written.
        /// </summary>
        public static string GT11(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> _test)
        {
            // Turns Ratio
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            foreach (ITerminalAvailableAndUsed item in _test.Terminals)
            {
                var terminalsUsed = item.Used.Split(';');
                StringBuilder terminalsNode = new StringBuilder();

                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    byte terminalLoc = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        _finalGT.Append($",{terminalLoc}");
                    }
                    else
                    {
                        _finalGT.Append($" {terminalLoc}");
                    }
                }
            }

            string finalGT = _finalGT.ToString().Replace(", ", ",");
            return finalGT;
        }

        /// <summary>
        /// Expects at least three terminal pairs and writes six nodes after the parameter and
        /// integration segments: high then low for pairs 0, 1 and 2. Limits and polarity are not
        /// written.
        /// </summary>
        public static string GT12(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
        {
            // Inductance Ratio
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);

            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highVal3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal3 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal1}");
            _finalGT.Append($",{lowVal1}");
            _finalGT.Append($",{highVal2}");
            _finalGT.Append($",{lowVal2}");
            _finalGT.Append($",{highVal3}");
            _finalGT.Append($",{lowVal3}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes two terminal pairs after the parameter and integration segments. For every type
        /// except CTM, a field from VoltageSpecifiedOrAutoParameterPrefixFileOutput comes first.
        /// </summary>
        public static string GT13(EnumTestType _testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> _test)
        {
            // Polarity
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);

            // CTM leaves out the prefix field, so for CTM the parameter segment follows the type
            // name directly and every later field moves one place earlier.
            if (_testType != EnumTestType.CTM)
            {
                _finalGT.Append("," + SecondArgumentOutputService.VoltageSpecifiedOrAutoParameterPrefixFileOutput(_test.Parameter));
            }

            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            byte highVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte highVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();

            _finalGT.Append($",{highVal1}");
            _finalGT.Append($",{lowVal1}");
            _finalGT.Append($",{highVal2}");
            _finalGT.Append($",{lowVal2}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes two terminal pairs in the order primary high, primary low, secondary high,
        /// secondary low, with the measurement field between the parameter and integration
        /// segments. VOCX also writes external source type, voltage gain and manual trim tolerance
        /// after the type name, and a closing 0 after the nodes. Every other type uses the shorter
        /// layout.
        /// </summary>
        public static string GT14(EnumTestType _testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> _test)
        {
            // Turns Counter
            StringBuilder _finalGT = new StringBuilder();

            if (_testType == EnumTestType.VOCX)
            {
                _finalGT.Append(_testType);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.Type);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.VoltageGain);
                _finalGT.Append("," + GlobalVariableService.ExternalSource.ManualTrimTolerance);
                _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                var measurementValue = SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement);
                // Only an exact M is rewritten to R; any other measurement prefix is written
                // unchanged. The same rule is repeated in the else branch, so a change must be
                // made in both places.
                if (measurementValue == "M") measurementValue = "R";
                _finalGT.Append("," + measurementValue);
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte phasePri1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte phaseCommon1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
                byte secPhase2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte secCommon2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();

                _finalGT.Append($",{phasePri1}");
                _finalGT.Append($",{phaseCommon1}");
                _finalGT.Append($",{secPhase2}");
                _finalGT.Append($",{secCommon2}");
                _finalGT.Append(",0");
            }
            else
            {
                _finalGT.Append(_testType);
                _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
                var measurementValue = SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement);
                if (measurementValue == "M") measurementValue = "R";
                _finalGT.Append("," + measurementValue);
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
                byte phasePri1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte phaseCommon1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
                byte secPhase2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte secCommon2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();

                _finalGT.Append($",{phasePri1}");
                _finalGT.Append($",{phaseCommon1}");
                _finalGT.Append($",{secPhase2}");
                _finalGT.Append($",{secCommon2}");
            }
            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Expects at least three terminal pairs and writes six nodes: winding 1 high and low, then
        /// winding 2, then winding 3.
        /// </summary>
        public static string GT15(EnumTestType _testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Winding Balance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            byte winding1Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding1Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding3Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding3Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[2].LowTerminal).Select(t => t.Node).FirstOrDefault();

            _finalGT.Append($",{winding1Hi}");
            _finalGT.Append($",{winding1Lo}");
            _finalGT.Append($",{winding2Hi}");
            _finalGT.Append($",{winding2Lo}");
            _finalGT.Append($",{winding3Hi}");
            _finalGT.Append($",{winding3Lo}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes the first two terminals as explicit high and low node pairs, then appends the
        /// output of TerminalOutputService for the whole terminal list.
        /// </summary>
        public static string GT16(EnumTestType _testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Flux
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            // Each of the first two elements is cast to ITerminalHighAndLow, so an element that
            // does not implement that interface throws InvalidCastException here.
            byte winding1Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == ((ITerminalHighAndLow)_test.Terminals[0]).HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding1Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == ((ITerminalHighAndLow)_test.Terminals[0]).LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == ((ITerminalHighAndLow)_test.Terminals[1]).HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == ((ITerminalHighAndLow)_test.Terminals[1]).LowTerminal).Select(t => t.Node).FirstOrDefault();

            _finalGT.Append($",{winding1Hi}");
            _finalGT.Append($",{winding1Lo}");
            _finalGT.Append($",{winding2Hi}");
            _finalGT.Append($",{winding2Lo}");
            _finalGT.Append(TerminalOutputService.ITerminalInputAndOutputMeasureOutput(_test.Terminals));

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Single-pair layout with a reference impedance segment placed between the parameter and
        /// integration segments.
        /// </summary>
        public static string GT17(EnumTestType _testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> _test)
        {
            // General Binary
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(ReferenceImpedanceOutputService.ReferenceImpedanceFileOutput(_test.ReferenceImpedance));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");


            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes five nodes in fixed order: input high, input low, input common, then output high
        /// and output low.
        /// </summary>
        public static string GT18(EnumTestType _testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // D.C. Transfer (Ratio)
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte commonVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.InputTerminalWithCommon.CommonTerminal).Select(t => t.Node).FirstOrDefault();
            byte highVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.OutputTerminal.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.OutputTerminal.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");
            _finalGT.Append($",{commonVal}");
            _finalGT.Append($",{highVal2}");
            _finalGT.Append($",{lowVal2}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// For each terminal entry, writes five nodes. Terminal 1 high and the optional terminal
        /// share one field, separated by a space; then come terminal 1 low, terminal 2 high and
        /// terminal 2 low. The compensation segment follows all entries.
        /// </summary>
        public static string GT19(EnumTestType _testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Tach Non-Linearity
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            foreach (ITerminal2HighAndLowWithOptional terminal in _test.Terminals)
            {
                byte phasePri1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminal.Terminal1.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte phaseCommon1 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminal.OptionalTerminal.Value).Select(t => t.Node).FirstOrDefault();
                byte secPhase2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminal.Terminal1.LowTerminal).Select(t => t.Node).FirstOrDefault();
                byte secCommon2 = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminal.Terminal2.HighTerminal).Select(t => t.Node).FirstOrDefault();
                byte secCommonLast = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminal.Terminal2.LowTerminal).Select(t => t.Node).FirstOrDefault();

                // These appends put a space after each comma, which the final Replace removes.
                // Nodes 3, 7, 4, 5 and 6 give ", 3 7, 4, 5, 6" and then ",3 7,4,5,6".
                _finalGT.Append($", {phasePri1} {phaseCommon1}");
                _finalGT.Append($", {secPhase2}");
                _finalGT.Append($", {secCommon2}");
                _finalGT.Append($", {secCommonLast}");
            }

            // GT19 is the only builder here that writes a compensation segment, and it comes last
            // so it follows every terminal field.
            _finalGT.Append(CompensationOutputService.CompensationAnyFileOutput(_test.Compensation));

            string finalGT = _finalGT.ToString().Replace(", ", ",");
            return finalGT;
        }

        /// <summary>
        /// Single-pair layout with a measurement field between the parameter and integration
        /// segments. Unlike GT14, the measurement prefix is written as returned, with no M to R
        /// rewrite.
        /// </summary>
        public static string GT21(EnumTestType _testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> _test)
        {
            // ACW
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append("," + SecondArgumentOutputService.MeasurementPrefixFileOutput(_test.Measurement));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));

            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// The body matches GT2: integration is written only when present, followed by one
        /// space-joined node field per terminal entry.
        /// </summary>
        public static string GT23(EnumTestType _testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> _test)
        {
            // Open Resistance, Capacitance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            if (_test.Integration is not null)
            {
                _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            }

            foreach (ITerminalAvailableAndUsed item in _test.Terminals)
            {
                var terminalsUsed = item.Used.Split(';');
                StringBuilder terminalsNode = new StringBuilder();

                for (int i = 0; i < terminalsUsed.Length; i++)
                {
                    byte terminalLoc = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == terminalsUsed[i]).Select(t => t.Node).FirstOrDefault();
                    if (i == 0)
                    {
                        _finalGT.Append($",{terminalLoc}");
                    }
                    else
                    {
                        _finalGT.Append($" {terminalLoc}");
                    }
                }
            }
            string finalGT = _finalGT.ToString().Replace(", ", ",");
            return finalGT;
        }

        /// <summary>
        /// Same as GT4, but with a parameter segment before the integration segment.
        /// </summary>
        public static string GT25(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Open Resistance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Same layout as the default branch of GT1: type, V or C field, parameters, integration,
        /// then high and low node.
        /// </summary>
        public static string GT24(EnumTestType _testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // CMR
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            var abcValue = SecondArgumentOutputService.SignalParameterPrefixFileOutput(_test.Parameter);
            abcValue = abcValue == "V" ? ",V" : ",C";

            _finalGT.Append(abcValue);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter).Replace(", ", ","));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte highVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte lowVal = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals.LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{highVal}");
            _finalGT.Append($",{lowVal}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Writes two terminal pairs, high then low of winding 1 and then of winding 2. It expects
        /// at least two entries and ignores any beyond them.
        /// </summary>
        public static string GT26(EnumTestType _testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> _test)
        {
            // Leakage Inductance
            StringBuilder _finalGT = new StringBuilder();
            _finalGT.Append(_testType);
            _finalGT.Append(ParameterOutputService.ParameterFileOutput(_test.Parameter));
            _finalGT.Append(IntegrationOutputService.IntegrationFileOutput(_test.Integration));
            byte winding1Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding1Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[0].LowTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Hi = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].HighTerminal).Select(t => t.Node).FirstOrDefault();
            byte winding2Lo = GlobalVariableService.Schematic.Nodes.Where(t => t.Name == _test.Terminals[1].LowTerminal).Select(t => t.Node).FirstOrDefault();
            _finalGT.Append($",{winding1Hi}");
            _finalGT.Append($",{winding1Lo}");
            _finalGT.Append($",{winding2Hi}");
            _finalGT.Append($",{winding2Lo}");

            return _finalGT.ToString().Replace(", ", ",");
        }

        /// <summary>
        /// Returns the unit label for a test type from a fixed mapping. Several types share a
        /// label, and a type without a case returns an empty string.
        /// </summary>
        public static string Unit(EnumTestType TestType)
        {
            switch (TestType)
            {
                case EnumTestType.R:
                    return "Ohm";

                case EnumTestType.RLP:
                    return "Ohm";

                case EnumTestType.LS:
                    return "H";

                case EnumTestType.LP:
                    return "H";

                case EnumTestType.LSB:
                    return "H";

                case EnumTestType.LPB:
                    return "H";

                case EnumTestType.LSBX:
                    return "H";

                case EnumTestType.RLS:
                    return "Ohm";

                case EnumTestType.Z:
                    return "Ohm";

                case EnumTestType.R2:
                    return "Ohm";

                case EnumTestType.ZB:
                    return "Ohm";

                case EnumTestType.LVOC:
                    return "V";

                case EnumTestType.MAGI:
                    return "A";

                case EnumTestType.VOC:
                    return "V";

                case EnumTestType.WATT:
                    return "W";

                case EnumTestType.MAGX:
                    return "A";

                case EnumTestType.VOCX:
                    return "V";

                case EnumTestType.WATX:
                    return "W";

                case EnumTestType.LL:
                    return "H";

                case EnumTestType.LPBX:
                    return "H";

                case EnumTestType.ZBX:
                    return "Ohm";

                case EnumTestType.VS:
                    return "Vsec";

                case EnumTestType.MAGP:
                    return "A";

                case EnumTestType.VOCP:
                    return "V";

                case EnumTestType.WATP:
                    return "W";
            }
            return "";
        }
    }
}
