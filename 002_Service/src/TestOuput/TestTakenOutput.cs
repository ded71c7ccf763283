/*
 * Builds the General, Audit or Diagnostic list entry for a saved test in each of 29 groups, each
 * entry holding the test's type, the test object, its editor text and its program line. Each
 * public GTn method takes the text from UIOutputService and a deferred line builder, and passes
 * both to Taken, which fills a new entry through dynamic binding. Each private line builder starts
 * with Head (the test type and its flag letters) and then appends fields, each starting with ", ",
 * from the other output services and the helpers at the end. Groups 13 and 29 reuse the line
 * builders of groups 12 and 15, and group 26 writes the test type alone.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestProgram;
using Model.TestType.Interface;
using Service.Helper;
using System.Collections.Generic;
using System.Linq;

namespace Service.TestOuput
{
    /// <summary>
    /// Makes the entry of the General, Audit or Diagnostic list from a test a dialog saved: its
    /// program line, whose fields are those TestTypesGroupingService.GTn reads back, in the same
    /// order ("code, flags, parameters, integration, terminals, user offset, limits,
    /// compensation"), and its text in the editor, UIOutputService.GTn. The flags are letters:
    /// signal C (current) or V, limit mode P (%), D (+/-), V (&gt;&lt;), G (&gt;), L (&lt;) or T
    /// (turns), user offset A (on) or N (off), measurement its first letter.
    /// </summary>
    public class TestTakenOutput
    {
        #region Group 1
        /// <summary>
        /// The three public methods of a group differ only in the entry type handed to Taken. All
        /// three pass the same UI text and the same line builder, so a change to a group's line
        /// reaches the General, Audit and Diagnostic lists together.
        /// </summary>
        public static TestTakenGeneral GT1(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT1(testType, test), () => GT1Line(testType, test));
        public static TestTakenAudit GT1Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT1(testType, test), () => GT1Line(testType, test));
        public static TestTakenDiagnostic GT1Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT1(testType, test), () => GT1Line(testType, test));

        /// <summary>
        /// The flags are the signal letter, the limit letter and the user offset letter, in that
        /// order. For example, a voltage signal, a "%" limit and the offset switched on give a head
        /// of the type name followed by ", VPA". After the head come the parameters, the
        /// integration, the high/low pairs, and then Rest.
        /// </summary>
        private static string GT1Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Without a signal parameter the flags are two letters, limit mode and user offset.
            return Head(testType, SecondArgumentOutputService.SignalParameterPrefixFileOutput(test.Parameter) + LimitFlag(test.Limit) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 2
        /// <summary>
        /// Group 2 tests carry lists of available/used terminals instead of high/low pairs, and
        /// limits of any kind, so their limit letter comes from AnyFlag and not from LimitFlag.
        /// </summary>
        public static TestTakenGeneral GT2(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT2(testType, test), () => GT2Line(testType, test));
        public static TestTakenAudit GT2Audit(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT2(testType, test), () => GT2Line(testType, test));
        public static TestTakenDiagnostic GT2Diagnostic(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT2(testType, test), () => GT2Line(testType, test));

        private static string GT2Line(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            // No signal letter is written here. The used terminals come after the integration, and
            // Used writes one field for each terminal list in the test.
            return Head(testType, AnyFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + Used(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitAnyFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 3
        /// <summary>
        /// Group 3 tests have no integration object, so their line has no integration field at all.
        /// </summary>
        public static TestTakenGeneral GT3(EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT3(testType, test), () => GT3Line(testType, test));
        public static TestTakenAudit GT3Audit(EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT3(testType, test), () => GT3Line(testType, test));
        public static TestTakenDiagnostic GT3Diagnostic(EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT3(testType, test), () => GT3Line(testType, test));

        private static string GT3Line(EnumTestType testType, ITestHiLoAvailUsedNoIntegration<IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The order is the head, the parameters, the used terminal lists and then Rest. Group
            // 10 has the same layout plus an integration field before the terminals.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + Used(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 4
        /// <summary>
        /// Group 4 uses the same test type as groups 1, 24 and 25. Only the line builder and the
        /// UIOutputService method differ between them.
        /// </summary>
        public static TestTakenGeneral GT4(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT4(testType, test), () => GT4Line(testType, test));
        public static TestTakenAudit GT4Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT4(testType, test), () => GT4Line(testType, test));
        public static TestTakenDiagnostic GT4Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT4(testType, test), () => GT4Line(testType, test));

        /// <summary>
        /// Group 4 lines carry no parameters.
        /// </summary>
        private static string GT4Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The head holds only the limit and offset letters. Because the parameter field is
            // skipped, the integration letter follows the head directly.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 5
        /// <summary>
        /// Group 5 tests have no integration, so their line goes from the parameters straight to
        /// the high/low pairs.
        /// </summary>
        public static TestTakenGeneral GT5(EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT5(testType, test), () => GT5Line(testType, test));
        public static TestTakenAudit GT5Audit(EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT5(testType, test), () => GT5Line(testType, test));
        public static TestTakenDiagnostic GT5Diagnostic(EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT5(testType, test), () => GT5Line(testType, test));

        private static string GT5Line(EnumTestType testType, ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // Same layout as group 1 without the integration field and without a signal letter in
            // the head, for example "PN" for a "%" limit with the offset off.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 6
        /// <summary>
        /// The group 6 line reads only the test's parameter and the global schematic. The test's
        /// terminals, limits, integration, user offset and compensation appear only in its UI text.
        /// </summary>
        public static TestTakenGeneral GT6(EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT6(testType, test), () => GT6Line(testType, test));
        public static TestTakenAudit GT6Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT6(testType, test), () => GT6Line(testType, test));
        public static TestTakenDiagnostic GT6Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT6(testType, test), () => GT6Line(testType, test));

        /// <summary>
        /// Continuity is checked on the windings of the schematic: the line names them
        /// (SchematicOutputService), then the parameter, then a closing "**********", the same
        /// line the test-program window writes for it. GT6 reads the parameter from the end.
        /// </summary>
        private static string GT6Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> test)
        {
            // Each node of each part of the global schematic becomes one winding, in part order
            // and then node order. The winding's Id is the node's part number as text and its
            // Value is the node name. GlobalVariableService.Schematic and its Parts must be set
            // when the line is built, because they are read here at that moment; a schematic with
            // no parts gives no windings.
            List<Winding> windings = GlobalVariableService.Schematic.Parts.SelectMany(part => part.Nodes)
                .Select(node => new Winding { Id = node.PartNumber.ToString(), Value = node.Name }).ToList();
            // Head is not used, so this method writes no flag field. The test type is followed
            // directly by the schematic text, then the parameters, then the fixed closing field.
            return testType + SchematicOutputService.SchematicFileOutput(windings) + ParameterOutputService.ParameterFileOutput(test.Parameter) + ", **********";
        }
        #endregion

        #region Group 7
        /// <summary>
        /// Groups 7 and 8 share the two-terminal XY test type and differ in their limits: matching
        /// resistance here, nominal ratio in group 8.
        /// </summary>
        public static TestTakenGeneral GT7(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT7(testType, test), () => GT7Line(testType, test));
        public static TestTakenAudit GT7Audit(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT7(testType, test), () => GT7Line(testType, test));
        public static TestTakenDiagnostic GT7Diagnostic(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT7(testType, test), () => GT7Line(testType, test));

        /// <summary>
        /// The matching limits have one layout, written "P"; group 7 lines carry no parameters.
        /// </summary>
        private static string GT7Line(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> test)
        {
            // The limit letter is always "P", whatever the limit holds. After the head come the
            // integration (there is no parameter field), the high/low pairs, and then Rest with
            // the matching-resistance limits.
            return Head(testType, "P" + OffsetFlag(test.UserOffset)) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMatchingXYResistanceFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 8
        /// <summary>
        /// Group 8 is the only group that writes every signal parameter's letter into the head.
        /// </summary>
        public static TestTakenGeneral GT8(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT8(testType, test), () => GT8Line(testType, test));
        public static TestTakenAudit GT8Audit(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT8(testType, test), () => GT8Line(testType, test));
        public static TestTakenDiagnostic GT8Diagnostic(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT8(testType, test), () => GT8Line(testType, test));

        /// <summary>
        /// The flags hold one signal letter per signal parameter (X, then Y).
        /// </summary>
        private static string GT8Line(EnumTestType testType, ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
        {
            // The head can hold two signal letters before the offset letter: a voltage X, a
            // current Y and the offset switched off give "VCN". A test with no signal parameter
            // leaves only the offset letter. No limit letter is written.
            return Head(testType, SecondArgumentOutputService.SignalParameterPrefixMeasureOutput(test.Parameter) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMatchingNominalRatioFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 9
        /// <summary>
        /// Group 9 tests hold a list of high/low pairs and also a single available/used terminal.
        /// </summary>
        public static TestTakenGeneral GT9(EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT9(testType, test), () => GT9Line(testType, test));
        public static TestTakenAudit GT9Audit(EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT9(testType, test), () => GT9Line(testType, test));
        public static TestTakenDiagnostic GT9Diagnostic(EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT9(testType, test), () => GT9Line(testType, test));

        private static string GT9Line(EnumTestType testType, ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The single available/used terminal is wrapped in a one-item list, so that Used
            // writes it as exactly one field after all the high/low pairs and before Rest.
            return Head(testType, SecondArgumentOutputService.SignalParameterPrefixFileOutput(test.Parameter) + LimitFlag(test.Limit) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Used(new List<ITerminalAvailableAndUsed> { test.TerminalAvailableAndUsed })
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 10
        /// <summary>
        /// Same test type as groups 2 and 23 but with min/max limits, so the limit letter comes
        /// from LimitFlag.
        /// </summary>
        public static TestTakenGeneral GT10(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT10(testType, test), () => GT10Line(testType, test));
        public static TestTakenAudit GT10Audit(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT10(testType, test), () => GT10Line(testType, test));
        public static TestTakenDiagnostic GT10Diagnostic(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT10(testType, test), () => GT10Line(testType, test));

        private static string GT10Line(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The layout matches group 2, except that the limit letter comes from the limit's
            // option and not from the label of its first limit object.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + Used(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 11
        /// <summary>
        /// Group 11 combines the available/used terminals of group 10 with the nominal-ratio limits
        /// of group 8.
        /// </summary>
        public static TestTakenGeneral GT11(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT11(testType, test), () => GT11Line(testType, test));
        public static TestTakenAudit GT11Audit(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT11(testType, test), () => GT11Line(testType, test));
        public static TestTakenDiagnostic GT11Diagnostic(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT11(testType, test), () => GT11Line(testType, test));

        private static string GT11Line(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> test)
        {
            // The limit letter is always "P", as in group 7, and no signal letter is written even
            // though the limits are of the matching kind.
            return Head(testType, "P" + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + Used(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitMatchingNominalRatioFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 12
        /// <summary>
        /// Group 12 passes an empty signal flag, so its head holds only the ratio letter and the
        /// offset letter, for example "TA" for a "#" limit with the offset switched on.
        /// </summary>
        public static TestTakenGeneral GT12(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT12(testType, test), () => GT12Line(testType, test, ""));
        public static TestTakenAudit GT12Audit(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT12(testType, test), () => GT12Line(testType, test, ""));
        public static TestTakenDiagnostic GT12Diagnostic(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT12(testType, test), () => GT12Line(testType, test, ""));

        /// <summary>
        /// Groups 12 and 13 write the same fields; group 13 puts a voltage letter before the
        /// flags (signalFlag), except for CTM.
        /// </summary>
        private static string GT12Line(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test, string signalFlag)
        {
            // Rest is not used, because the polarity field sits between the limits and the
            // compensation. The tail order is user offset, ratio/turns limits, polarity,
            // compensation.
            return Head(testType, signalFlag + RatioFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.Terminals) + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                + LimitOutputService.LimitPrimarySecondaryRatioAndTurnsFileOutput(test.Limit) + PolarityOutputService.PolarityFileOutput(test.Polarity)
                + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
        }
        #endregion

        #region Group 13
        /// <summary>
        /// GT13Flag is called inside the lambda, so the voltage letter is worked out only when
        /// Taken runs the line builder, after the UI text has been made.
        /// </summary>
        public static TestTakenGeneral GT13(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT13(testType, test), () => GT12Line(testType, test, GT13Flag(testType, test)));
        public static TestTakenAudit GT13Audit(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT13(testType, test), () => GT12Line(testType, test, GT13Flag(testType, test)));
        public static TestTakenDiagnostic GT13Diagnostic(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT13(testType, test), () => GT12Line(testType, test, GT13Flag(testType, test)));

        private static string GT13Flag(EnumTestType testType, ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> test)
        {
            // For CTM the head is the same as in group 12. For any other type, "A" is written when
            // any parameter option reads "auto" in any letter case, and "V" otherwise. So a
            // non-CTM test with a "#" limit and the offset switched on gives "ATA" or "VTA".
            return testType == EnumTestType.CTM ? "" : SecondArgumentOutputService.VoltageSpecifiedOrAutoParameterPrefixFileOutput(test.Parameter);
        }
        #endregion

        #region Group 14
        /// <summary>
        /// Group 14 is the only group whose test carries both a measurement and a polarity.
        /// </summary>
        public static TestTakenGeneral GT14(EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT14(testType, test), () => GT14Line(testType, test));
        public static TestTakenAudit GT14Audit(EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT14(testType, test), () => GT14Line(testType, test));
        public static TestTakenDiagnostic GT14Diagnostic(EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT14(testType, test), () => GT14Line(testType, test));

        /// <summary>
        /// Flags: measurement, limit mode, the signal letter when the test has a signal, user
        /// offset.
        /// </summary>
        private static string GT14Line(EnumTestType testType, ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> test)
        {
            // The four flags come in this order. For example, "AC Voltage", a "><" limit, a
            // current signal and the offset switched off give "AVCN". A test with no signal
            // parameter gives three letters, such as "AVN". Polarity sits between the limits and
            // the compensation, so Rest is not used.
            return Head(testType, SecondArgumentOutputService.MeasurementPrefixFileOutput(test.Measurement) + LimitFlag(test.Limit)
                    + SecondArgumentOutputService.SignalParameterPrefixFileOutput(test.Parameter) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset) + LimitOutputService.LimitMinMaxFileOutput(test.Limit)
                + PolarityOutputService.PolarityFileOutput(test.Polarity) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
        }
        #endregion

        #region Group 15
        /// <summary>
        /// Groups 15 and 29 take a list of high/low pairs instead of a single pair.
        /// </summary>
        public static TestTakenGeneral GT15(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT15(testType, test), () => GT15Line(testType, test));
        public static TestTakenAudit GT15Audit(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT15(testType, test), () => GT15Line(testType, test));
        public static TestTakenDiagnostic GT15Diagnostic(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT15(testType, test), () => GT15Line(testType, test));

        /// <summary>
        /// Also the line of group 29 (CTP): every terminal pair of the list, in order.
        /// </summary>
        private static string GT15Line(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // HighLow writes two fields for each pair, so the number of fields in the line grows
            // with the number of pairs. An empty list writes no terminal fields, and the limits
            // then follow the integration directly.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 16
        /// <summary>
        /// Group 16 terminals are input/output pairs that each also carry a resistance value.
        /// </summary>
        public static TestTakenGeneral GT16(EnumTestType testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT16(testType, test), () => GT16Line(testType, test));
        public static TestTakenAudit GT16Audit(EnumTestType testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT16(testType, test), () => GT16Line(testType, test));
        public static TestTakenDiagnostic GT16Diagnostic(EnumTestType testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT16(testType, test), () => GT16Line(testType, test));

        /// <summary>
        /// The input and output pairs, then their two resistances.
        /// </summary>
        private static string GT16Line(EnumTestType testType, ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // The generic HighLow accepts the input/output items as ITerminalHighAndLow and writes
            // every pair's high and low first. All the resistances then follow as a separate run,
            // one per pair, so pairs and resistances are not interleaved.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.Terminals)
                + TerminalOutputService.ITerminalInputAndOutputMeasureOutput(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 17
        /// <summary>
        /// Group 17 adds a reference impedance to the group 1 layout.
        /// </summary>
        public static TestTakenGeneral GT17(EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT17(testType, test), () => GT17Line(testType, test));
        public static TestTakenAudit GT17Audit(EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT17(testType, test), () => GT17Line(testType, test));
        public static TestTakenDiagnostic GT17Diagnostic(EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT17(testType, test), () => GT17Line(testType, test));

        private static string GT17Line(EnumTestType testType, ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> test)
        {
            // The reference impedance fields sit after the high/low pair and before Rest, so they
            // come before the user offset.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.Terminals)
                + ReferenceImpedanceOutputService.ReferenceImpedanceFileOutput(test.ReferenceImpedance)
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 18
        /// <summary>
        /// Group 18 tests have two terminal objects: an input with a common terminal, and a plain
        /// output pair.
        /// </summary>
        public static TestTakenGeneral GT18(EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT18(testType, test), () => GT18Line(testType, test));
        public static TestTakenAudit GT18Audit(EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT18(testType, test), () => GT18Line(testType, test));
        public static TestTakenDiagnostic GT18Diagnostic(EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT18(testType, test), () => GT18Line(testType, test));

        /// <summary>
        /// Input high, low and common, then output high and low.
        /// </summary>
        private static string GT18Line(EnumTestType testType, ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // HighLow takes the input terminal as ITerminalHighAndLow, so it writes only its high
            // and low. The common terminal is therefore added here by hand, with its own leading
            // comma, before the output pair.
            return Head(testType, LimitFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.InputTerminalWithCommon)
                + $", {test.InputTerminalWithCommon.CommonTerminal}" + HighLow(test.OutputTerminal)
                + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 19
        /// <summary>
        /// Group 19 tests hold a list of terminal groups, each with two high/low pairs and an
        /// optional terminal.
        /// </summary>
        public static TestTakenGeneral GT19(EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT19(testType, test), () => GT19Line(testType, test));
        public static TestTakenAudit GT19Audit(EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT19(testType, test), () => GT19Line(testType, test));
        public static TestTakenDiagnostic GT19Diagnostic(EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT19(testType, test), () => GT19Line(testType, test));

        /// <summary>
        /// No user offset; each terminal group is its energised high (followed by the optional 2nd
        /// energised high in the same field), energised low, measured high and low; the
        /// compensation comes before the limits.
        /// </summary>
        private static string GT19Line(EnumTestType testType, ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // For each group, the first pair's high and the optional value are joined with a space
            // and trimmed. High "1" with optional "5" gives "1 5", and an empty or null optional
            // leaves just "1". The first pair's low follows as its own field, then the second pair
            // through HighLow.
            string terminals = string.Concat(test.Terminals.Select(t => $", {(t.Terminal1.HighTerminal + " " + t.OptionalTerminal.Value).Trim()}, {t.Terminal1.LowTerminal}"
                + HighLow(t.Terminal2)));
            // The head holds only the limit letter. No user offset field is written, and the
            // compensation comes before the min/max limits, which is the reverse of Rest.
            return Head(testType, LimitFlag(test.Limit)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + IntegrationOutputService.IntegrationFileOutput(test.Integration) + terminals
                + CompensationOutputService.CompensationAnyFileOutput(test.Compensation) + LimitOutputService.LimitMinMaxFileOutput(test.Limit);
        }
        #endregion

        #region Group 20
        /// <summary>
        /// Group 20 adds a list of frequencies and takes limits of any kind.
        /// </summary>
        public static TestTakenGeneral GT20(EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT20(testType, test), () => GT20Line(testType, test));
        public static TestTakenAudit GT20Audit(EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT20(testType, test), () => GT20Line(testType, test));
        public static TestTakenDiagnostic GT20Diagnostic(EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT20(testType, test), () => GT20Line(testType, test));

        /// <summary>
        /// The frequencies are one field, separated by spaces, each its number and unit prefix
        /// ("500 2k" for "500Hz;2kHz"), as GetFrequencyList reads them.
        /// </summary>
        private static string GT20Line(EnumTestType testType, ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> test)
        {
            // A null list is read as empty, and empty items from a leading, trailing or doubled
            // ';' are dropped. Each item gives what Common.GetNumberOnly returns, followed by the
            // prefix that GetUnitPrefix finds in Common.GetAlphaStringOnly's result. "kHz" yields
            // "k", and "Hz" yields nothing.
            IEnumerable<string> frequencies = (test.Frequency.FrequencyList ?? "").Split(';').Where(f => f != "")
                .Select(f => Common.GetNumberOnly(f) + Output.GetUnitPrefix(Common.GetAlphaStringOnly(f)));
            // The frequencies field sits between the parameters and the integration. With no
            // frequencies it is still written, as ", " with nothing after it, so the later fields
            // keep their places.
            return Head(testType, AnyFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + $", {string.Join(" ", frequencies)}" + IntegrationOutputService.IntegrationFileOutput(test.Integration) + HighLow(test.Terminals)
                + Rest(test.UserOffset, LimitOutputService.LimitAnyFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 21
        /// <summary>
        /// Group 21 tests carry a measurement and a frequency. The line uses the measurement letter
        /// and, unlike group 20, writes no frequency field.
        /// </summary>
        public static TestTakenGeneral GT21(EnumTestType testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT21(testType, test), () => GT21Line(testType, test));
        public static TestTakenAudit GT21Audit(EnumTestType testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT21(testType, test), () => GT21Line(testType, test));
        public static TestTakenDiagnostic GT21Diagnostic(EnumTestType testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT21(testType, test), () => GT21Line(testType, test));

        private static string GT21Line(EnumTestType testType, ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> test)
        {
            // The flags are the measurement letter, the limit letter and the offset letter. For
            // example, "AC Voltage" with a "%" limit and the offset switched on gives "APA".
            return Head(testType, SecondArgumentOutputService.MeasurementPrefixFileOutput(test.Measurement) + LimitFlag(test.Limit) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 22
        /// <summary>
        /// Same test type as group 1, but with limits of any kind.
        /// </summary>
        public static TestTakenGeneral GT22(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT22(testType, test), () => GT22Line(testType, test));
        public static TestTakenAudit GT22Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT22(testType, test), () => GT22Line(testType, test));
        public static TestTakenDiagnostic GT22Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT22(testType, test), () => GT22Line(testType, test));

        /// <summary>
        /// Group 22 lines carry no integration.
        /// </summary>
        private static string GT22Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            // AnyFlag supplies the limit letter. With no integration field, the high/low pair
            // follows the parameters directly.
            return Head(testType, AnyFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitAnyFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 23
        /// <summary>
        /// Same test type as groups 2 and 10. Group 23 writes neither integration nor signal.
        /// </summary>
        public static TestTakenGeneral GT23(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT23(testType, test), () => GT23Line(testType, test));
        public static TestTakenAudit GT23Audit(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT23(testType, test), () => GT23Line(testType, test));
        public static TestTakenDiagnostic GT23Diagnostic(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT23(testType, test), () => GT23Line(testType, test));

        /// <summary>
        /// Group 23 lines carry no integration.
        /// </summary>
        private static string GT23Line(EnumTestType testType, ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> test)
        {
            // The layout is group 2 without the integration field: head, parameters, used terminal
            // lists, then Rest with limits of any kind.
            return Head(testType, AnyFlag(test.Limit) + OffsetFlag(test.UserOffset)) + ParameterOutputService.ParameterFileOutput(test.Parameter)
                + Used(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitAnyFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 24
        /// <summary>
        /// Groups 24 and 25 share the group 1 test type and differ only in the order of the limit
        /// and signal letters.
        /// </summary>
        public static TestTakenGeneral GT24(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT24(testType, test), () => GT24Line(testType, test));
        public static TestTakenAudit GT24Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT24(testType, test), () => GT24Line(testType, test));
        public static TestTakenDiagnostic GT24Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT24(testType, test), () => GT24Line(testType, test));

        /// <summary>
        /// Group 24 reads its three flags by position, so they are always written: signal, limit
        /// mode, user offset.
        /// </summary>
        private static string GT24Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // SignalFlag is used here instead of the service call, so a test with no signal
            // parameter still gets "V". For example, no signal, a "<" limit (which reaches
            // LimitFlag's default "L") and the offset switched off give "VLN".
            return Head(testType, SignalFlag(test.Parameter) + LimitFlag(test.Limit) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 25
        /// <summary>
        /// Same fields as group 24 after the head; only the flag order differs.
        /// </summary>
        public static TestTakenGeneral GT25(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT25(testType, test), () => GT25Line(testType, test));
        public static TestTakenAudit GT25Audit(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT25(testType, test), () => GT25Line(testType, test));
        public static TestTakenDiagnostic GT25Diagnostic(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT25(testType, test), () => GT25Line(testType, test));

        /// <summary>
        /// Group 25 reads the limit mode first and the signal letter second.
        /// </summary>
        private static string GT25Line(EnumTestType testType, ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
        {
            // For example, a "%" limit, a current signal and the offset switched on give "PCA".
            // With no signal parameter the middle letter is still "V", so the head keeps three
            // letters.
            return Head(testType, LimitFlag(test.Limit) + SignalFlag(test.Parameter) + OffsetFlag(test.UserOffset))
                + ParameterOutputService.ParameterFileOutput(test.Parameter) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                + HighLow(test.Terminals) + Rest(test.UserOffset, LimitOutputService.LimitMinMaxFileOutput(test.Limit), test.Compensation);
        }
        #endregion

        #region Group 26
        /// <summary>
        /// The group 26 line is the type name alone, with no comma and no flags. The trim test
        /// appears only as the entry's Test and in its UI text.
        /// </summary>
        public static TestTakenGeneral GT26(EnumTestType testType, ITestTrim test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT26(testType, test), () => testType.ToString());
        public static TestTakenAudit GT26Audit(EnumTestType testType, ITestTrim test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT26(testType, test), () => testType.ToString());
        public static TestTakenDiagnostic GT26Diagnostic(EnumTestType testType, ITestTrim test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT26(testType, test), () => testType.ToString());
        #endregion

        #region Group 27
        /// <summary>
        /// Relay and wait tests (groups 27 and 28) write a fixed flag letter instead of computed
        /// flags. Their lines have no terminals, limits, user offset or compensation.
        /// </summary>
        public static TestTakenGeneral GT27(EnumTestType testType, ITestRelay<IRelay> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT27(testType, test), () => GT27Line(testType, test));
        public static TestTakenAudit GT27Audit(EnumTestType testType, ITestRelay<IRelay> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT27(testType, test), () => GT27Line(testType, test));
        public static TestTakenDiagnostic GT27Diagnostic(EnumTestType testType, ITestRelay<IRelay> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT27(testType, test), () => GT27Line(testType, test));

        /// <summary>
        /// "I", then the relay states as one hex value.
        /// </summary>
        private static string GT27Line(EnumTestType testType, ITestRelay<IRelay> test)
        {
            // Head writes the "I" flag as the second field, and the relay output follows it.
            return Head(testType, "I") + RelayOutputService.ParameterFileOutput(test.Relay);
        }
        #endregion

        #region Group 28
        public static TestTakenGeneral GT28(EnumTestType testType, ITestWait<IWait> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT28(testType, test), () => GT28Line(testType, test));
        public static TestTakenAudit GT28Audit(EnumTestType testType, ITestWait<IWait> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT28(testType, test), () => GT28Line(testType, test));
        public static TestTakenDiagnostic GT28Diagnostic(EnumTestType testType, ITestWait<IWait> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT28(testType, test), () => GT28Line(testType, test));

        /// <summary>
        /// GT28 reads the duration from the third field: "X", then the wait values in order.
        /// </summary>
        private static string GT28Line(EnumTestType testType, ITestWait<IWait> test)
        {
            // The line ends with the wait output; no offset, limit or compensation fields follow.
            return Head(testType, "X") + WaitOutputService.WaitFileOutput(test.Wait);
        }
        #endregion

        #region Group 29
        /// <summary>
        /// Group 29 entries share their program line with group 15 and differ only in the UI text,
        /// which comes from UIOutputService.GT29.
        /// </summary>
        public static TestTakenGeneral GT29(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenGeneral>(testType, test, UIOutputService.GT29(testType, test), () => GT15Line(testType, test));
        public static TestTakenAudit GT29Audit(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenAudit>(testType, test, UIOutputService.GT29(testType, test), () => GT15Line(testType, test));
        public static TestTakenDiagnostic GT29Diagnostic(EnumTestType testType, ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> test)
            => Taken<TestTakenDiagnostic>(testType, test, UIOutputService.GT29(testType, test), () => GT15Line(testType, test));
        #endregion

        #region HELPERS
        /// <summary>
        /// The UI text is made before the line: the UI writers store a negative error as its size,
        /// which the line's "-" then signs once.
        /// </summary>
        private static T Taken<T>(EnumTestType testType, object test, string uiOutput, System.Func<string> fileOutput) where T : new()
        {
            // The constraint on T is only new(), so the four members are bound at run time. A T
            // that lacks EnmTestType, UIOutput, FileOutput or Test throws a RuntimeBinderException
            // when that member is set, rather than failing to compile.
            dynamic taken = new T();
            taken.EnmTestType = testType;
            taken.UIOutput = uiOutput;
            // The line builder runs only here, while uiOutput was already computed as an argument
            // at the call site. If the builder throws, no entry is returned.
            taken.FileOutput = fileOutput();
            taken.Test = test;
            // The dynamic value is converted back to T on return. It was created as a T, so the
            // conversion matches.
            return taken;
        }

        /// <summary>
        /// The enum is written by its member name, then the flags as the second field with no
        /// leading comma. Every later field brings its own ", ", so fields can be joined without
        /// separators.
        /// </summary>
        private static string Head(EnumTestType testType, string flags) => $"{testType}, {flags}";

        /// <summary>
        /// Both fields start with ", ", so any number of pairs can be appended one after another.
        /// </summary>
        private static string HighLow(ITerminalHighAndLow terminal) => $", {terminal.HighTerminal}, {terminal.LowTerminal}";

        /// <summary>
        /// Calls the single-pair overload once for each item, in list order; an empty list adds
        /// nothing.
        /// </summary>
        private static string HighLow<T>(List<T> terminals) where T : ITerminalHighAndLow => string.Concat(terminals.Select(t => HighLow(t)));

        /// <summary>
        /// One field per terminal list, its used terminals separated by spaces.
        /// </summary>
        private static string Used(List<ITerminalAvailableAndUsed> terminals) => string.Concat(terminals.Select(t => $", {(t.Used ?? "").Replace(';', ' ')}"));

        /// <summary>
        /// Fixes the tail order that most groups use: user offset, limits, compensation. Groups 12,
        /// 14 and 19 need a different order and build their tails by hand.
        /// </summary>
        private static string Rest(IUserOffset userOffset, string limits, ICompensationAny compensation)
            => UserOffsetOutputService.UserOffsetFileOutput(userOffset) + limits + CompensationOutputService.CompensationAnyFileOutput(compensation);

        /// <summary>
        /// Every head except those of groups 6, 19, 26, 27 and 28 ends with this letter.
        /// </summary>
        private static string OffsetFlag(IUserOffset userOffset) => userOffset.UserOffsetEnable ? "A" : "N";

        /// <summary>
        /// For the groups that read the signal letter at a fixed place: "V" when there is no
        /// signal parameter.
        /// </summary>
        private static string SignalFlag(IParameter parameter)
        {
            // The service returns "" when no parameter label contains "signal", and the letter of
            // the first signal parameter otherwise.
            string flag = SecondArgumentOutputService.SignalParameterPrefixFileOutput(parameter);
            // A missing signal becomes "V", so the flag letters keep their positions; a current
            // signal still gives "C".
            return flag == "" ? "V" : flag;
        }

        private static string LimitFlag(ILimitMinMax limit)
        {
            // The option text is compared exactly. "<", a null option and any other text not
            // listed here fall to the default "L".
            switch (limit.LimitOptionValue.OptionValue)
            {
                case "%":
                    return "P";
                case "+/-":
                    return "D";
                case "><":
                    return "V";
                case ">":
                    return "G";
                default:
                    return "L";
            }
        }

        /// <summary>
        /// Only the exact "#" option gives "T" for turns; every other option, null included, gives
        /// "P".
        /// </summary>
        private static string RatioFlag(ILimitPrimarySecondaryRatioAndTurns limit) => limit.LimitOptionValue.OptionValue == "#" ? "T" : "P";

        /// <summary>
        /// Limits of any kind are read by their place, not by this letter: "G" for a minimum,
        /// "V" for a lower and upper limit, "L" for a maximum.
        /// </summary>
        private static string AnyFlag(ILimitAny limit)
        {
            // Only the first limit object's label is read. An empty list or a null label gives "",
            // which falls through to "L".
            string label = limit.LimitsObjects.Count == 0 ? "" : limit.LimitsObjects[0].LimitLabel ?? "";
            // The checks run in order and StartsWith is case-sensitive, so "Minimum voltage" gives
            // "G", "Lower limit" gives "V", and "lower limit" gives "L".
            return label.StartsWith("Minimum") ? "G" : label.StartsWith("Lower") ? "V" : "L";
        }
        #endregion
    }
}
