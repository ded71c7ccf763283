/*
 * Defines the generic shapes a test can take, each holding a label, an EnumTestType and the parts
 * named by its type parameters. The parameters are unconstrained, so each test type chooses the
 * concrete part classes. Some shapes hold one terminal object and others a list that starts empty.
 * Several subclasses add no members, so they differ from their base only in the interface they
 * implement. The TestTaken classes keep a test as dynamic, so code that reads these properties
 * through them is bound at run time, and a renamed property fails only when that code runs.
 */
using System.Collections.Generic;
using Model.Enums;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    /// <summary>
    /// The single-terminal shape: Terminals is one TTerminal, not a list, and starts as its type's
    /// default.
    /// </summary>
    public class Test<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITest<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TIntegration Integration { get; set; }
        public TParameter Parameter { get; set; }
        public TTerminal Terminals { get; set; }
        public TLimit Limit { get; set; }
        public TUserOffset UserOffset { get; set; }
        public TCompensation Compensation { get; set; }
    }

    public class TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TIntegration Integration { get; set; }
        public TParameter Parameter { get; set; }
        /// <summary>
        /// Starts empty, so code can add terminals without creating the list first.
        /// </summary>
        public List<TTerminal> Terminals { get; set; } = new List<TTerminal>();
        public TLimit Limit { get; set; }
        public TUserOffset UserOffset { get; set; }
        public TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// Adds nothing to TestWithManyTerminals beyond its interface.
    /// </summary>
    public class TestWith2TerminalsXY<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWith2TerminalsXY<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    /// <summary>
    /// This shape and the next two likewise add nothing beyond their interfaces.
    /// </summary>
    public class TestHiLoAvailUsed<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestHiLoAvailUsed<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    public class TestWithManyTerminalsInputAndOutput<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWithManyTerminalsInputAndOutput<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    public class Test2HiLoWithCompensation<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITest2HiLoWithCompensation<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
    }

    /// <summary>
    /// The only many-terminal shape with a second terminal type, held once beside the list in
    /// TerminalAvailableAndUsed.
    /// </summary>
    public class TestHiLoAddCompensation<TIntegration, TParameter, TTerminal, TTerminalAvailableAndUsed, TLimit, TUserOffset, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestHiLoAddCompensation<TIntegration, TParameter, TTerminal, TTerminalAvailableAndUsed, TLimit, TUserOffset, TCompensation>
    {
        public TTerminalAvailableAndUsed TerminalAvailableAndUsed { get; set; }
    }

    /// <summary>
    /// Has no Integration property and does not derive from Test, so it is not a Test of any type
    /// arguments.
    /// </summary>
    public class TestNoIntegrationWithCompensation<TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
        : ITestNoIntegrationWithCompensation<TParameter, TTerminal, TLimit, TUserOffset, TCompensation>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TParameter Parameter { get; set; }
        public TTerminal Terminals { get; set; }
        public TLimit Limit { get; set; }
        public TUserOffset UserOffset { get; set; }
        public TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// Adds one polarity part to the many-terminal shape.
    /// </summary>
    public class TestWithPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWithPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TCompensation>
    {
        public TPolarity Polarity { get; set; }
    }

    /// <summary>
    /// Derives through TestWithPolarity, so it has the terminal list, Polarity and Measurement
    /// together.
    /// </summary>
    public class TestWithMeasurementAndPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TMeasurement, TCompensation>
        : TestWithPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TCompensation>,
          ITestWithMeasurementAndPolarity<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TPolarity, TMeasurement, TCompensation>
    {
        public TMeasurement Measurement { get; set; }
    }

    public class TestWithFrequency<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TCompensation>
        : TestWithManyTerminals<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWithFrequency<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TCompensation>
    {
        public TFrequency Frequency { get; set; }
    }

    /// <summary>
    /// Builds on the single-terminal Test rather than the list shape and adds Frequency and
    /// Measurement. TestWithFrequency is the many-terminal shape with Frequency alone.
    /// </summary>
    public class TestWithMeasurement<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TMeasurement, TCompensation>
        : Test<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWithMeasurement<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TFrequency, TMeasurement, TCompensation>
    {
        public TFrequency Frequency { get; set; }
        public TMeasurement Measurement { get; set; }
    }

    /// <summary>
    /// Also single-terminal, adding one reference impedance part.
    /// </summary>
    public class TestWithReferenceImpedance<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TReferenceImpedance, TCompensation>
        : Test<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TCompensation>,
          ITestWithReferenceImpedance<TIntegration, TParameter, TTerminal, TLimit, TUserOffset, TReferenceImpedance, TCompensation>
    {
        public TReferenceImpedance ReferenceImpedance { get; set; }
    }

    /// <summary>
    /// Stands apart from the other shapes: instead of Terminals it has an input terminal and an
    /// output terminal of separate types.
    /// </summary>
    public class TestWith2Terminals<TIntegration, TParameter, TInputTerminal, TOutputTerminal, TLimit, TUserOffset, TCompensation>
        : ITestWith2Terminals<TIntegration, TParameter, TInputTerminal, TOutputTerminal, TLimit, TUserOffset, TCompensation>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TIntegration Integration { get; set; }
        public TParameter Parameter { get; set; }
        public TInputTerminal InputTerminalWithCommon { get; set; }
        public TOutputTerminal OutputTerminal { get; set; }
        public TLimit Limit { get; set; }
        public TUserOffset UserOffset { get; set; }
        public TCompensation Compensation { get; set; }
    }

    /// <summary>
    /// Relay, trim and wait tests carry no integration, parameter, terminals, limit, user offset or
    /// compensation.
    /// </summary>
    public class TestRelay<TRelay> : ITestRelay<TRelay>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TRelay Relay { get; set; }
    }

    /// <summary>
    /// Not generic: beside its label and type, a trim test holds only a note and an IsAdjusted
    /// flag, and the flag starts false.
    /// </summary>
    public class TestTrim : ITestTrim
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public string Note { get; set; }
        public bool IsAdjusted { get; set; }
    }

    public class TestWait<TWait> : ITestWait<TWait>
    {
        public string TestLabel { get; set; }
        public EnumTestType TestType { get; set; }
        public TWait Wait { get; set; }
    }
}
