using Model.Enums;
using Model.TestType.Interface;
using SchematicDefinition;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Service.TestType
{
    /// <summary>
    /// The class declares no fields, so each call works only on its arguments, the object it fills
    /// and the schematic held by GlobalVariableService.
    /// </summary>
    public class TestTypesGroupingService
    {
        #region Group 1
        /// <summary>
        /// Reads in order: one line per parameter, integration, high and low terminal, user offset,
        /// the limit lines chosen by an indicator letter, then one line per compensation object.
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT1(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // The cast throws InvalidCastException when specificTest does not implement this exact
            // interface; the same object is filled in place and returned at the end.
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = 0;
            int li = 1;

            #region Special Use Variables
            string sTestSignalType = string.Empty;
            string sParamRefeImpType = string.Empty;
            string sLimitOptionValueIndicator = string.Empty;
            int indxUserOffsetStart = l[li].Trim().Length;
            if (indxUserOffsetStart > 2)
            {
                // For a trimmed line such as 'CDP' the three letters become signal 'C', reference
                // 'D' and limit 'P'; with two letters 'DP' they fill reference and limit instead,
                // read from positions 0 and 1.
                sTestSignalType = l[li].Trim()[i].ToString().ToUpper();
                sParamRefeImpType = l[li].Trim()[i + 1].ToString().ToUpper();
                sLimitOptionValueIndicator = l[li].Trim()[i + 2].ToString().ToUpper();
            }
            else
            {
                sParamRefeImpType = l[li].Trim()[i].ToString().ToUpper();
                sLimitOptionValueIndicator = l[li].Trim()[i + 1].ToString().ToUpper();
            }

            #endregion

            // Only signal letter 'C' maps to 'A'; every other letter, including the empty one from
            // a two-letter line, maps to 'V'. GetParameterObjects moves li past every parameter
            // line it consumes, so the reads below continue after them.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sTestSignalType == "C" ? "A" : "V" });
            // Integration sits on the line straight after the parameters, and the next two lines
            // are the high and the low terminal names, read in that order.
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            // Besides picking a default unit, the switch rejects any test type this group does not
            // handle, throwing with the InvalidTestType resource text before the user offset line
            // is read.
            switch (testType)
            {
                case EnumTestType.LS:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.LP:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.LSB:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.LPB:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.ZB:
                    sDefUnit = "mOhm";
                    break;
                case EnumTestType.LSBX:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.LPBX:
                    sDefUnit = "nH";
                    break;
                case EnumTestType.ZBX:
                    sDefUnit = "mOhm";
                    break;
                case EnumTestType.QL:
                    sDefUnit = "";
                    break;
                case EnumTestType.D:
                    sDefUnit = "";
                    break;
                case EnumTestType.RLS:
                    sDefUnit = "mOhm";
                    break;
                case EnumTestType.RLP:
                    sDefUnit = "mOhm";
                    break;
                case EnumTestType.MAGX:
                    sDefUnit = "mA";
                    break;
                case EnumTestType.WATX:
                    sDefUnit = "W";
                    break;
                case EnumTestType.ANGL:
                    sDefUnit = "Degs";
                    break;
                case EnumTestType.MAGP:
                    sDefUnit = "mA";
                    break;
                case EnumTestType.WATP:
                    sDefUnit = "W";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // Here GetUserOffset tests the letter taken from position 2 (or 1 on a two-letter
            // line) for 'A'; the letter before it is the one that selects the limit layout below.
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // The letter decides how many limit lines follow: P or D three, V two, G or L one. li
            // is passed by reference and ends on the last limit line read.
            GetLimitMinMax(test.Limit, ref li, l, sParamRefeImpType);
            // Compensation values take one line each, starting right after the last limit line, in
            // the order of the compensation object list.
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 2
        /// <summary>
        /// Handles terminals as used and available lists instead of named high and low pins: the
        /// two used lines are compared with the schematic, and every node neither line names
        /// becomes the available list for both terminals.
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> GT2(EnumTestType testType, dynamic specificTest, string[] l)
        {
            // The cast fails with InvalidCastException when the object is not of this group's
            // interface.
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)specificTest;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[1].ToString().ToUpper();
            #endregion

            // Passing null means no signal-type letters are supplied; GetParameterObjects indexes
            // this array only when a parameter whose label contains 'signal' consumes a line.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // The available list is computed before the two used lines are consumed, so li + 1 and
            // li + 2 here are exactly the lines the next two calls read. Both terminals get the
            // same available string.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[(li + 2)].TrimStart());
            // Spaces between node names become semicolons, the same separator the available list
            // uses, so both fields share one format.
            GetTerminalsAvailableAndUsed(test.Terminals[0], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            GetTerminalsAvailableAndUsed(test.Terminals[1], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            // Besides the default unit, the switch rejects any test type other than ILK, IR and
            // IRF by throwing with the InvalidTestType resource text.
            switch (testType)
            {
                case EnumTestType.ILK:
                    sDefUnit = "uA";
                    break;
                case EnumTestType.IR:
                    sDefUnit = "MOhms";
                    break;
                case EnumTestType.IRF:
                    sDefUnit = "MOhms";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // The user offset line comes right after the second used-terminal line.
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // GetLimitAny takes its start index by value and does not move li; only this
            // pre-increment advances the cursor, so the compensation reader below starts at the
            // line after the first limit line.
            GetLimitAny(test.Limit, ++li, l);
            // Compensation objects each read one line from the cursor position left above.
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 3
        public ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT3(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // No switch follows in this group, so the default unit stays empty and no test type is
            // rejected here.
            string sDefUnit = string.Empty;
            // i starts at -1, so the two pre-increments read letters 0 and 1 of the trimmed line.
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            // Computed before li moves, so li + 1 and li + 2 are the two used lines read next.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[(li + 2)].TrimStart());
            GetTerminalsAvailableAndUsed(test.Terminals[0], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            GetTerminalsAvailableAndUsed(test.Terminals[1], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);

            #region Special Use Variables
            // The user offset line follows the second used-terminal line and is trimmed before
            // parsing.
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // The first indicator letter picks how many limit lines are read: three for P or D,
            // two for V, one for G or L.
            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 4
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT4(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            // Only R and VS pass this guard; any other type throws with the InvalidTestType
            // resource text.
            switch (testType)
            {
                case EnumTestType.R:
                    sDefUnit = "mOhm";
                    break;
                case EnumTestType.VS:
                    sDefUnit = "uVs";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // The second indicator letter enables the offset only when it is 'A'.
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 5
        /// <summary>
        /// Parameters are read but there is no integration line: the high and low terminal lines
        /// follow the last parameter line directly.
        /// </summary>
        public ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT5(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // Letters 0 and 1 are the limit and user offset indicators, as in most groups.
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // null signal types: any parameter labelled with 'signal' that consumes a line would
            // index the array.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            // Only SURG passes this guard; other types throw before the user offset is read.
            switch (testType)
            {
                case EnumTestType.SURG:
                    sDefUnit = "mVsec";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 6
        public ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> GT6(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny>)specificTest;
            // With eight lines li starts at 5, so the number check and the first parameter read
            // look at l[6] onward.
            int li = l.Count() - 3;

            // No signal letters are passed, so the same null-array rule as in group 2 applies.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            return test;
        }
        #endregion

        #region Group 7
        /// <summary>
        /// Two high and low terminal pairs, X and Y, take four lines after integration; the limit
        /// is read as X and Y values with error percents.
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> GT7(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny>)specificTest;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[1].ToString().ToUpper();
            #endregion

            GetIntegration(test.Integration, l[++li]);
            // Terminals[0] and Terminals[1] each take a high line and then a low line, four lines
            // in all.
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            // Only R2 is accepted; any other type throws with the InvalidTestType resource text.
            string sDefUnit = string.Empty; ;
            switch (testType)
            {
                case EnumTestType.R2:
                    sDefUnit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // The user offset line follows the fourth terminal line.
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // Consumes exactly four lines: X value, Y value, negative and positive error percents.
            GetLimitMatchingXYResistance(test.Limit, ref li, l);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 8
        /// <summary>
        /// Three indicator letters; the first two each turn into a signal type, one for each
        /// signal-labelled parameter, in order.
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> GT8(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test = (ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // i starts at -1, so letters 0, 1 and 2 are read in that order.
            string sTestSignalType = l[li].Trim()[++i].ToString().ToUpper();
            string sParamRefeImpType = l[li].Trim()[++i].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // Two entries: the first serves the first signal-labelled parameter that reads a line,
            // the second the next one. 'C' gives 'A', anything else 'V'.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sTestSignalType == "C" ? "A" : "V", sParamRefeImpType == "C" ? "A" : "V" });
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty; ;
            switch (testType)
            {
                case EnumTestType.L2:
                    sDefUnit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMatchingNominalRatio(test.Limit, ref li, l);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 9
        /// <summary>
        /// Two high and low pairs are read like group 7, then one used-terminal line whose
        /// available list excludes those four pins as well.
        /// </summary>
        public ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT9(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // Letters 0, 1 and 2 are signal, limit and user offset indicators.
            string sTestSignalType = l[li].Trim()[++i].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // A single signal entry: 'C' gives 'A', anything else 'V'.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sTestSignalType == "C" ? "A" : "V" });
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            // Built after the four terminal lines are read, so li points at the last low terminal.
            // The five lines joined are the coming used line plus the four high and low names, and
            // all are removed from the schematic node list.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[li].TrimStart() + " " + l[(li - 1)].TrimStart() + " " + l[(li - 2)].TrimStart() + " " + l[(li - 3)].TrimStart());
            // This used line is the one at li + 1 included in the list above.
            GetTerminalsAvailableAndUsed(test.TerminalAvailableAndUsed, l[++li].Trim().Replace(" ", ";"), terminalsAvailable);

            string sDefUnit = string.Empty;
            // Only LL passes; other types throw with the InvalidTestType resource text.
            switch (testType)
            {
                case EnumTestType.LL:
                    sDefUnit = "nH";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 10
        /// <summary>
        /// Same layout as group 2 (integration plus two used-terminal lines) but with min and max
        /// limits chosen by the first indicator letter.
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> GT10(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // Computed before the used lines are consumed, so li + 1 and li + 2 refer to the two
            // lines read next.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[(li + 2)].TrimStart());
            GetTerminalsAvailableAndUsed(test.Terminals[0], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            GetTerminalsAvailableAndUsed(test.Terminals[1], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);

            #region Special Use Variables
            string sDefUnit = string.Empty; ;
            switch (testType)
            {
                case EnumTestType.C:
                    sDefUnit = "pF";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 11
        /// <summary>
        /// Reads four used-terminal lines in two pairs, each pair sharing its own available list,
        /// and a nominal-ratio limit.
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> GT11(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>)specificTest;
            // i starts at 0 here, so the single pre-increment reads letter 1.
            int i = 0;
            int li = 1;

            #region Special Use Variables
            // This letter only feeds GetUserOffset's 'A' test; the nominal ratio reader needs no
            // indicator.
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // Both available lists are computed before any used line is consumed: lines li + 1 and
            // li + 2 define the first pair's list, li + 3 and li + 4 the second's.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[(li + 2)].TrimStart());
            string terminals2Available = GetTerminalAvailableNodeNames(l[(li + 3)].TrimStart() + " " + l[(li + 4)].TrimStart());
            // Terminals 0 and 1 share the first available list; terminals 2 and 3 below share the
            // second.
            GetTerminalsAvailableAndUsed(test.Terminals[0], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            GetTerminalsAvailableAndUsed(test.Terminals[1], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            // The second pair uses the list built from its own two lines, so the nodes used by the
            // first pair can appear in it.
            GetTerminalsAvailableAndUsed(test.Terminals[2], l[++li].Trim().Replace(" ", ";"), terminals2Available);
            GetTerminalsAvailableAndUsed(test.Terminals[3], l[++li].Trim().Replace(" ", ";"), terminals2Available);

            #region Special Use Variables
            string sDefUnit = string.Empty; ;
            switch (testType)
            {
                case EnumTestType.C2:
                    sDefUnit = "Ratio [X/Y]";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMatchingNominalRatio(test.Limit, ref li, l);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 12
        /// <summary>
        /// Three high and low terminal pairs, then the user offset, a ratio-or-turns limit chosen
        /// by the first letter, a polarity line and compensation.
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> GT12(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // Letters 0 and 1 are read as limit and user offset indicators.
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);
            // The third pair brings the terminal lines to six, read in pair order.
            GetTerminalsHighAndLow(test.Terminals[2], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.TR:
                    sDefUnit = "";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // P reads a primary:secondary ratio line and two error lines, T reads four turns
            // lines; li ends on the last of them.
            GetLimitPrimarySecondaryRatioAndTurns(test.Limit, ref li, l, sLimitOptionValueIndicator);
            // The polarity line follows the limit lines directly and consumes one line.
            GetPolarity(test.Polarity.PolarityOptionValue, l[++li]);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 13
        /// <summary>
        /// Same reading order as group 12 but with two terminal pairs; the position of the
        /// indicator letters depends on the test type.
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> GT13(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test = (ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator, sUserOffsetIndicator;
            // For every type except CTM a leading letter is skipped by advancing i, and its value
            // is not kept. So CTM reads limit and offset from letters 0 and 1, the other types
            // from letters 1 and 2.
            if (testType != EnumTestType.CTM)
            {
                string sTestSignalType = l[li].Trim()[++i].ToString().ToUpper();
            }
            // i has already moved past the skipped letter when the type is not CTM.
            sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            sUserOffsetIndicator = sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.TRL:
                    sDefUnit = "";
                    break;
                case EnumTestType.CTM:
                    sDefUnit = "";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitPrimarySecondaryRatioAndTurns(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetPolarity(test.Polarity.PolarityOptionValue, l[++li]);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 14
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> GT14(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test = (ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // The whole lowered line is kept only to test its length and letters in the condition
            // below.
            string sTestSignalType = l[li].Trim().ToLower();
            string sMeasurementIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sParamRefeImpType = "";
            // A reference letter is read only when the line is exactly four characters and
            // contains 'c' or 'v' anywhere. For 'MPCA' the letters are measurement M, limit P,
            // reference C and offset A; for 'MPA' the offset is A at position 2 and the reference
            // stays empty.
            if (sTestSignalType.ToCharArray().Length == 4 && (sTestSignalType.Contains("c") || sTestSignalType.Contains("v")))
                sParamRefeImpType = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // Measurement is set from the first letter before any line is read, so it consumes no
            // line.
            GetMeasurement(test.Measurement.MeasurementOptionValue, sMeasurementIndicator);
            // An empty reference letter maps to 'V'.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sParamRefeImpType == "C" ? "A" : "V" });
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.LVOC:
                    sDefUnit = "mV";
                    break;
                case EnumTestType.VOC:
                    sDefUnit = "mV";
                    break;
                case EnumTestType.VOCX:
                    sDefUnit = "mV";
                    break;
                case EnumTestType.VOCP:
                    sDefUnit = "mV";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            // The polarity line comes right after the limit lines.
            GetPolarity(test.Polarity.PolarityOptionValue, l[++li]);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 15
        /// <summary>
        /// Reads two or three high and low terminal pairs depending on the test type, then user
        /// offset, min and max limits and compensation.
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT15(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // CTP reads two pairs and every other type three, so the position of the user offset
            // line depends on the type.
            if (testType == EnumTestType.CTP)
            {
                GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
                GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);
            }
            else
            {
                GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
                GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);
                GetTerminalsHighAndLow(test.Terminals[2], l[++li], l[++li]);
            }

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.PHAS:
                    sDefUnit = "Degs";
                    break;
                case EnumTestType.CTP:
                    sDefUnit = "Degs";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 16
        /// <summary>
        /// Besides two input and output terminal pairs, reads one resistance line per terminal,
        /// found after all four terminal lines.
        /// </summary>
        public ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> GT16(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            int termInpResIndx = li + 5, termOutResIndx = li + 6;
            // Each call reads a high and a low line by pre-increment and a resistance line by the
            // fixed index taken above.
            GetTerminalsInputAndOutput(test.Terminals[0], l[++li], l[++li], l[termInpResIndx]);
            GetTerminalsInputAndOutput(test.Terminals[1], l[++li], l[++li], l[termOutResIndx]);
            // Skips the two resistance lines already read by index, so the user offset comes from
            // the line after them.
            li = li + 2;

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.ILOS:
                    sDefUnit = "dB";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 17
        /// <summary>
        /// After one high and low terminal pair, two lines give the real and imaginary parts of the
        /// reference impedance, then user offset, limits and compensation follow.
        /// </summary>
        public ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> GT17(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test = (ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);
            // Real then imaginary part, each a number with an optional prefix converted to base
            // units.
            GetReferenceImpedance(test.ReferenceImpedance, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.RLOS:
                    sDefUnit = "dB";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 18
        /// <summary>
        /// The input terminal takes three lines (high, low, common) and the output terminal two,
        /// five terminal lines in all.
        /// </summary>
        public ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT18(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // The three lines are read as high, low and common, in that order.
            GetTerminalsHighAndLowWithCommon(test.InputTerminalWithCommon, l[++li], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.OutputTerminal, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.LBAL:
                    sDefUnit = "dB";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 19
        /// <summary>
        /// No user offset is read: after two terminal blocks of four lines each, compensation
        /// values come before the limits.
        /// </summary>
        public ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> GT19(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // Each call consumes four lines: a high line that may also carry an optional terminal
            // name, then low, then a second high and low.
            GetTerminal2HighAndLowWithOptional(test.Terminals[0], l, ref li);
            GetTerminal2HighAndLowWithOptional(test.Terminals[1], l, ref li);
            // GetCompensationAny takes its start by value and does not move li, so the limit
            // reader that follows starts one line after the first compensation line.
            GetCompensationAny(test.Compensation, ++li, l);
            // The first indicator letter chooses how many limit lines are read.
            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);

            return test;
        }
        #endregion

        #region Group 20
        /// <summary>
        /// A frequency list line sits between the parameters and integration; the limits are read
        /// into a list of limit objects.
        /// </summary>
        public ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> GT20(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test = (ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            // The whole line is split on white space into frequencies, each stored with a unit.
            GetFrequencyList(test.Frequency, l[++li]);
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.RESP:
                    sDefUnit = "dB";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // GetLimitAny reads from this line to the second-to-last line of the array, without
            // moving li.
            GetLimitAny(test.Limit, ++li, l);

            // This extra step moves the compensation start one line further than in groups 2, 22
            // and 23.
            ++li;

            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 21
        /// <summary>
        /// Reads a measurement letter, then parameters, integration, one high and low terminal
        /// pair, user offset, min and max limits and compensation.
        /// </summary>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> GT21(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test = (ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            // Letters 0, 1 and 2 are measurement, limit and user offset indicators.
            string sMeasurementIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // The measurement option is set from the first letter and reads no line.
            GetMeasurement(test.Measurement.MeasurementOptionValue, sMeasurementIndicator);
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.MAGI:
                    sDefUnit = "mA";
                    break;
                case EnumTestType.PWRF:
                    sDefUnit = "";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 22
        /// <summary>
        /// No integration line: the terminal pair follows the parameters, then user offset, a list
        /// of limits and compensation.
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> GT22(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            // The high and low terminal lines follow the last parameter line.
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.STRW:
                    sDefUnit = "W";
                    break;
                case EnumTestType.STRX:
                    sDefUnit = "W";
                    break;
                case EnumTestType.STRP:
                    sDefUnit = "W";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // li is advanced only by this pre-increment, because GetLimitAny takes the index by
            // value.
            GetLimitAny(test.Limit, ++li, l);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 23
        /// <summary>
        /// Used and available terminals without an integration line; limits are read into a list of
        /// limit objects.
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> GT23(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test = (ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            // Computed before the used lines are consumed, so li + 1 and li + 2 are the lines read
            // next.
            string terminalsAvailable = GetTerminalAvailableNodeNames(l[(li + 1)].TrimStart() + " " + l[(li + 2)].TrimStart());
            GetTerminalsAvailableAndUsed(test.Terminals[0], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);
            GetTerminalsAvailableAndUsed(test.Terminals[1], l[++li].Trim().Replace(" ", ";"), terminalsAvailable);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.HPDC:
                    sDefUnit = "uA";
                    break;
                case EnumTestType.HPAC:
                    sDefUnit = "mA";
                    break;
                case EnumTestType.HPF:
                    sDefUnit = "uA";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // Compensation then starts at the line after the first limit line, since GetLimitAny
            // leaves li untouched.
            GetLimitAny(test.Limit, ++li, l);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 24
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT24(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = 0;
            int li = 1;

            #region Special Use Variables
            // Letters 0, 1 and 2 are read without pre-increment, by fixed offsets from i = 0.
            string sTestSignalType = l[li].Trim()[i].ToString().ToUpper();
            string sParamRefeImpType = l[li].Trim()[i + 1].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[i + 2].ToString().ToUpper();
            #endregion

            // Signal letter 'C' gives 'A', anything else 'V'.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sTestSignalType == "C" ? "A" : "V" });
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.Z:
                    sDefUnit = "mOhm";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // As in group 1, the letter at position 2 decides whether the user offset is enabled.
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // The letter at position 1 selects the limit layout for this group.
            GetLimitMinMax(test.Limit, ref li, l, sParamRefeImpType);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 25
        /// <summary>
        /// The roles of the three letters differ from group 24: the second gives the parameter
        /// signal type, the third the offset flag and the first the limit layout.
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT25(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sTestSignalType = l[li].Trim()[++i].ToString().ToUpper();
            string sParamRefeImpType = l[li].Trim()[++i].ToString().ToUpper();
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // Only the reference letter is turned into a signal type here: 'C' gives 'A', anything
            // else 'V'.
            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, new string[] { sParamRefeImpType == "C" ? "A" : "V" });
            GetIntegration(test.Integration, l[++li]);
            GetTerminalsHighAndLow(test.Terminals, l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.WATT:
                    sDefUnit = "mW";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            // The third letter enables the user offset when it is 'A'.
            GetUserOffset(test.UserOffset, sLimitOptionValueIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            // The first letter decides how many limit lines follow.
            GetLimitMinMax(test.Limit, ref li, l, sTestSignalType);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 27
        public ITestRelay<IRelay> GT27(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestRelay<IRelay> test = (ITestRelay<IRelay>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sRelayIncludeExclude = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            // The pre-increment moves the cursor from 1 to 2 before the relay line is read.
            GetRelay(test.Relay, l[++li]);

            return test;
        }
        #endregion

        #region Group 28
        public ITestWait<IWait> GT28(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWait<IWait> test = (ITestWait<IWait>)specificTest;
            int li = 2;

            GetWaitObjects(test.Wait.WaitObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region Group 29
        /// <summary>
        /// Reads two terminal pairs like the CTP branch of group 15, and accepts only CTP.
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> GT29(EnumTestType testType, dynamic specificTest, string[] l)
        {
            ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test = (ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>)specificTest;
            int i = -1;
            int li = 1;

            #region Special Use Variables
            string sLimitOptionValueIndicator = l[li].Trim()[++i].ToString().ToUpper();
            string sUserOffsetIndicator = l[li].Trim()[++i].ToString().ToUpper();
            #endregion

            GetParameterObjects(testType, test.Parameter.ParametersObjects, l, ref li, null);
            GetIntegration(test.Integration, l[++li]);
            // Two pairs, four lines, before the user offset line.
            GetTerminalsHighAndLow(test.Terminals[0], l[++li], l[++li]);
            GetTerminalsHighAndLow(test.Terminals[1], l[++li], l[++li]);

            #region Special Use Variables
            string sDefUnit = string.Empty;
            switch (testType)
            {
                case EnumTestType.CTP:
                    sDefUnit = "Degs";
                    break;
                default:
                    throw new Exception(Service.Properties.Resources.InvalidTestType);
            }
            GetUserOffset(test.UserOffset, sUserOffsetIndicator, l[++li].Trim(), sDefUnit, testType);
            #endregion

            GetLimitMinMax(test.Limit, ref li, l, sLimitOptionValueIndicator);
            GetCompensationObjects(test.Compensation.CompensationObjects, l, ref li, string.Empty, testType);

            return test;
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Reads one line per parameter that takes input, in list order, and moves li past them.
        /// </summary>
        private void GetParameterObjects(EnumTestType TestType, List<IParameterObject> paramObjs, string[] l, ref int li, string[] signalType)
        {
            // Advanced once for each signal-labelled parameter that reads a line, to take the next
            // entry of signalType.
            int signalIndex = -1;
            int totalAuto = 0;
            // Counts how many of the next paramObjs.Count lines contain a number, without moving
            // li. With three parameters whose next three lines all hold numbers, totalAuto is 3
            // and every parameter reads one line; if any of them lacks a number, each auto-capable
            // parameter is set to Auto and takes no line.
            for (int j = 1; j < paramObjs.Count + 1; j++)
            {
                if (Common.IsNumberPresent(l[li + j]))
                {
                    totalAuto++;
                }
            }

            for (int i = 0; i < paramObjs.Count; i++)
            {
                IParameterObject paramObj = paramObjs[i];
                // A label containing 'signal', in any case, marks a parameter that takes an entry
                // from signalType when it reads a line.
                if (paramObj.ParameterLabel.ToLower().Contains("signal"))
                {
                    // The auto test is a case-insensitive substring search of the whole choice
                    // list.
                    if (!paramObj.Option.OptionChoices.ToLower().Contains("auto"))
                    {
                        signalIndex++;
                        GetParameterObject(TestType, paramObj, l[++li], signalType[signalIndex]);
                    }
                    else if (paramObj.Option.OptionChoices.ToLower().Contains("auto") && totalAuto == paramObjs.Count)
                    {
                        signalIndex++;
                        GetParameterObject(TestType, paramObj, l[++li], signalType[signalIndex]);
                    }
                    else
                    {
                        // No line is consumed here, so the next parameter reads the line this one
                        // would have taken.
                        paramObj.Option.OptionValue = "Auto";
                    }
                }
                else
                {
                    if (!paramObj.Option.OptionChoices.ToLower().Contains("auto"))
                    {
                        GetParameterObject(TestType, paramObj, l[++li], "");
                    }
                    else if (paramObj.Option.OptionChoices.ToLower().Contains("auto") && totalAuto == paramObjs.Count)
                    {
                        GetParameterObject(TestType, paramObj, l[++li], "");
                    }
                    else
                    {
                        paramObj.Option.OptionValue = "Auto";
                    }
                }
            }
        }

        /// <summary>
        /// Parses one value-with-unit text into ParameterValue and Option.OptionValue. First it
        /// decides whether to keep the typed prefix or rescale to a prefix the choices offer, then
        /// it picks the unit, stores the number and finally converts from the typed prefix to the
        /// chosen unit.
        /// </summary>
        private void GetParameterObject(EnumTestType TestType, IParameterObject paramObj, string paramValueAndUnit, string signalType = "")
        {
            paramValueAndUnit = paramValueAndUnit.Trim();
            // Letters in the text act as the unit prefix; a bare number such as '10' gives an
            // empty prefix.
            string unitPrefix = Common.GetAlphaStringOnly(paramValueAndUnit.Trim());
            string[] validUnitList = new string[] { };

            // Bias Current keeps an empty valid-unit list; its unit is set from fixed strings
            // further down.
            if (paramObj.ParameterLabel == "Bias Current")
            {

            }
            else
            {
                validUnitList = paramObj.Option.OptionChoices.Split(';').Where(x => !String.IsNullOrWhiteSpace(x)).ToArray();
            }

            float tempFloatValue = 0;
            bool exitLoop = false;
            string tempUnit = string.Empty;
            // CHECK IF CHANGE SIGNAL TYPE IN PARAMETER CAN BE AN EXCEPTION
            if ((TestType == EnumTestType.WATT && paramObj.ParameterLabel.ToLower().Contains("signal")) || (TestType == EnumTestType.VOC && paramObj.ParameterLabel.ToLower().Contains("signal")))
            {
                // WATT and VOC signal parameters skip rescaling, so their text is parsed as
                // written.
                exitLoop = true;
            }
            else if (TestType == EnumTestType.LL && paramObj.ParameterLabel.ToLower().Contains("signal") && signalType == "V") // DETECT AND CONVERT VOLTAGE TO MILLIVOLT
            {
                // LimitsValuesLL with the single choice 'mV' turns a bare number into millivolts:
                // '2' becomes 2000 with unit 'm', while '500m' already matches and stays 500.
                tempFloatValue = (float)LimitsValuesLL(paramValueAndUnit, "mV", out tempUnit);

                exitLoop = true;
            }
            else
            {
                // True when the prefix letter starts one of the choices, so the value is kept as
                // typed; false sends it to LimitsValues for rescaling to the nearest offered
                // prefix.
                exitLoop = CheckIfExistOnOptionChoices(unitPrefix, paramObj.Option.OptionChoices);
            }

            if (exitLoop)
            {

            }
            else
            {
                // CORRECT BIAS CURRENT UNIT HANDLING WHEN USER CHANGE SIGNAL TYPE
                if (paramObj.ParameterLabel == "Bias Current")
                {
                    // For LSB, LPB and ZB the bias value is rescaled against the single choice
                    // 'mA', whatever the option list holds.
                    if (TestType == EnumTestType.LSB || TestType == EnumTestType.LPB || TestType == EnumTestType.ZB)
                    {
                        tempFloatValue = (float)LimitsValues(paramValueAndUnit, "mA", out tempUnit);
                    }
                    else
                    {
                        tempFloatValue = (float)LimitsValues(paramValueAndUnit, paramObj.Option.OptionChoices, out tempUnit);
                    }
                }
                else
                {
                    tempFloatValue = (float)LimitsValues(paramValueAndUnit, paramObj.Option.OptionChoices, out tempUnit);
                }

                // From here on the text holds only the rescaled number; the float is formatted
                // with the current culture.
                paramValueAndUnit = Convert.ToString(tempFloatValue);
                if (paramObj.Option.OptionChoices != "" && paramObj.Option.OptionChoices != null)
                {
                    // The prefix becomes the first letter of the unit GetUnit picks for the
                    // rescaled prefix, e.g. 'm' when tempUnit 'm' matches 'mA'.
                    unitPrefix = GetUnit(paramObj.Option, tempUnit).Substring(0, 1);
                }
            }

            string matchingValidUnit = string.Empty;

            if (paramObj.ParameterLabel.ToLower().Contains("signal"))
            {
                // FIND SPECIFIC MATCHING VALUE IN CASE OF MULTIPLE BAIS CURRENT CHOICES LIKE HCT
                if (TestType == EnumTestType.LL && paramObj.ParameterLabel.ToLower().Contains("signal") && signalType == "V" && unitPrefix == "")
                {
                    matchingValidUnit = "mV";
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(unitPrefix))
                    {
                        // Without a prefix the choice must equal the signal type exactly, ignoring
                        // case, e.g. 'A' among 'mA;A'.
                        matchingValidUnit = validUnitList.FirstOrDefault(s => s.Equals(signalType, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        // With a prefix the choice must contain the signal type and start with the
                        // prefix letter, so 'm' and 'A' pick 'mA'.
                        matchingValidUnit = validUnitList.FirstOrDefault(s => s.Contains(signalType) && s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
                    }
                }
            }
            else
            {
                // FIND SPECIFIC MATCHING VALUE IN CASE OF MULTIPLE BAIS CURRENT CHOICES LIKE HCT
                if (paramObj.ParameterLabel == "Bias Current")
                {
                    if (TestType == EnumTestType.LSBX || TestType == EnumTestType.LPBX || TestType == EnumTestType.ZBX)
                    {
                        // These fixed-unit branches also clear the prefix, so the last scaling
                        // step leaves the value untouched.
                        matchingValidUnit = "A";
                        unitPrefix = "";
                    }
                    else
                    {
                        matchingValidUnit = "mA";
                    }
                }
                else if ((paramObj.ParameterLabel == "Nominal V" && TestType == EnumTestType.VOC) || (paramObj.ParameterLabel == "Nominal V" && TestType == EnumTestType.WATT))
                {
                    matchingValidUnit = "V";
                    unitPrefix = "";
                }
                else if ((paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.STRW) || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.ILK) || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.LVOC) || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.MAGI) || (paramObj.ParameterLabel == "Voltage" && TestType == EnumTestType.PWRF))
                {
                    matchingValidUnit = "V";
                    unitPrefix = "";
                }
                else if ((paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.STRW) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.HPAC) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.ILK) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.MAGI) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.VOC) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.WATT) || (paramObj.ParameterLabel == "Frequency" && TestType == EnumTestType.PWRF))
                {
                    matchingValidUnit = "Hz";
                    unitPrefix = "";
                }
                else if ((paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.STRW) || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.STRX) || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.HPAC) || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPAC) || (paramObj.ParameterLabel == "Ramp-Up Time" && TestType == EnumTestType.HPDC) || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPDC) || (paramObj.ParameterLabel == "Dwell Time" && TestType == EnumTestType.HPF))
                {
                    matchingValidUnit = "sec";
                    unitPrefix = "";
                }
                else if (paramObj.Option.OptionValue == "Auto" && paramObj.ParameterLabel == "Winding Inductance" && TestType == EnumTestType.SURG)
                {
                    // Only a zero value keeps Auto; a nonzero one leaves matchingValidUnit empty
                    // and the unit is resolved in the fallback below.
                    if (paramValueAndUnit == "0" || paramValueAndUnit == "0.0000")
                    {
                        matchingValidUnit = "Auto";
                        unitPrefix = "";
                    }
                }
                else
                {
                    // First choice starting with the prefix letter; an empty prefix never matches,
                    // because Substring(0, 1) of a non-empty choice is one character.
                    matchingValidUnit = validUnitList.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
                }
            }

            // CONVERT G TEST VOLTAGE TO MILLIVOLT
            if (TestType == EnumTestType.LL && paramObj.ParameterLabel.ToLower().Contains("signal") && signalType == "V" && unitPrefix == "")
            {
                // The millivolt value from LimitsValuesLL is used only when no prefix was typed;
                // with a prefix the typed number is stored.
                paramObj.ParameterValue = tempFloatValue;
            }
            else
            {
                paramObj.ParameterValue = Common.GetFloatNumberOnly(paramValueAndUnit);
            }

            if (!string.IsNullOrWhiteSpace(matchingValidUnit))
            {
                paramObj.Option.OptionValue = matchingValidUnit;
            }
            else
            {
                if (paramObj.Option.OptionValue != null)
                {
                    // A parameter already set to Auto stays Auto when its value is zero; otherwise
                    // the unit is looked up from the letters left in the text, or set to empty
                    // when the parameter offers no choices.
                    if (paramObj.Option.OptionValue.ToLower() == "auto" && (paramValueAndUnit == "0" || paramValueAndUnit == "0.0000"))
                    {
                        paramObj.Option.OptionValue = "Auto";
                    }
                    else
                    {
                        matchingValidUnit = GetUnit(paramObj.Option, Common.GetAlphaStringOnly(paramValueAndUnit));
                        paramObj.Option.OptionValue = validUnitList.Length == 0 ? string.Empty : matchingValidUnit;
                    }
                }
            }

            // AUTO CONVERT TO PROPER VALUE IF UNIT PREFIX IS NOT EMPTY
            if (!string.IsNullOrWhiteSpace(unitPrefix))
            {
                // Converts from the typed prefix to the prefix of the unit just chosen.
                float value = paramObj.ParameterValue;
                string toUnit = paramObj.Option.OptionValue;
                paramObj.ParameterValue = ConvertToProperValue(value, unitPrefix, toUnit);
            }
        }

        /// <summary>
        /// Rescales value by a power of ten from Common.GetMathPowerValue. The exponent is the
        /// power of fromUnitPrefix minus that of toUnit's first letter, or just the former when
        /// toUnit is itself an EnumBaseUnit name. With powers 3 and -3 the factor is 10^6. The
        /// value is returned unchanged when toUnit is empty or already starts with the same letter.
        /// </summary>
        private float ConvertToProperValue(float value, string fromUnitPrefix, string toUnit)
        {
            if (toUnit != "")
            {
                if (fromUnitPrefix != toUnit.Substring(0, 1))
                {
                    string[] array = Enum.GetNames(typeof(EnumBaseUnit));

                    int fromPowerValue = Common.GetMathPowerValue(fromUnitPrefix);
                    int toPowerValue = 0;

                    bool equals = false;

                    foreach (string s in array)
                    {
                        // Case-insensitive name match; a base unit has no prefix, so its power
                        // stays 0.
                        if (toUnit.Equals(s, StringComparison.InvariantCultureIgnoreCase))
                        {
                            equals = true;
                            break;
                        }
                    }

                    if (!equals)
                    {
                        // Negated so the sum below subtracts the target power from the source
                        // power.
                        toPowerValue = Common.GetMathPowerValue(toUnit.Substring(0, 1)) * -1;
                    }

                    int totalPositiveorNegative = fromPowerValue + toPowerValue;

                    return (float)(value * Math.Pow(10, totalPositiveorNegative));
                }
                else
                {
                    return value;
                }
            }
            return value;
        }

        /// <summary>
        /// Parses one compensation line into Value, the unit list, OptionValue and the disable
        /// flag.
        /// </summary>
        private void GetCompensationObject(ICompensationObject compObj, string paramValueAndUnit, EnumTestType TestType, string signalType = "")
        {
            paramValueAndUnit = paramValueAndUnit.Trim();
            // The enum name is the key UnitUsed switches on.
            string tgTestType = Convert.ToString(TestType);

            // A run of asterisks, '0.0000' and '0' mark the compensation as disabled; any other
            // text is parsed as a number with an optional prefix.
            if (paramValueAndUnit != "**********" && paramValueAndUnit != "0.0000" && paramValueAndUnit != "0")
            {
                string defaultPrefix = string.Empty;
                string unitPrefix = Common.GetAlphaStringOnly(paramValueAndUnit.Trim());

                // The unit list and default prefix come from the test type name, overwriting any
                // choices the object carried.
                compObj.Option.OptionChoices = UnitUsed(tgTestType, out defaultPrefix);

                string[] validUnitList = compObj.Option.OptionChoices.Split(';').Where(x => !String.IsNullOrWhiteSpace(x)).ToArray();

                string matchingValidUnit = "";

                // The unit matching the typed letter, or null when none starts with it; resolved
                // at the end.
                matchingValidUnit = validUnitList.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

                if (string.IsNullOrWhiteSpace(unitPrefix))
                {
                    compObj.Value = Common.GetFloatNumberOnly(paramValueAndUnit);
                }
                else
                {
                    compObj.Value = Common.GetFloatNumberOnly(paramValueAndUnit);
                }

                // AUTO CONVERT TO PROPER VALUE IF UNIT PREFIX IS NOT EMPTY OR EXISTING
                string convertedValue = string.Empty;

                // A bare number is treated as base units and expressed in the default prefix: 5
                // with default 'm' becomes '5000'. A prefixed value is turned into base units
                // first: '2u' with default 'm' becomes 2E-06 and then '0.002'. With neither prefix
                // the number is kept.
                if (unitPrefix == "" && defaultPrefix != "")
                {
                    var HoldValue = compObj.Value;
                    convertedValue = this.TrueValue(HoldValue, defaultPrefix);
                }
                else if (unitPrefix == "" && defaultPrefix == "")
                {
                    var HoldValue = compObj.Value;
                    convertedValue = Convert.ToString(HoldValue);
                }
                else
                {
                    var Value = this.RealValue(compObj.Value.ToString(), unitPrefix);
                    convertedValue = this.TrueValue(Value, defaultPrefix);
                }


                // TrueValue formats with the current culture, so the text is parsed back with it.
                float tempFloat = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);
                // float.Parse with a format provider also accepts group separators, which the
                // '#,0' fallback format of TrueValue can produce.
                compObj.Value = tempFloat;

                // FIND SPECIFIC MATCHING VALUE IN CASE OF MULTIPLE BAIS CURRENT CHOICES LIKE HCT
                compObj.Option.OptionValue = (string.IsNullOrWhiteSpace(matchingValidUnit) ? validUnitList.Length == 0 ? string.Empty : validUnitList[0] : matchingValidUnit);

                // Clears any disable flag the object still held, so a real value turns
                // compensation on.
                compObj.DisableLoadComp = string.Empty;
            }

            // Checked separately after the block above, so for the disabled markers only the flag
            // is set and the object's value and unit are left as they were.
            if (paramValueAndUnit == "**********" || paramValueAndUnit == "0.0000" || paramValueAndUnit == "0")
            {
                compObj.DisableLoadComp = "DisableLoadComp";
            }
        }

        /// <summary>
        /// Maps a test type name to its unit list and default prefix letter, used when parsing user
        /// offset and compensation values. Unknown names get empty strings, so a bare number stays
        /// as typed and the unit ends up empty.
        /// </summary>
        private string UnitUsed(string TestType, out string DefaultPrefix)
        {


            // The key is the enum member name produced by Convert.ToString, so each case must
            // match a member name exactly, including case.
            switch (TestType)
            {
                case "R":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "R2":
                    DefaultPrefix = "";
                    return "";

                case "LS":

                    DefaultPrefix = "n";
                    return "nH";

                case "LP":

                    DefaultPrefix = "n";
                    return "nH";

                case "L2":
                    DefaultPrefix = "";
                    return "";

                case "LSB":

                    DefaultPrefix = "n";
                    return "nH";

                case "LPB":

                    DefaultPrefix = "n";
                    return "nH";

                case "LL":

                    DefaultPrefix = "n";
                    return "nH";

                case "Z":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "ZB":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "RLS":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "RLP":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "QL":
                    DefaultPrefix = "";
                    return "";

                case "D":

                    DefaultPrefix = "";
                    return "";

                case "ANGL":
                    DefaultPrefix = "";
                    return "Degs";

                case "C":

                    DefaultPrefix = "p";
                    return "pF";

                case "C2":
                    DefaultPrefix = "";
                    return "";

                case "TR":

                    DefaultPrefix = "";
                    return "";

                case "TRL":

                    DefaultPrefix = "";
                    return "";

                case "LVOC":

                    DefaultPrefix = "m";
                    return "mV";

                case "PHAS":

                    DefaultPrefix = "";
                    return "Degs";

                case "ILOS":

                    DefaultPrefix = "";
                    return "dB";

                case "RLOS":

                    DefaultPrefix = "";
                    return "dB";

                case "LBAL":

                    DefaultPrefix = "";
                    return "dB";

                case "GBAL":

                    DefaultPrefix = "";
                    return "dB";

                case "RESP":

                    DefaultPrefix = "";
                    return "dB";

                case "MAGI":

                    DefaultPrefix = "m";
                    return "mA";

                case "VOC":

                    DefaultPrefix = "m";
                    return "mV";

                case "WATT":

                    DefaultPrefix = "m";
                    return "mW";

                case "STRW":

                    DefaultPrefix = "";
                    return "W";

                case "ILK":

                    DefaultPrefix = "m";
                    return "mA";

                case "MAGX":

                    DefaultPrefix = "m";
                    return "mA";

                case "VOCX":

                    DefaultPrefix = "m";
                    return "mV";

                case "WATX":
                    DefaultPrefix = "";
                    return "W";

                case "STRX":
                    DefaultPrefix = "";
                    return "W";

                case "LSBX":

                    DefaultPrefix = "n";
                    return "nH";

                case "LPBX":

                    DefaultPrefix = "n";
                    return "nH";

                case "ZBX":

                    DefaultPrefix = "m";
                    return "mOhm";

                case "IR":

                    DefaultPrefix = "M";
                    return "MOhms";

                case "HPDC":

                    DefaultPrefix = "u";
                    return "uA";

                case "HPAC":

                    DefaultPrefix = "m";
                    return "mA";

                case "DCRT":

                    DefaultPrefix = "";
                    return "V";

                case "ACRT":

                    DefaultPrefix = "";
                    return "V";

                case "DCVB":

                    DefaultPrefix = "";
                    return "V";

                case "ACVB":

                    DefaultPrefix = "";
                    return "V";

                case "SURG":

                    DefaultPrefix = "m";
                    return "mVsec";

                case "MAGP":

                    DefaultPrefix = "m";
                    return "mA";

                case "VOCP":

                    DefaultPrefix = "m";
                    return "mV";

                case "WATP":

                    DefaultPrefix = "";
                    return "W";

                case "STRP":

                    DefaultPrefix = "";
                    return "W";

                case "PWRF":

                    DefaultPrefix = "";
                    return "";

                case "HPF":

                    DefaultPrefix = "u";
                    return "uA";

                case "IRF":

                    DefaultPrefix = "M";
                    return "MOhm";

                default:
                    DefaultPrefix = "";
                    return "";
            }
        }

        /// <summary>
        /// After trimming and upper-casing, 'S' gives Slow and 'M' Medium; any other text, empty
        /// included, gives Fast.
        /// </summary>
        private void GetIntegration(IIntegration integration, string l)
        {
            l = l.Trim().ToUpper();
            integration.IntegrationValue = l == "S" ? EnumIntegration.Slow : l == "M" ? EnumIntegration.Medium : EnumIntegration.Fast;
        }

        /// <summary>
        /// Stores both names trimmed; no check against the schematic is made.
        /// </summary>
        private void GetTerminalsHighAndLow(ITerminalHighAndLow terminal, string high, string low)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();
        }

        /// <summary>
        /// Stores the used list with semicolons and the precomputed available list as given.
        /// </summary>
        private void GetTerminalsAvailableAndUsed(ITerminalAvailableAndUsed terminal, string used, string available)
        {
            used = used.Trim().Replace(" ", ";");
            terminal.Used = used;
            terminal.Available = available;
        }

        /// <summary>
        /// Besides the names, parses the resistance line: a bare number is kept, and a prefixed one
        /// is converted to base units and rounded to four decimals, e.g. '2k' becomes 2000 and '5m'
        /// 0.005.
        /// </summary>
        private void GetTerminalsInputAndOutput(ITerminalInputAndOutput terminal, string high, string low, string resistance)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();
            terminal.TextValue.Value = Common.GetFloatNumberOnly(resistance.Trim());

            string sUnit = Common.GetAlphaStringOnly(resistance.Trim());
            string dSPrefix = "";
            string convertedValue = string.Empty;

            // dSPrefix is always empty, so only the presence of letters in the resistance line
            // decides the branch.
            if (sUnit == "" && dSPrefix == "")
            {
                var HoldValue = terminal.TextValue.Value;
                convertedValue = Convert.ToString(HoldValue);
            }
            else
            {
                var Value = this.RealValue(terminal.TextValue.Value.ToString(), sUnit);
                convertedValue = this.TrueValue(Value, "");
            }

            float tempFloat = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);
            terminal.TextValue.Value = tempFloat;
        }

        private void GetTerminalsHighAndLowWithCommon(ITerminalHighAndLowWithCommon terminal, string high, string low, string common)
        {
            terminal.HighTerminal = high.Trim();
            terminal.LowTerminal = low.Trim();
            terminal.CommonTerminal = common.Trim();
        }

        /// <summary>
        /// Reads four lines. The first may hold a second whitespace-separated name that becomes the
        /// optional terminal: 'A B' sets high 'A' and optional 'B', while 'A' alone clears it.
        /// </summary>
        private void GetTerminal2HighAndLowWithOptional(ITerminal2HighAndLowWithOptional terminal, string[] l, ref int li)
        {
            int j = li + 1;
            // (char[])null splits on any white space and RemoveEmptyEntries drops runs of it; a
            // blank line yields no tokens and First() then throws InvalidOperationException.
            string[] x = l[++li].Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            GetTerminalsHighAndLow(terminal.Terminal1, x.First(), l[++li]);
            GetTerminalsHighAndLow(terminal.Terminal2, l[++li], l[++li]);

            // With more than two tokens, only the last one is kept as the optional terminal.
            if (x.Length == 1)
            {
                terminal.OptionalTerminal.Value = string.Empty;
            }
            else
            {
                terminal.OptionalTerminal.Value = x.Last();
            }
        }

        /// <summary>
        /// Sets UserOffsetEnable, UserOffsetValue and UserOffsetValueUnit from the indicator letter
        /// and one line. For ILK, 'A' with '2u' reads 2, converts to 2E-06 in base units, then to
        /// the default 'm' as 0.002, and the unit falls back to 'mA' because no choice starts with
        /// 'u'.
        /// </summary>
        private void GetUserOffset(IUserOffset userOffset, string userOffsetIndicator, string l, string defUnit, EnumTestType TestType)
        {
            string tgTestType = Convert.ToString(TestType);
            string defaultPrefix = string.Empty;
            string unitPrefix = Common.GetAlphaStringOnly(l.Trim());

            // The unit string first serves as the choice list and is replaced by the chosen unit
            // at the end.
            userOffset.UserOffsetValueUnit = UnitUsed(tgTestType, out defaultPrefix);
            string[] validUnitList = userOffset.UserOffsetValueUnit.Split(';').Where(x => !String.IsNullOrWhiteSpace(x)).ToArray();
            string matchingValidUnit = "";
            // Null when no choice starts with the typed letter; the last line then falls back to
            // the first choice.
            matchingValidUnit = validUnitList.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

            // Only 'A' enables the offset; a disabled offset is stored as 0 but still gets a unit.
            bool isEnbl = userOffsetIndicator == "A";
            userOffset.UserOffsetEnable = isEnbl;
            if (string.IsNullOrWhiteSpace(unitPrefix))
            {
                userOffset.UserOffsetValue = (!isEnbl ? 0 : Common.GetFloatNumberOnly(l));
            }
            else
            {
                userOffset.UserOffsetValue = (!isEnbl ? 0 : Common.GetFloatNumberOnly(l));
            }

            // AUTO CONVERT TO PROPER VALUE IF UNIT PREFIX IS NOT EMPTY OR EXISTING
            string convertedValue = string.Empty;

            // Same three-way conversion as for compensation: bare values are taken as base units
            // and shown in the default prefix, prefixed ones go through base units first.
            if (unitPrefix == "" && defaultPrefix != "")
            {
                var HoldValue = userOffset.UserOffsetValue.Value;
                convertedValue = this.TrueValue(HoldValue, defaultPrefix);
            }
            else if (unitPrefix == "" && defaultPrefix == "")
            {
                var HoldValue = userOffset.UserOffsetValue.Value;
                convertedValue = Convert.ToString(HoldValue);
            }
            else
            {
                var Value = this.RealValue(userOffset.UserOffsetValue.ToString(), unitPrefix);
                convertedValue = this.TrueValue(Value, defaultPrefix);
            }

            float tempFloat = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);

            // Parsed back with the current culture, matching the formatting done by TrueValue and
            // Convert.ToString.
            userOffset.UserOffsetValue = tempFloat;
            userOffset.UserOffsetValueUnit = (string.IsNullOrWhiteSpace(matchingValidUnit) ? validUnitList.Length == 0 ? string.Empty : validUnitList[0] : matchingValidUnit);
        }

        /// <summary>
        /// Reads a number of limit lines chosen by the indicator letter and fills nominal with
        /// error bounds, minimum and maximum, or one bound, with units.
        /// </summary>
        private void GetLimitMinMax(ILimitMinMax limit, ref int li, string[] l, string limitOptionValueIndicator)
        {
            int count = 0;
            // P and D read nominal, negative and positive; V reads minimum and maximum; G reads a
            // minimum and L a maximum.
            switch (limitOptionValueIndicator)
            {
                case "P":
                    count = 3;
                    break;
                case "D":
                    count = 3;
                    break;
                case "V":
                    count = 2;
                    break;
                case "G":
                    count = 1;
                    break;
                case "L":
                    count = 1;
                    break;
                default:
                    count = 0;
                    break;
            }

            // LIMITS INITIALIZATION
            List<string> limits = new List<string>();
            for (int j = 0; j < count; j++)
            {
                limits.Add(l[++li].Trim());
            }
            // An indicator outside P, D, V, G and L leaves the list empty, and this index then
            // throws ArgumentOutOfRangeException.
            string unitPrefix = Common.GetAlphaStringOnly(limits[0]);
            switch (limitOptionValueIndicator)
            {
                case "P":
                    limit.LimitOptionValue.OptionValue = "%";
                    if (count == 3)
                    {
                        // If the typed prefix letter starts one of the nominal unit's choices,
                        // number and unit are taken as typed; otherwise LimitsValues rescales the
                        // value to the nearest offered prefix.
                        var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.NominalUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Nominal = Common.GetFloatNumberOnly(limits[0]);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, limits[0].Replace(Common.GetNumberOnly(limits[0]), ""));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Nominal = (float)LimitsValues(limits[0], limit.NominalUnit.OptionChoices, out tempUnit);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, tempUnit);
                        }

                        // Error bounds are stored as plain numbers; any letters on those lines are
                        // dropped.
                        limit.Negative = Common.GetFloatNumberOnly(limits[1]);
                        limit.Positive = Common.GetFloatNumberOnly(limits[2]);
                        if (l[0] == "PHAS" || l[0] == "ANGL")
                        {
                            limit.NominalUnit.OptionValue = "Degs";
                        }
                        else if (l[0] == "ILOS" || l[0] == "RLOS" || l[0] == "LBAL" || l[0] == "GBAL")
                        {
                            limit.NominalUnit.OptionValue = "dB";
                        }
                    }
                    break;
                case "D":
                    // Same handling as P except the option value, which marks plus/minus bounds
                    // instead of percent.
                    limit.LimitOptionValue.OptionValue = "+/-";
                    if (count == 3)
                    {
                        var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.NominalUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Nominal = Common.GetFloatNumberOnly(limits[0]);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Nominal = (float)LimitsValues(limits[0], limit.NominalUnit.OptionChoices, out tempUnit);
                            limit.NominalUnit.OptionValue = GetUnit(limit.NominalUnit, tempUnit);
                        }
                        limit.Negative = Common.GetFloatNumberOnly(limits[1]);
                        limit.Positive = Common.GetFloatNumberOnly(limits[2]);
                        if (l[0] == "PHAS" || l[0] == "ANGL")
                        {
                            limit.NominalUnit.OptionValue = "Degs";
                        }
                        else if (l[0] == "ILOS" || l[0] == "RLOS" || l[0] == "LBAL" || l[0] == "GBAL")
                        {
                            limit.NominalUnit.OptionValue = "dB";
                        }
                    }
                    break;
                case "V":
                    // Minimum and maximum are matched independently, so the two may end up in
                    // different units.
                    limit.LimitOptionValue.OptionValue = "><";
                    if (count == 2)
                    {
                        var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.MinimumUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Minimum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Minimum = (float)LimitsValues(limits[0], limit.MinimumUnit.OptionChoices, out tempUnit);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, tempUnit);
                        }
                        // The prefix is recomputed from the maximum's own line.
                        unitPrefix = Common.GetAlphaStringOnly(limits[1]);
                        exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.MaximumUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Maximum = Common.GetFloatNumberOnly(limits[1]);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, Common.GetAlphaStringOnly(limits[1]));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Maximum = (float)LimitsValues(limits[1], limit.MaximumUnit.OptionChoices, out tempUnit);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, tempUnit);
                        }

                        if (l[0] == "PHAS" || l[0] == "ANGL")
                        {
                            limit.MinimumUnit.OptionValue = "Degs";
                            limit.MaximumUnit.OptionValue = "Degs";
                            limit.NominalUnit.OptionValue = "Degs";
                        }
                        else if (l[0] == "ILOS" || l[0] == "RLOS" || l[0] == "LBAL" || l[0] == "GBAL")
                        {
                            limit.MinimumUnit.OptionValue = "dB";
                            limit.MaximumUnit.OptionValue = "dB";
                            limit.NominalUnit.OptionValue = "dB";
                        }
                    }
                    break;
                case "G":
                    // Only the minimum is read; the maximum and nominal keep their earlier values,
                    // apart from the unit overrides below.
                    limit.LimitOptionValue.OptionValue = ">";
                    if (count == 1)
                    {
                        var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.MinimumUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Minimum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Minimum = (float)LimitsValues(limits[0], limit.MinimumUnit.OptionChoices, out tempUnit);
                            limit.MinimumUnit.OptionValue = GetUnit(limit.MinimumUnit, tempUnit);
                        }
                        if (l[0] == "PHAS" || l[0] == "ANGL")
                        {
                            limit.MinimumUnit.OptionValue = "Degs";
                            limit.MaximumUnit.OptionValue = "Degs";
                            limit.NominalUnit.OptionValue = "Degs";
                        }
                        else if (l[0] == "ILOS" || l[0] == "RLOS" || l[0] == "LBAL" || l[0] == "GBAL")
                        {
                            limit.MinimumUnit.OptionValue = "dB";
                            limit.MaximumUnit.OptionValue = "dB";
                            limit.NominalUnit.OptionValue = "dB";
                        }
                    }
                    break;
                case "L":
                    // Only the maximum is read, mirroring the G case.
                    limit.LimitOptionValue.OptionValue = "<";
                    if (count == 1)
                    {
                        var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.MaximumUnit.OptionChoices);
                        if (exitLoop)
                        {
                            limit.Maximum = Common.GetFloatNumberOnly(limits[0]);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, Common.GetAlphaStringOnly(limits[0]));
                        }
                        else
                        {
                            string tempUnit = string.Empty;
                            limit.Maximum = (float)LimitsValues(limits[0], limit.MaximumUnit.OptionChoices, out tempUnit);
                            limit.MaximumUnit.OptionValue = GetUnit(limit.MaximumUnit, tempUnit);
                        }
                        if (l[0] == "PHAS" || l[0] == "ANGL")
                        {
                            limit.MinimumUnit.OptionValue = "Degs";
                            limit.MaximumUnit.OptionValue = "Degs";
                            limit.NominalUnit.OptionValue = "Degs";
                        }
                        else if (l[0] == "ILOS" || l[0] == "RLOS" || l[0] == "LBAL" || l[0] == "GBAL")
                        {
                            limit.MinimumUnit.OptionValue = "dB";
                            limit.MaximumUnit.OptionValue = "dB";
                            limit.NominalUnit.OptionValue = "dB";
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the list of limit objects from consecutive lines, one line per object, without
        /// moving the caller's cursor.
        /// </summary>
        private void GetLimitAny(ILimitAny limit, int indexLimitsStart, string[] listSringLine)
        {
            //// LAST VALUE IS NOT ACTUAL ENTRY BY USER
            int index = 0;
            // Runs from the start index to the second-to-last line; lines beyond the number of
            // limit objects are passed over without effect.
            for (int i = indexLimitsStart; i < listSringLine.Length - 1; i++)
            {
                string tempUnit = string.Empty;
                if (index < limit.LimitsObjects.Count)
                {
                    string currentvalue = listSringLine[i].Trim();
                    // A blank line makes Substring(0, 1) throw, so each limit line read needs at
                    // least one character.
                    string tempValue = currentvalue.Substring(0, 1);

                    // GET LIMIT VALUE
                    if (tempValue == "-")
                    {
                        // For STRW, STRX and RESP the typed prefix is folded into the value,
                        // giving base units; other types keep the number and carry the prefix
                        // through the unit.
                        if (listSringLine[0] == "STRW" || listSringLine[0] == "STRX" || listSringLine[0] == "RESP")
                        {
                            // CONVERT USER VALUE TO REAL VALUE 
                            string fromUnitPrefix = Common.GetAlphaStringOnly(currentvalue);
                            float fromValueFloat = Common.GetFloatNumberOnly(currentvalue);

                            limit.LimitsObjects[index].LimitValue = (float)RealValue(fromValueFloat.ToString(), fromUnitPrefix);
                        }
                        else
                        {
                            limit.LimitsObjects[index].LimitValue = Common.GetFloatNumberOnly(currentvalue);
                        }
                    }
                    else
                    {
                        if (listSringLine[0] == "STRW" || listSringLine[0] == "STRX" || listSringLine[0] == "RESP")
                        {
                            // CONVERT USER VALUE TO REAL VALUE 
                            string fromUnitPrefix = Common.GetAlphaStringOnly(currentvalue);
                            float fromValueFloat = Common.GetFloatNumberOnly(currentvalue);

                            limit.LimitsObjects[index].LimitValue = (float)RealValue(fromValueFloat.ToString(), fromUnitPrefix);
                        }
                        else
                        {
                            limit.LimitsObjects[index].LimitValue = Common.GetFloatNumberOnly(currentvalue);
                        }
                    }

                    // GET UNIT
                    if (listSringLine[0] == "RESP")
                    {
                        // RESP limits are always in dB and STRW or STRX limits in W, so the typed
                        // letters only affect the value for these types.
                        limit.LimitsObjects[index].Option.OptionValue = "dB";
                    }
                    else if (listSringLine[0] == "STRW" || listSringLine[0] == "STRX")
                    {
                        limit.LimitsObjects[index].Option.OptionValue = "W";
                    }
                    else
                    {
                        // The unit is chosen from the text left after the number is removed.
                        limit.LimitsObjects[index].Option.OptionValue = GetUnit(limit.LimitsObjects[index].Option, currentvalue.Replace(Common.GetNumberOnly(currentvalue), ""));
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Reads four lines: X value, Y value, then negative and positive error percents as bare
        /// numbers. X and Y are each kept as typed when their prefix starts a unit choice, or else
        /// rescaled to the nearest offered prefix.
        /// </summary>
        private void GetLimitMatchingXYResistance(ILimitMatchingXYResistance limit, ref int li, string[] l)
        {
            int count = 4;

            // LIMITS INITIALIZATION
            List<string> limits = new List<string>();
            for (int j = 0; j < count; j++)
            {
                limits.Add(l[++li].Trim());
            }
            // Error percents are read first, by index, and any letters on those lines are dropped.
            limit.NegativeErrorPercent = Common.GetFloatNumberOnly(limits[2]);
            limit.PositiveErrorPercent = Common.GetFloatNumberOnly(limits[3]);


            string unitPrefix = Common.GetAlphaStringOnly(limits[0]);
            // The prefix check for X uses X's own unit choices; Y repeats it with its own.
            var exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.XResistanceUnit.OptionChoices);
            if (exitLoop)
            {
                limit.XResistance = Common.GetFloatNumberOnly(limits[0]);
                limit.XResistanceUnit.OptionValue = GetUnit(limit.XResistanceUnit, limits[0].Replace(Common.GetNumberOnly(limits[0]), ""));
            }
            else
            {
                string tempUnit = string.Empty;
                limit.XResistance = (float)LimitsValues(limits[0], limit.XResistanceUnit.OptionChoices, out tempUnit);
                limit.XResistanceUnit.OptionValue = GetUnit(limit.XResistanceUnit, tempUnit);
            }

            unitPrefix = Common.GetAlphaStringOnly(limits[1]);
            exitLoop = CheckIfExistOnOptionChoices(unitPrefix, limit.YResistanceUnit.OptionChoices);
            if (exitLoop)
            {
                limit.YResistance = Common.GetFloatNumberOnly(limits[1]);
                limit.YResistanceUnit.OptionValue = GetUnit(limit.YResistanceUnit, limits[1].Replace(Common.GetNumberOnly(limits[1]), ""));
            }
            else
            {
                string tempUnit = string.Empty;
                limit.YResistance = (float)LimitsValues(limits[1], limit.YResistanceUnit.OptionChoices, out tempUnit);
                limit.YResistanceUnit.OptionValue = GetUnit(limit.YResistanceUnit, tempUnit);
            }
        }

        /// <summary>
        /// Reads three lines: the nominal ratio, then negative and positive errors as bare numbers.
        /// A prefixed ratio such as '1.5k' is folded into the number, 1500, and rounded to four
        /// decimals.
        /// </summary>
        private void GetLimitMatchingNominalRatio(ILimitMatchingNominalRatio limit, ref int li, string[] l)
        {
            int count = 3;

            // LIMITS INITIALIZATION
            List<string> limits = new List<string>();
            for (int j = 0; j < count; j++)
            {
                limits.Add(l[++li].Trim());
            }

            if (count == 3)
            {
                limit.NominalRatio = Common.GetFloatNumberOnly(limits[0]);
                limit.NegativeError = Common.GetFloatNumberOnly(limits[1]);
                limit.PositiveError = Common.GetFloatNumberOnly(limits[2]);
            }

            // CONVERT USER VALUE TO REAL VALUE 
            string fromUnitPrefix = Common.GetAlphaStringOnly(limits[0].Trim());
            string toUnitPrefix = "";
            string convertedValue = string.Empty;

            // toUnitPrefix is always empty, so only letters on the ratio line decide the branch.
            if (fromUnitPrefix == "" && toUnitPrefix == "")
            {
                var HoldValue = limit.NominalRatio;
                convertedValue = Convert.ToString(HoldValue);
            }
            else
            {
                var Value = this.RealValue(limit.NominalRatio.ToString(), fromUnitPrefix);
                convertedValue = this.TrueValue(Value, "");
            }

            limit.NominalRatio = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Reads three lines for P (ratio, negative and positive error) or four for T (primary
        /// turns with tolerance, secondary turns with tolerance). Any other letter reads nothing
        /// and leaves the limit unchanged.
        /// </summary>
        private void GetLimitPrimarySecondaryRatioAndTurns(ILimitPrimarySecondaryRatioAndTurns limit, ref int li, string[] l, string limitOptionValueIndicator)
        {
            int count = 0;
            // The count must match the layout of the case below, which indexes limits directly.
            switch (limitOptionValueIndicator)
            {
                case "P":
                    count = 3;
                    break;
                case "T":
                    count = 4;
                    break;
                default:
                    count = 0;
                    break;
            }

            // LIMITS INITIALIZATION
            List<string> limits = new List<string>();
            for (int j = 0; j < count; j++)
            {
                limits.Add(l[++li].Trim());
            }
            string unitPrefix = string.Empty;
            switch (limitOptionValueIndicator)
            {
                case "P":
                    limit.LimitOptionValue.OptionValue = "%";

                    // The first line holds two numbers separated by a colon, primary before
                    // secondary; a line without ':' makes the [1] index throw.
                    limit.Primary = Common.GetFloatNumberOnly(limits[0].Split(':')[0]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[0].Trim().Split(':')[0]);

                    // Each number is passed through Conversion.ToBase with the letters found
                    // beside it, one field at a time.
                    limit.Primary = Conversion.ToBase(limit.Primary, unitPrefix);

                    limit.Secondary = Common.GetFloatNumberOnly(limits[0].Split(':')[1]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[0].Trim().Split(':')[1]);

                    limit.Secondary = Conversion.ToBase(limit.Secondary, unitPrefix);

                    limit.NegativeErrorPercent = Common.GetFloatNumberOnly(limits[1]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[1].Trim());

                    limit.NegativeErrorPercent = Conversion.ToBase(limit.NegativeErrorPercent, unitPrefix);

                    limit.PositiveErrorPercent = Common.GetFloatNumberOnly(limits[2]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[2].Trim());

                    limit.PositiveErrorPercent = Conversion.ToBase(limit.PositiveErrorPercent, unitPrefix);
                    break;
                case "T":
                    // Each turns value and tolerance takes its own line, in primary then secondary
                    // order.
                    limit.LimitOptionValue.OptionValue = "#";

                    limit.PrimaryTurns = Common.GetFloatNumberOnly(limits[0]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[0].Trim());

                    limit.PrimaryTurns = Conversion.ToBase(limit.PrimaryTurns, unitPrefix);

                    limit.PrimaryTurnsPosNeg = Common.GetFloatNumberOnly(limits[1]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[1].Trim());

                    limit.PrimaryTurnsPosNeg = Conversion.ToBase(limit.PrimaryTurnsPosNeg, unitPrefix);

                    limit.SecondaryTurns = Common.GetFloatNumberOnly(limits[2]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[2].Trim());

                    limit.SecondaryTurns = Conversion.ToBase(limit.SecondaryTurns, unitPrefix);

                    limit.SecondaryTurnsPosNeg = Common.GetFloatNumberOnly(limits[3]);

                    unitPrefix = Common.GetAlphaStringOnly(limits[3].Trim());

                    limit.SecondaryTurnsPosNeg = Conversion.ToBase(limit.SecondaryTurnsPosNeg, unitPrefix);
                    break;
            }
        }

        /// <summary>
        /// Picks a unit from the semicolon-separated choices for a typed prefix. An empty prefix
        /// returns the first choice named like an EnumBaseUnit member, or null. Otherwise it
        /// returns the first choice starting with the prefix, then the base unit, and for an empty
        /// choice list the prefix itself.
        /// </summary>
        private string GetUnit(IOption option, string unitPrefix)
        {
            string[] validUnitList = option.OptionChoices.Split(';');
            if (string.IsNullOrWhiteSpace(unitPrefix))
            {
                string[] array = Enum.GetNames(typeof(EnumBaseUnit));
                // Intersect compares with exact case, so only a choice spelled like an
                // EnumBaseUnit member is returned.
                return validUnitList.Intersect(array).FirstOrDefault();
            }
            else
            {
                string matchingValidUnit = string.Empty;
                if (validUnitList.Length != 0 && validUnitList[0] != "")
                {
                    // 'm' picks 'mA' from 'mA;A'; a prefix longer than one letter matches nothing
                    // and falls through to the base unit.
                    matchingValidUnit = validUnitList.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));
                }
                // FirstOrDefault gives null when nothing matched; that is the signal to fall back
                // to the base unit.
                if (matchingValidUnit == null)
                {
                    string[] array = Enum.GetNames(typeof(EnumBaseUnit));
                    matchingValidUnit = validUnitList.Intersect(array).FirstOrDefault();
                }
                // A choice list that is only empty text returns the typed letters as the unit.
                if (validUnitList[0] == "" && validUnitList.Length == 1)
                {
                    matchingValidUnit = unitPrefix;
                }
                return matchingValidUnit;
            }
        }

        /// <summary>
        /// Collects every node name of every part in the loaded schematic, in part order;
        /// duplicates are kept.
        /// </summary>
        private List<string> GetTerminalNodeNames()
        {
            List<string> terminalsNodeName = new List<string>();
            foreach (SchematicPart schematicPart in GlobalVariableService.Schematic.Parts)
            {
                foreach (SchematicNode node in schematicPart.Nodes)
                {
                    terminalsNodeName.Add(node.Name);
                }
            }

            return terminalsNodeName;
        }

        /// <summary>
        /// Returns the schematic node names not among the space-separated names given, joined with
        /// ';'. With nodes A, B, C and D and used 'A C', the result is 'B;D'.
        /// </summary>
        private string GetTerminalAvailableNodeNames(string used)
        {
            used = used.Trim();
            // Split on single spaces; consecutive spaces give empty entries, which match no node.
            List<string> terminalsUsed = used.Split(' ').ToList();
            List<string> terminalsNodeName = new List<string>();
            foreach (SchematicPart schematicPart in GlobalVariableService.Schematic.Parts)
            {
                foreach (SchematicNode node in schematicPart.Nodes)
                {
                    terminalsNodeName.Add(node.Name);
                }
            }

            // Except also removes duplicates, so a name found in two parts appears once, in
            // first-seen order.
            List<string> result = terminalsNodeName.Except(terminalsUsed).ToList();
            string available = "";
            for (int i = 0; i < result.Count; i++)
            {
                if (i == 0)
                {
                    available = result[i];
                }
                else
                {
                    available = available + ";" + result[i];
                }
            }

            return available;
        }

        /// <summary>
        /// One line per compensation object in list order, each advancing li; the test type decides
        /// each object's units through UnitUsed.
        /// </summary>
        private void GetCompensationObjects(List<ICompensationObject> compObjs, string[] l, ref int li, string signalType, EnumTestType TestType)
        {
            EnumTestType tt1 = TestType;
            foreach (ICompensationObject compObj in compObjs)
            {
                GetCompensationObject(compObj, l[++li], tt1, "");
            }
        }

        /// <summary>
        /// Chooses the first choice, lower-cased, that contains the trimmed line. The line itself
        /// is not lower-cased, so a capital letter in it matches nothing. Without a match the last
        /// choice is used in its original case; an empty line matches the first choice.
        /// </summary>
        private void GetPolarity(IOption option, string l)
        {
            string polarityOption = option.OptionChoices.ToLower().Split(';').FirstOrDefault(o => o.Contains(l.Trim()));
            if (string.IsNullOrWhiteSpace(polarityOption))
            {
                // The fallback is not lower-cased, unlike a matched choice.
                polarityOption = option.OptionChoices.Split(';').LastOrDefault();
            }
            option.OptionValue = polarityOption;
        }

        /// <summary>
        /// Picks the first choice whose first character equals the indicator letter, compared with
        /// case; with no match the last choice is used.
        /// </summary>
        private void GetMeasurement(IOption option, string measurementIndicator)
        {
            string measurementtOption = option.OptionChoices.Split(';').FirstOrDefault(o => o.Substring(0, 1).Contains(measurementIndicator.Trim()));
            if (string.IsNullOrWhiteSpace(measurementtOption))
            {
                measurementtOption = option.OptionChoices.Split(';').LastOrDefault();
            }
            option.OptionValue = measurementtOption;
        }

        /// <summary>
        /// Both parts are stored in Ohm. A prefixed value is folded into base units and rounded to
        /// four decimals, e.g. '1.5k' becomes 1500; a bare number is kept.
        /// </summary>
        private void GetReferenceImpedance(IReferenceImpedance ri, string real, string imaginary)
        {
            ri.Real = Common.GetFloatNumberOnly(real);
            ri.RealOptionValue.OptionValue = "Ohm";

            // CONVERT USER VALUE TO REAL VALUE 
            string fromUnitPrefix = Common.GetAlphaStringOnly(real.Trim());
            string toUnitPrefix = "";
            string convertedValue = string.Empty;

            // toUnitPrefix is always empty, so letters on the line alone decide whether conversion
            // happens.
            if (fromUnitPrefix == "" && toUnitPrefix == "")
            {
                var HoldValue = ri.Real;
                convertedValue = Convert.ToString(HoldValue);
            }
            else
            {
                var Value = this.RealValue(ri.Real.ToString(), fromUnitPrefix);
                convertedValue = this.TrueValue(Value, "");
            }

            ri.Real = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);
            ri.Imaginary = Common.GetFloatNumberOnly(imaginary);
            ri.ImaginaryOptionValue.OptionValue = "Ohm";

            // CONVERT USER VALUE TO REAL VALUE 
            fromUnitPrefix = Common.GetAlphaStringOnly(imaginary.Trim());
            toUnitPrefix = "";
            convertedValue = string.Empty;

            if (fromUnitPrefix == "" && toUnitPrefix == "")
            {
                var HoldValue = ri.Imaginary;
                convertedValue = Convert.ToString(HoldValue);
            }
            else
            {
                var Value = this.RealValue(ri.Imaginary.ToString(), fromUnitPrefix);
                convertedValue = this.TrueValue(Value, "");
            }

            ri.Imaginary = float.Parse(convertedValue, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Reads one line per compensation object, starting at indexStart, in list order. The
        /// caller's cursor is not moved.
        /// </summary>
        private void GetCompensationAny(ICompensationAny compensation, int indexStart, string[] l)
        {
            int index = 0;
            for (int i = indexStart; i < compensation.CompensationObjects.Count + indexStart; i++)
            {
                string currentvalue = l[i].Trim();
                compensation.CompensationObjects[index].Value = Common.GetFloatNumberOnly(currentvalue);
                // The 'Test Fixture Scaling' object is always in dB; the others take the unit
                // named by the letters after the number.
                if (compensation.CompensationObjects[index].Label == "Test Fixture Scaling")
                {
                    compensation.CompensationObjects[index].Option.OptionValue = "dB";
                }
                else
                {
                    compensation.CompensationObjects[index].Option.OptionValue = GetUnit(compensation.CompensationObjects[index].Option, currentvalue.Replace(Common.GetNumberOnly(currentvalue), ""));
                }
                index++;
            }
        }

        /// <summary>
        /// Stores the whitespace-separated frequencies as one ';'-joined string with a unit on
        /// each.
        /// </summary>
        private void GetFrequencyList(IFrequency freq, string frequencyList)
        {
            // (char[])null splits on any white space, and empty entries are dropped.
            string[] x = frequencyList.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);

            string frequencyListFinal = "";
            for (int i = 0; i < x.Length; i++)
            {
                if (i == 0)
                {
                    // Each token keeps its numeric text and gets the unit whose first letter
                    // matches the letters after it. With number part '10', letters 'k' and a
                    // choice 'kHz', the entry is '10kHz'.
                    frequencyListFinal = Common.GetNumberOnly(x[i]) + GetUnit(freq.NewFrequencyOptionValue, x[i].Replace(Common.GetNumberOnly(x[i]), ""));
                }
                else
                {
                    frequencyListFinal = frequencyListFinal + ";" + Common.GetNumberOnly(x[i]) + GetUnit(freq.NewFrequencyOptionValue, x[i].Replace(Common.GetNumberOnly(x[i]), ""));
                }
            }

            freq.FrequencyList = frequencyListFinal;
        }

        /// <summary>
        /// Converts the hex text, spaces removed, to binary and sets one relay per binary digit,
        /// with the last digit driving relay 0. A binary '0101' reversed to '1010' sets relays 0
        /// and 2 On and relays 1 and 3 Off. There must be at least as many relay objects as digits,
        /// or the index throws.
        /// </summary>
        private void GetRelay(IRelay relay, string hexSumValue)
        {
            string tempHexSumValue = hexSumValue.Replace(" ", "");
            // Conversion.HexToBinary decides how many digits, and so how many relays, are set.
            string hexToBinary = Conversion.HexToBinary(tempHexSumValue.Trim());
            int hexToBinaryLength = hexToBinary.Length;
            string tempHexToBinary = Common.ReverseString(hexToBinary);
            // Taking the full length keeps every digit of the reversed string.
            string actualHexToBinary = tempHexToBinary.Substring(0, hexToBinaryLength);
            int index = 0;
            foreach (char item in actualHexToBinary)
            {
                relay.RelayObjects[index].Option.OptionValue = (item == char.Parse("1") ? "On" : "Off");
                index++;
            }
        }

        /// <summary>
        /// Reads l[li] without moving li, so every wait object receives the same line.
        /// </summary>
        private void GetWaitObjects(List<IWaitObject> compObjs, string[] l, ref int li, string signalType, EnumTestType TestType)
        {
            EnumTestType tt1 = TestType;
            foreach (IWaitObject compObj in compObjs)
            {
                GetWaitObject(compObj, l[li], tt1, "");
            }
        }

        /// <summary>
        /// Only objects labelled 'Duration' are touched. Spaces are removed first, so '5 m' and
        /// '5m' are the same. '0' sets the disable flag.
        /// </summary>
        private void GetWaitObject(IWaitObject compObj, string WaitValue, EnumTestType TestType, string signalType = "")
        {
            WaitValue = WaitValue.Replace(" ", "");
            // The zero test is on the text, so '0.0' or '00' count as a value, not as disabled.
            if (WaitValue != "0" && compObj.Label == "Duration")
            {
                string unitPrefix = Common.GetAlphaStringOnly(WaitValue.Trim());

                compObj.Option.OptionChoices = "mSec;Sec";

                string[] validUnitList = compObj.Option.OptionChoices.Split(';').Where(x => !String.IsNullOrWhiteSpace(x)).ToArray();

                string matchingValidUnit = "";

                matchingValidUnit = validUnitList.FirstOrDefault(s => s.Substring(0, 1).Equals(unitPrefix, StringComparison.InvariantCulture));

                // A value with any letters is stored as mSec and a bare number as Sec; the number
                // itself is not rescaled.
                if (string.IsNullOrWhiteSpace(unitPrefix))
                {
                    compObj.Value = Common.GetFloatNumberOnly(WaitValue);
                    compObj.Option.OptionValue = "Sec";
                }
                else
                {
                    compObj.Value = Common.GetFloatNumberOnly(WaitValue);
                    compObj.Option.OptionValue = "mSec";
                }
            }
            else if (WaitValue == "0" && compObj.Label == "Duration")
            {
                compObj.DisableDuration = "DisableDuration";
            }
        }


        /// <summary>
        /// Gives the magnitude of a prefix letter for the nearest-prefix search in LimitsValues. No
        /// prefix maps to 100, not 1, and an unknown letter to 0; 'k' and 'K' both give 1000.
        /// </summary>
        private double NearestValue(string Unit)
        {
            if (Unit == "E") return 1E+18;
            else if (Unit == "P") return 1E+15;
            else if (Unit == "T") return 1E+12;
            else if (Unit == "G") return 1E+09;
            else if (Unit == "M") return 1E+06;
            else if (Unit == "k" || Unit == "K") return 1E+03;
            else if (Unit == "") return 1E+02;
            else if (Unit == "m") return 1E-03;
            else if (Unit == "u") return 1E-06;
            else if (Unit == "n") return 1E-09;
            else if (Unit == "p") return 1E-12;
            else if (Unit == "f") return 1E-15;
            else if (Unit == "a") return 1E-18;
            else return 0;
        }

        /// <summary>
        /// Expresses a base-unit value in the given prefix as text: it divides by the prefix
        /// magnitude and formats with up to four decimals in the current culture. -1500 with 'k'
        /// gives '-1.5' and 0.0025 with 'm' gives '2.5'. An unknown prefix returns the value with
        /// group separators and no decimals, e.g. 12345.6 as '12,346' in an English culture.
        /// </summary>
        private string TrueValue(double Value, string Unit)
        {
            bool TrueValueMinus = false;
            // The sign is taken off the culture-formatted text and added back to the result, so
            // the division always works on a positive number.
            string StringValue = Value.ToString();
            string SignValue = StringValue.Substring(0, 1);
            if (SignValue == "-")
            {
                TrueValueMinus = true;
                StringValue = StringValue.Remove(0, 1);
                Value = Convert.ToDouble(StringValue);
            }
            // Each prefix branch divides by its magnitude, so a smaller prefix gives a bigger
            // number.
            if (Unit == "E")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+18).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+18).ToString("0.####");
                }
            }
            else if (Unit == "P")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+15).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+15).ToString("0.####");
                }
            }
            else if (Unit == "T")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+12).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+12).ToString("0.####");
                }
            }
            else if (Unit == "G")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+09).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+09).ToString("0.####");
                }
            }
            else if (Unit == "M")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+06).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+06).ToString("0.####");
                }
            }
            else if (Unit == "k" || Unit == "K")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E+03).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E+03).ToString("0.####");
                }
            }
            else if (Unit == "")
            {
                if (TrueValueMinus)
                {
                    // With no prefix the value is only rounded to four decimals, so 0.00001
                    // becomes '0'.
                    string Value1 = "-" + Value.ToString("0.####");
                    return Value1;
                }
                else
                {
                    return Value.ToString("0.####");
                }
            }
            else if (Unit == "m")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-03).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-03).ToString("0.####");
                }
            }
            else if (Unit == "u")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-06).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-06).ToString("0.####");
                }
            }
            else if (Unit == "n")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-09).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-09).ToString("0.####");
                }
            }
            else if (Unit == "p")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-12).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-12).ToString("0.####");
                }
            }
            else if (Unit == "f")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-15).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-15).ToString("0.####");
                }
            }
            else if (Unit == "a")
            {
                if (TrueValueMinus)
                {
                    string Value1 = "-" + (Value / 1E-18).ToString("0.####");
                    return Value1;
                }
                else
                {
                    return (Value / 1E-18).ToString("0.####");
                }
            }
            else return Value.ToString("#,0");
        }

        /// <summary>
        /// Rescales a limit text to a prefix the choices offer and returns the number with the
        /// prefix used in Unit. A prefix matching a choice is kept; otherwise the value goes to
        /// base units and is re-expressed in the offered prefix nearest to it.
        /// </summary>
        private double LimitsValues(string Value, string OptionLimit, out string Unit)
        {
            string DataLimit = OptionLimit;
            string Limits = Value;
            string SUnit = string.Empty;
            double dSValue = 0;

            string sUnit = Common.GetAlphaStringOnly(Limits);
            string convertedValue = Common.GetNumberOnly(Limits);
            string dSPrefix = string.Empty;
            // Cleared only when there are no choices but there are letters, which sends the result
            // to the base-unit branch at the end.
            bool SkipConversiontToRealValueWith0Prefix = true;
            // Empty choices and no letters: the whole text is returned as a number with an empty
            // unit.
            if (DataLimit == "" && sUnit == "")
            {
                dSPrefix = "";
            }
            else if (DataLimit == "" && sUnit != "")
            {
                // Empty choices with letters: the prefix is folded in, the result is in base units
                // and the returned unit is empty.
                dSValue = this.RealValue(convertedValue, sUnit);
                SkipConversiontToRealValueWith0Prefix = false;
            }
            else
            {
                // Otherwise look for a choice whose first letter is the typed prefix; null means
                // none matches. With no letters this lookup never matches.
                dSPrefix = DataLimit.Split(';').FirstOrDefault(s => s.Substring(0, 1).Equals(sUnit, StringComparison.InvariantCulture));
            }
            bool SkipConversion = false;
            // Rescaling: '2u' against 'mA;A' has no 'u' choice, so val becomes 2E-06. Candidate
            // magnitudes are 0.001 for 'mA' and 100 for the one-letter 'A'; the nearest is 0.001,
            // giving prefix 'm' and result 0.002 with unit 'm'.
            if (sUnit != "" && dSPrefix == null)
            {
                string val = string.Empty;
                bool exitLoop = CheckIfExistOnOptionChoices(sUnit, OptionLimit);
                if (exitLoop)
                {
                    val = Common.GetFloatNumberOnly(Limits).ToString();
                }
                else
                {
                    val = Convert.ToString(this.RealValue(convertedValue, sUnit));
                }

                string[] Prefix = DataLimit.Split(';');
                double[] SValue = new double[Prefix.Length];
                string[] SA = new string[Prefix.Length];

                for (int i = 0; i < Prefix.Length; i++)
                {
                    if (Prefix[i].Length > 1)
                    {
                        SValue[i] = this.NearestValue(Prefix[i].Substring(0, 1));
                        SA[i] = Prefix[i].Substring(0, 1);
                    }
                    else
                    {
                        SValue[i] = this.NearestValue("");
                        SA[i] = "";
                    }
                }
                // Candidates are cast to long before subtracting, so every magnitude below 1
                // counts as 0; among ties the first in choice order wins, since OrderBy is stable.
                double unitValueNearest = SValue.OrderBy(x => Math.Abs((long)x - Convert.ToDouble(val))).First();
                SUnit = GetUnitValue(unitValueNearest);
                string convertedValue1 = this.TrueValue(Convert.ToDouble(val), SUnit);
                dSValue = Convert.ToDouble(convertedValue1);
            }
            else
            {
                SkipConversion = true;
            }

            // Final choice: no letters returns the whole text, a matching prefix returns the typed
            // number with its letters as the unit, and anything else returns the rescaled or base
            // value with the unit computed above.
            if (sUnit == "" & SkipConversiontToRealValueWith0Prefix)
            {
                Unit = sUnit;
                return Convert.ToDouble(Limits);
            }
            else if ((dSPrefix != null) & SkipConversion & SkipConversiontToRealValueWith0Prefix)
            {
                Unit = sUnit;
                return Convert.ToDouble(convertedValue);
            }
            else
            {
                Unit = SUnit;
                return dSValue;
            }
        }

        /// <summary>
        /// Variant of LimitsValues that rescales whenever no choice starts with the typed letters,
        /// including when there are none. With choices 'mV' a bare '2' goes through RealValue as 2,
        /// lands nearest 0.001 and comes back as 2000 with unit 'm'.
        /// </summary>
        private double LimitsValuesLL(string Value, string OptionLimit, out string Unit)
        {
            string DataLimit = OptionLimit;
            string Limits = Value;
            string SUnit = string.Empty;
            double dSValue = 0;

            string sUnit = Common.GetAlphaStringOnly(Limits);
            string convertedValue = Common.GetNumberOnly(Limits);
            string dSPrefix = string.Empty;
            bool SkipConversiontToRealValueWith0Prefix = true;
            if (DataLimit == "" && sUnit == "")
            {
                dSPrefix = "";
            }
            else if (DataLimit == "" && sUnit != "")
            {
                dSValue = this.RealValue(convertedValue, sUnit);
                SkipConversiontToRealValueWith0Prefix = false;
            }
            else
            {
                dSPrefix = DataLimit.Split(';').FirstOrDefault(s => s.Substring(0, 1).Equals(sUnit, StringComparison.InvariantCulture));
            }
            bool SkipConversion = false;
            // Unlike LimitsValues there is no letters check here, so a bare number also enters the
            // rescaling.
            if (dSPrefix == null)
            {
                string val = string.Empty;
                bool exitLoop = CheckIfExistOnOptionChoices(sUnit, OptionLimit);
                if (exitLoop)
                {
                    val = Common.GetFloatNumberOnly(Limits).ToString();
                }
                else
                {
                    val = Convert.ToString(this.RealValue(convertedValue, sUnit));
                }

                string[] Prefix = DataLimit.Split(';');
                double[] SValue = new double[Prefix.Length];
                string[] SA = new string[Prefix.Length];

                for (int i = 0; i < Prefix.Length; i++)
                {
                    if (Prefix[i].Length > 1)
                    {
                        SValue[i] = this.NearestValue(Prefix[i].Substring(0, 1));
                        SA[i] = Prefix[i].Substring(0, 1);
                    }
                    else
                    {
                        SValue[i] = this.NearestValue("");
                        SA[i] = "";
                    }
                }
                double unitValueNearest = SValue.OrderBy(x => Math.Abs((long)x - Convert.ToDouble(val))).First();
                SUnit = GetUnitValue(unitValueNearest);
                string convertedValue1 = this.TrueValue(Convert.ToDouble(val), SUnit);
                dSValue = Convert.ToDouble(convertedValue1);
            }
            else
            {
                SkipConversion = true;
            }

            // Without the early return for bare numbers, only a matching prefix keeps the typed
            // number.
            if ((dSPrefix != null) & SkipConversion & SkipConversiontToRealValueWith0Prefix)
            {
                Unit = sUnit;
                return Convert.ToDouble(convertedValue);
            }
            else
            {
                Unit = SUnit;
                return dSValue;
            }
        }

        /// <summary>
        /// Maps a magnitude to the largest prefix letter not above it. Everything from 1 to just
        /// under 1000 maps to no prefix, as do values below 1E-18, including 0; 0.001 gives 'm'.
        /// </summary>
        private string GetUnitValue(double Value)
        {
            if (Value >= 1E+18) return "E";
            else if (Value >= 1E+15) return "P";
            else if (Value >= 1E+12) return "T";
            else if (Value >= 1E+09) return "G";
            else if (Value >= 1E+06) return "M";
            else if (Value >= 1E+03) return "k";
            else if (Value >= 1E+02) return "";
            else if (Value >= 1E+01) return "";
            else if (Value >= 1E+00) return "";
            else if (Value >= 1E-03) return "m";
            else if (Value >= 1E-06) return "u";
            else if (Value >= 1E-09) return "n";
            else if (Value >= 1E-12) return "p";
            else if (Value >= 1E-15) return "f";
            else if (Value >= 1E-18) return "a";
            else return "";
        }


        /// <summary>
        /// Parses Value in the current culture and multiplies by the prefix magnitude to reach base
        /// units; '' and 'H' leave it unchanged. Empty text or an unknown letter returns 0: ('3',
        /// 'k') gives 3000 but ('3', 'x') gives 0.
        /// </summary>
        private double RealValue(string Value, string Unit)
        {
            if (Value != "")
            {
                double dSValue = Convert.ToDouble(Value);
                if (Unit == "E") return dSValue * 1E+18;
                else if (Unit == "P") return dSValue * 1E+15;
                else if (Unit == "T") return dSValue * 1E+12;
                else if (Unit == "G") return dSValue * 1E+09;
                else if (Unit == "M") return dSValue * 1E+06;
                else if (Unit == "k" || Unit == "K") return dSValue * 1E+03;
                else if (Unit == "H" || Unit == "") return dSValue;
                else if (Unit == "m") return dSValue * 1E-03;
                else if (Unit == "u") return dSValue * 1E-06;
                else if (Unit == "n") return dSValue * 1E-09;
                else if (Unit == "p") return dSValue * 1E-12;
                else if (Unit == "f") return dSValue * 1E-15;
                else if (Unit == "a") return dSValue * 1E-18;
            }

            return 0;
        }

        /// <summary>
        /// True only when Unit equals the first character of some choice, e.g. 'm' with 'mA;A'. An
        /// empty unit, an empty choice string or a unit longer than one character returns false.
        /// </summary>
        private bool CheckIfExistOnOptionChoices(string Unit, string OptionChoices)
        {
            // 'Auto' is compared as 'A', so it matches any choice starting with 'A'.
            if (Unit == "Auto")
            {
                Unit = "A";
            }
            bool exitLoop = false;
            if (Unit == "" && OptionChoices == "")
            {
                return exitLoop;
            }
            else
            {
                string[] AOption = OptionChoices.Split(';');
                // SINGLE OPTION CHOICE EACH
                if (AOption.Length == 1 && AOption[0] == "")
                {

                }
                else
                {
                    // The loop stops at the first choice whose first character equals Unit; an
                    // empty Unit returns false before any comparison.
                    for (int i = 0; i < AOption.Length; i++)
                    {
                        if (Unit == "")
                        {
                            return false;
                        }
                        else
                        {
                            string OUnit = AOption[i].Substring(0, 1);
                            bool sEquals = (OUnit == Unit);
                            if (sEquals == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return exitLoop;
        }
        #endregion
    }
}
