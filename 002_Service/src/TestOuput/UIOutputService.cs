/*
 * Each GTn method joins a header with the texts of the test's parts, taken from the per-part
 * output services in its group's order, and passes the result to Columns. Columns splits that text
 * into lines, pads the columns and ends each line with a line break. The members are static and
 * share no state, so the output depends only on the arguments and two GlobalVariableService
 * values. Header ends without a line break and nothing is placed between parts, so a part starts a
 * new line only when its own text begins with one, as GT20's frequency line does.
 */
using Model.Enums;
using Model.TestType.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    /// <summary>
    /// The text of a test in the editor's lists and on the printout: the test's name and code on
    /// the first line, then one "\tLabel: value unit" line per part, in the order of the test's
    /// program line, ending with a line break. GTn takes the test parsed by
    /// TestTypesGroupingService.GTn. Where a part's UI text holds two columns joined by
    /// GlobalVariableService.ColumnSeparator, the first column is padded to
    /// GlobalVariableService.PaddingBetweenTerminalsOrMinMax characters.
    /// </summary>
    public class UIOutputService
    {
        /// <summary>
        /// Order of parts: parameter, integration, high/low terminal, user offset, min/max limit,
        /// compensation; GT24 and GT25 pass their test straight here, so a change to this order
        /// changes their text too.
        /// </summary>
        public static string GT1(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Same order as GT1, but the terminals are a list of available-and-used entries, each
        /// printed in list order, and the limit goes through LimitAnyUIOutput; GT10 differs from
        /// this only in taking a min/max limit, and GT23 only in leaving out the integration.
        /// </summary>
        public static string GT2(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + AvailableAndUsed(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitAnyUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// GT10's layout without the integration part: parameter, available-and-used terminals,
        /// user offset, min/max limit, compensation.
        /// </summary>
        public static string GT3(EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + AvailableAndUsed(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Group 4 lines carry no parameters.
        /// </summary>
        public static string GT4(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // GT1 with the parameter left out, so the integration text follows the header
            // directly.
            return Columns(Header(test.TestLabel, testType)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// GT1 without the integration part; the single high/low terminal is printed by
        /// TerminalHighAndLowUIOutput rather than by the list helper.
        /// </summary>
        public static string GT5(EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Continuity has its parameter only.
        /// </summary>
        public static string GT6(EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
        {
            // Only the header and the parameter text reach Columns; the integration, terminals,
            // limit, user offset and compensation are never read, so changing them leaves this
            // text as it is.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter));
        }

        /// <summary>
        /// Group 7 lines carry no parameters.
        /// </summary>
        public static string GT7(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
        {
            // Unlike GT1, the terminals are a list that HighAndLow prints in list order, and the
            // limit goes through LimitMatchingXYResistanceUIOutput.
            return Columns(Header(test.TestLabel, testType)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMatchingXYResistanceUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT8(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
        {
            // GT7's layout plus the parameter, with the limit printed by
            // LimitMatchingNominalRatioUIOutput.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMatchingNominalRatioUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT9(EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Two terminal parts follow the integration: the high/low list first, then the single
            // available-and-used entry, both before the user offset.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + TerminalOutputService.TerminalAvailableAndUsedUIOutput(test.TerminalAvailableAndUsed)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT10(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Same order as GT2; only the limit differs, printed here by LimitMinMaxUIOutput.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + AvailableAndUsed(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT11(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
        {
            // GT10's layout with a nominal-ratio limit, printed by the same call GT8 uses.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + AvailableAndUsed(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMatchingNominalRatioUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT12(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            // Polarity sits between the limit and the compensation; it is printed only by this
            // method, by GT14, and by GT13 through this method.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitPrimarySecondaryRatioAndTurnsUIOutput(test.Limit)
                + PolarityOutputService.PolarityUIOutput(test.Polarity)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT13(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            // Takes the same interface as GT12 and returns its text unchanged, so a test of this
            // group differs from group 12 only in the type shown in the header.
            return GT12(testType, test);
        }

        public static string GT14(EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
        {
            // Measurement comes first, straight after the header and before the parameter; GT21
            // puts it in the same place.
            return Columns(Header(test.TestLabel, testType)
                + MeasurementOutputService.MeasurementUIOutput(test.Measurement)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + PolarityOutputService.PolarityUIOutput(test.Polarity)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT15(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The terminals come from a list of high/low entries printed in list order; GT29
            // returns this method's text.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT16(EnumTestType testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Each input-and-output terminal adds its own text in list order; an empty list adds
            // nothing, so the integration is then followed directly by the user offset.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + string.Concat(test.Terminals.Select(TerminalOutputService.TerminalInputAndOutputUIOutput))
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT17(EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
        {
            // The reference impedance is printed after the terminals and before the user offset;
            // no other layout here prints it.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + ReferenceImpedanceOutputService.ReferenceImpedanceUIOutput(test.ReferenceImpedance)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT18(EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Two terminal parts in a fixed order: the input terminal with its common, then the
            // output terminal.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + TerminalOutputService.TerminalHighAndLowWithCommonUIOutput(test.InputTerminalWithCommon)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.OutputTerminal)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Group 19 lines carry no user offset, and their compensation comes before the limits.
        /// </summary>
        public static string GT19(EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The test's UserOffset is never read here, and with the compensation moved forward,
            // the limit text is what ends this test.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + string.Concat(test.Terminals.Select(TerminalOutputService.Terminal2HighAndLowWithOptionalUIOutput))
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit));
        }

        /// <summary>
        /// The frequencies are shown as held, separated by ", ".
        /// </summary>
        public static string GT20(EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
        {
            // A null FrequencyList prints as an empty value after the label, and each ";" becomes
            // ", ", so "1k;10k" reads "1k, 10k". The line carries its own leading line break and
            // tab, so it starts a new indented line after the parameter.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + $"{Environment.NewLine}\t{test.Frequency.Label}: {(test.Frequency.FrequencyList ?? "").Replace(";", ", ")}"
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + HighAndLow(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitAnyUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT21(EnumTestType testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
        {
            // GT14's layout without the polarity, and the single high/low terminal is printed
            // directly rather than through the list helper.
            return Columns(Header(test.TestLabel, testType)
                + MeasurementOutputService.MeasurementUIOutput(test.Measurement)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + IntegrationOutputService.IntegrationUIOutput(test.Integration)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitMinMaxUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Group 22 lines carry no integration.
        /// </summary>
        public static string GT22(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            // Uses the list limit (LimitAnyUIOutput) with a single high/low terminal; otherwise in
            // GT5's order.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + TerminalOutputService.TerminalHighAndLowUIOutput(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitAnyUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        /// <summary>
        /// Group 23 lines carry no integration.
        /// </summary>
        public static string GT23(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            // GT2's layout without the integration part.
            return Columns(Header(test.TestLabel, testType)
                + ParameterOutputService.ParameterUIOutput(test.Parameter)
                + AvailableAndUsed(test.Terminals)
                + UserOffsetOutputService.UserOffsetUIOutput(test.UserOffset)
                + LimitOutputService.LimitAnyUIOutput(test.Limit)
                + CompensationOutputService.CompensationAnyUIOutput(test.Compensation));
        }

        public static string GT24(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Returns GT1's text unchanged; only the type in the header differs, since testType is
            // passed through.
            return GT1(testType, test);
        }

        public static string GT25(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Returns GT1's text unchanged; only the type in the header differs, since testType is
            // passed through.
            return GT1(testType, test);
        }

        /// <summary>
        /// The trim has no parts; its note says what it does.
        /// </summary>
        public static string GT26(EnumTestType testType, ITestTrim test)
        {
            // Only the header and the note, on a new tab-indented line; a null note gives an empty
            // indented line, because string interpolation writes null as nothing.
            return Columns(Header(test.TestLabel, testType)
                + $"{Environment.NewLine}\t{test.Note}");
        }

        /// <summary>
        /// The relay table: the label, then the relay numbers and their states in two rows.
        /// </summary>
        public static string GT27(EnumTestType testType, ITestRelay<IRelay> test)
        {
            // The line break and tab are added here, so the relay text starts on its own indented
            // line; any line breaks inside that text are split again by Columns, and any column
            // separators on those lines are padded in the same way.
            return Columns(Header(test.TestLabel, testType)
                + $"{Environment.NewLine}\t" + RelayOutputService.RelayUIOutput(test.Relay));
        }

        public static string GT28(EnumTestType testType, ITestWait<IWait> test)
        {
            // The wait text is appended with no line break of its own, so it forms a new line only
            // if it begins with one.
            return Columns(Header(test.TestLabel, testType)
                + WaitOutputService.WaitUIOutput(test.Wait));
        }

        public static string GT29(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Returns GT15's text unchanged apart from the type in the header.
            return GT15(testType, test);
        }

        private static string Header(string testLabel, EnumTestType testType)
        {
            // The enum is written by its member name, so a label "R1" with a member named X gives
            // "R1 (X)"; a value that is not a defined member prints as its number.
            return $"{testLabel} ({testType})";
        }

        private static string HighAndLow(List<ITerminalHighAndLow> terminals)
        {
            // Joins each terminal's text in list order with nothing between them; an empty list
            // gives an empty string, and a null list makes Select throw ArgumentNullException.
            return string.Concat(terminals.Select(TerminalOutputService.TerminalHighAndLowUIOutput));
        }

        private static string AvailableAndUsed(List<ITerminalAvailableAndUsed> terminals)
        {
            // Works like HighAndLow for available-and-used terminals, keeping list order.
            return string.Concat(terminals.Select(TerminalOutputService.TerminalAvailableAndUsedUIOutput));
        }

        /// <summary>
        /// Pads the first column of each two-column line and ends the text with a line break,
        /// for example "\tHigh: H1@@@Low: L1" becomes "\tHigh: H1" padded to 75 characters,
        /// followed by "Low: L1".
        /// </summary>
        private static string Columns(string text)
        {
            // StringSplitOptions.None keeps empty entries, so text that already ends with a line
            // break yields an empty last element, which comes out as one more empty line.
            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            StringBuilder builder = new StringBuilder();
            foreach (string line in lines)
            {
                // A line without a separator gives one column and passes through with only a line
                // break added; a line with three columns has its first two padded.
                string[] columns = line.Split(new[] { GlobalVariableService.ColumnSeparator }, StringSplitOptions.None);
                for (int i = 0; i < columns.Length - 1; i++)
                {
                    // PadRight never shortens, so a column already as wide as the padding width,
                    // or wider, is written whole and the next column follows it with no gap. With
                    // a width of 75, "\tHigh: H1" (9 characters, the tab counting as one) gets 66
                    // spaces.
                    builder.Append(columns[i].PadRight(GlobalVariableService.PaddingBetweenTerminalsOrMinMax));
                }

                // The last column is never padded, so this step adds no trailing spaces.
                builder.Append(columns[columns.Length - 1]);
                // Every line gets a line break, the last one included, and Split always returns at
                // least one element, so the returned text always ends with a line break.
                builder.Append(Environment.NewLine);
            }

            return builder.ToString();
        }
    }
}
