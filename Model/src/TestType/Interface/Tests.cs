/*
 * Describes the shapes a test can take as generic interfaces, with one type parameter per part, so
 * each test type supplies its own integration, parameter, terminal, limit, offset and compensation
 * types. Most shapes share a label, a type and those six parts. They differ in whether the
 * terminals are one part or a list, and in extra parts such as polarity, measurement, frequency or
 * reference impedance. Several derived interfaces add no members and differ only by name, so a
 * test's shape is told by the interface it implements. Relay, trim and wait tests keep only a
 * label, a type and their own data.
 */
using System.Collections.Generic;
using Model.Enums;

namespace Model.TestType.Interface
{
    /// <summary>
    /// A test with one part of each kind; TTerminal is a single terminal part.
    /// </summary>
    public interface ITest<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        string TestLabel { get; set; }
        /// <summary>
        /// Picks the test from the catalogue; TestList shows this value as the code before the dash
        /// in each row.
        /// </summary>
        EnumTestType TestType { get; set; }
        TIntegration Integration { get; set; }
        TParameter Parameter { get; set; }
        /// <summary>
        /// A single terminal part; a test with no terminals, such as CTY, can type it as the empty
        /// ITerminal.
        /// </summary>
        TTerminal Terminals { get; set; }
        TLimit Limit { get; set; }
        TUserOffset UserOffset { get; set; }
        TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// A test whose terminal parts form a list (created empty with the test).
    /// </summary>
    public interface ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        TIntegration Integration { get; set; }
        TParameter Parameter { get; set; }
        /// <summary>
        /// A list, so one test can hold several terminal parts of one type, for example the X and Y
        /// pairs of R2 and L2.
        /// </summary>
        List<TTerminal> Terminals { get; set; }
        TLimit Limit { get; set; }
        TUserOffset UserOffset { get; set; }
        TCompensation Compensation { get; set; }
    }

    /// <summary>X and Y terminal pairs (R2, L2).</summary>
    public interface ITestWith2TerminalsXY<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    /// <summary>High and low terminals chosen from the available ones.</summary>
    public interface ITestHiLoAvailUsed<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    public interface ITestWithManyTerminalsInputAndOutput<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    /// <summary>Two terminal groups, each of two pairs and an optional terminal (GBAL).</summary>
    public interface ITest2HiLoWithCompensation<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    /// <summary>Terminal pairs plus additional low terminals chosen from a list (LL).</summary>
    public interface ITestHiLoAddCompensation<TIntegration, TParameter, TTerminal, TTerminalAvailableAndUsed, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        /// <summary>
        /// Kept apart from Terminals and typed by its own parameter, so the pairs in the list and
        /// the extra terminals chosen from a list can have different terminal types.
        /// </summary>
        TTerminalAvailableAndUsed TerminalAvailableAndUsed { get; set; }
    }

    /// <summary>
    /// Not derived from ITestWithManyTerminals and has no Integration, so code written against that
    /// interface cannot take these tests, even though the other members match.
    /// </summary>
    public interface ITestHiLoAvailUsedNoIntegration<TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        TParameter Parameter { get; set; }
        List<TTerminal> Terminals { get; set; }
        TLimit Limit { get; set; }
        TUserOffset UserOffset { get; set; }
        TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// Like the shape above, this stands apart from ITest and holds one terminal part rather than a
    /// list.
    /// </summary>
    public interface ITestNoIntegrationWithCompensation<TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        TParameter Parameter { get; set; }
        TTerminal Terminals { get; set; }
        TLimit Limit { get; set; }
        TUserOffset UserOffset { get; set; }
        TCompensation Compensation { get; set; }
    }

    public interface ITestWithPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        TPolarity Polarity { get; set; }
    }

    public interface ITestWithMeasurementAndPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TMeasurement, TCompensation>
        : ITestWithPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TCompensation>
    {
        /// <summary>
        /// Adds Measurement on top of the inherited Polarity and terminal list.
        /// </summary>
        TMeasurement Measurement { get; set; }
    }

    public interface ITestWithFrequency<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        TFrequency Frequency { get; set; }
    }

    /// <summary>
    /// Builds on ITest, so unlike the polarity shapes it has a single terminal part; Frequency is
    /// declared here directly, not inherited from ITestWithFrequency.
    /// </summary>
    public interface ITestWithMeasurement<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TMeasurement, TCompensation>
        : ITest<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        TFrequency Frequency { get; set; }
        TMeasurement Measurement { get; set; }
    }

    public interface ITestWithReferenceImpedance<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TReferenceImpedance, TCompensation>
        : ITest<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        TReferenceImpedance ReferenceImpedance { get; set; }
    }

    /// <summary>An input terminal with a common terminal and an output terminal (LBAL).</summary>
    public interface ITestWith2Terminals<TIntegration, TParameter, TInputTerminal, TOutputTerminal, TLimit, TUserOffset, TCompensation>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        TIntegration Integration { get; set; }
        TParameter Parameter { get; set; }
        /// <summary>
        /// The input pair with its common terminal and the output terminal have separate type
        /// parameters, so each side can be a different terminal type; this shape has no Terminals
        /// property.
        /// </summary>
        TInputTerminal InputTerminalWithCommon { get; set; }
        TOutputTerminal OutputTerminal { get; set; }
        TLimit Limit { get; set; }
        TUserOffset UserOffset { get; set; }
        TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// No limit, parameter or terminals: a relay test is only its relay part.
    /// </summary>
    public interface ITestRelay<TRelay>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        TRelay Relay { get; set; }
    }

    /// <summary>Adjusts the previous test on failure.</summary>
    public interface ITestTrim
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        string Note { get; set; }
        /// <summary>
        /// Not generic and holding no parts, only a note and the IsAdjusted flag.
        /// </summary>
        bool IsAdjusted { get; set; }
    }

    public interface ITestWait<TWait>
    {
        string TestLabel { get; set; }
        EnumTestType TestType { get; set; }
        /// <summary>
        /// The wait part holds a list of wait objects, each with a value and an option.
        /// </summary>
        TWait Wait { get; set; }
    }
}
