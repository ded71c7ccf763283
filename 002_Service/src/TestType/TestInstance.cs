/*
 * Builds default, unfilled test definitions for a measurement setup. Each public method creates a
 * new generic test object, sets its TestLabel and EnumTestType, and attaches parameters,
 * terminals, limits, a user offset and compensation. These parts come from the private helpers in
 * this class and from the static RangeService, ParameterService, LimitService and RelayService.
 * Ranges are passed as strings such as "500u" or "10M" with a unit string, and each selectable
 * Option pairs a semicolon-separated OptionChoices list with an OptionValue default taken from
 * that list, or leaves both empty. Some methods (LP, LPB, ZB, LPBX, ZBX, D, RLS, RLP, ANGL) call
 * another factory and overwrite part of its result. The one global flag read,
 * GlobalVariableService.ChangeLimitSTRX_WATX, changes the power ceiling that WATX and STRX build.
 */
using Model.Enums;
using Model;
using Model.TestType.Interface;
using Model.TestType.Implementation;

namespace Service.TestType
{
    /// <summary>
    /// A stateless factory: it has no fields, and each public method returns a newly constructed
    /// test, so callers can edit one result freely without touching another. The return types
    /// differ by test shape (single terminal, X/Y pairs, many terminals, polarity, measurement,
    /// relay, trim, wait), and each method's generic arguments must match the concrete class it
    /// instantiates, otherwise the object initializer and later assignments will not compile.
    /// </summary>
    public class TestInstance
    {
        /// <summary>
        /// Every test that uses integration starts with EnumIntegration.Fast. Each call builds a new
        /// object, so tests never share it.
        /// </summary>
        private Integration IntegrationCommon(string label = "Integration") => new()
        {
            Label = label,
            IntegrationValue = EnumIntegration.Fast
        };

        /// <summary>
        /// Used only by OUT. It sets just Label and Note on a new Relay. OUT then calls Add on
        /// RelayObjects straight away, so the Relay type must provide that collection when it is
        /// constructed.
        /// </summary>
        private IRelay RelayCommon(string label = "Relay Settings", string note = "") => new Relay
        {
            Label = label,
            Note = note,
        };

        /// <summary>
        /// Used by nearly every test to create the Parameter container before ParametersObjects
        /// entries are appended. Entries keep the order of the Add calls, so a method that adds
        /// Signal and then Frequency lists them in that order. IR is the only caller that passes a
        /// note ("Note:ATi and AT1600 max is 500V"). The others take the default label "Test
        /// Parameters" and an empty note.
        /// </summary>
        private IParameter ParameterCommon(string label = "Test Parameters", string note = "") => new Parameter
        {
            Label = label,
            Note = note,
        };

        /// <summary>
        /// Creates a High/Low terminal pair with empty terminal names, so the user fills them in
        /// later. It serves two roles. Assigned directly to Terminals (R, VS, LS and others), it
        /// keeps the default label "Terminals". Added to a Terminals list (R2, L2, PHAS, TR), it is
        /// called once per entry with a label such as "Terminals (X)" or "Primary Terminals". Each
        /// call yields a distinct object, so list entries never alias one another.
        /// </summary>
        private ITerminalHighAndLow TerminalHighAndLowCommon(string label = "Terminals") => new TerminalHighAndLow
        {
            Label = label,
            HighTerminal = "",
            LowTerminal = "",
            Note = "",
        };

        /// <summary>
        /// Used only by ILOS for its "Input" and "Output" entries. The caller provides the
        /// TextValue that holds the resistance figure and the Option that holds its unit, so the
        /// two entries can differ: Input's option has no Range1, while Output's has 1m to 1M Ohm.
        /// Terminal names and the note start empty.
        /// </summary>
        private ITerminalInputAndOutput TerminalInputAndOutputCommon(string label, TextValue textValue, Option option) => new TerminalInputAndOutput
        {
            Label = label,
            HighTerminal = "",
            LowTerminal = "",
            TextValue = textValue,
            OptionUnitValue = option,
            Note = "",
        };

        /// <summary>
        /// Used only by LBAL for its input terminal. It adds an empty CommonTerminal alongside the
        /// empty High and Low names. The output side is a plain TerminalHighAndLow from
        /// TerminalHighAndLowCommon.
        /// </summary>
        private ITerminalHighAndLowWithCommon TerminalHighAndLowWithCommonCommon(string label) => new TerminalHighAndLowWithCommon
        {
            Label = label,
            HighTerminal = "",
            LowTerminal = "",
            CommonTerminal = "",
            Note = "",
        };

        /// <summary>
        /// Used only by GBAL. It wraps two caller-built TerminalHighAndLow objects (labelled
        /// "Energised" and "Measured" there) and a TextStringValue for an optional extra terminal
        /// into one list entry. The caller owns those inner objects, and this helper only fills
        /// Label and an empty Note around them.
        /// </summary>
        private ITerminal2HighAndLowWithOptional Terminal2HighAndLowWith1TerminalOptionCommon(string label, ITerminalHighAndLow terminal1, ITerminalHighAndLow terminal2, TextStringValue textStringValue) => new Terminal2HighAndLowWithOptional
        {
            Label = label,
            Terminal1 = terminal1,
            Terminal2 = terminal2,
            OptionalTerminal = textStringValue,
            Note = "",
        };

        /// <summary>
        /// Creates an Available/Used terminal record with both strings empty. LL assigns one as the
        /// extra TerminalAvailableAndUsed member with the default label "Additional Low Terminals".
        /// C, C2, ILK, IR, HPDC, HPAC, HPF and IRF add two or four of them to their Terminals list
        /// with labels such as "High Terminals" and "Low Terminals".
        /// </summary>
        private ITerminalAvailableAndUsed TerminalAvailableAndUsedCommon(string label = "Additional Low Terminals") => new TerminalAvailableAndUsed
        {
            Label = label,
            Available = "",
            Used = "",
            Note = "",
        };

        /// <summary>
        /// Starts every user offset disabled, with a null value. Only the unit label changes per
        /// test: for example, R passes "mOhm", QL and TR pass "", and R2, L2 and C2 pass "Ratio
        /// [X/Y]". Derived tests such as ZB, RLS and ANGL keep the object their base test made and
        /// overwrite only UserOffsetValueUnit, so the disabled flag and null value carry over.
        /// </summary>
        private UserOffset UserOffsetCommon(string UserOffsetValueUnit) => new UserOffset
        {
            Label = "User Offset",
            UserOffsetEnable = false,
            UserOffsetValue = null,
            UserOffsetValueUnit = UserOffsetValueUnit,
        };

        /// <summary>
        /// Creates one compensation entry with Value 0. The Option passed in carries the allowed
        /// range, and in most tests its OptionChoices and OptionValue are empty. Callers use the
        /// label "Load Compensation", except GBAL, which uses "Test Fixture Scaling".
        /// </summary>
        private CompensationObject CompensationObjectCommon(Option option, string label) => new CompensationObject
        {
            Label = label,
            Value = 0,
            Option = option,
        };

        private ICompensationAny LoadCompensationCommon2(string label = "Load Compensation", string unit = "nH") => new CompensationAny
        {
            Label = label,
        };

        /// <summary>
        /// Gives the polarity selector the three choices "+ve", "-ve" and "No Test", with "No Test"
        /// preselected. TR, TRL, LVOC, VOC, VOCX, VOCP and CTM use it, and each call yields its own
        /// Option instance.
        /// </summary>
        private IPolarity PolarityCommon(string label = "Polarity", string note = "") => new Polarity
        {
            Label = label,
            PolarityOptionValue = new Option
            {
                OptionChoices = "+ve;-ve;No Test",
                OptionValue = "No Test",
            },
        };

        /// <summary>
        /// Used only by LVOC. Its two choices are "AC Voltage" and "DC voltage", with AC as the
        /// default. MAGI, PWRF, VOC, VOCX and VOCP build their Measurement inline instead, because
        /// they need other choice lists such as "RMS;Fundamental".
        /// </summary>
        private IMeasurement MeasurementCommon(string label = "Measurement", string note = "") => new Measurement
        {
            Label = label,
            MeasurementOptionValue = new Option
            {
                OptionChoices = "AC Voltage;DC voltage",
                OptionValue = "AC Voltage",
            },
        };

        /// <summary>
        /// Starts Real and Imaginary at 0. It hands the same range argument to both component
        /// options, so both parts are bounded alike. RLOS calls it with the range 1m to 1M Ohm. The
        /// choice strings stay empty, so neither part offers a unit selection.
        /// </summary>
        private IReferenceImpedance ReferenceImpedanceCommon(Range range, string label = "Reference Impedance", string note = "") => new ReferenceImpedance
        {
            Label = label,
            Real = 0,
            RealOptionValue = new Option
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = range,
            },
            Imaginary = 0,
            ImaginaryOptionValue = new Option
            {
                OptionChoices = "",
                OptionValue = "",
                Range1 = range,
            },
        };

        /// <summary>
        /// Unlike RangeService.FrequencyCommon(), which RESP passes in as the range argument, this
        /// private helper builds the IFrequency block. It offers "Hz;kHz;MHz" with Hz as the
        /// default, starts FrequencyList as an empty string for the user to fill, and forwards the
        /// note.
        /// </summary>
        private IFrequency FrequencyCommon(Range range, string label = "Test Frequencies", string note = "") => new Frequency
        {
            Label = label,
            NewFrequencyOptionValue = new Option
            {
                OptionChoices = "Hz;kHz;MHz",
                OptionValue = "Hz",
                Range1 = range,
            },
            FrequencyList = "",
            Note = note,
        };

        /// <summary>
        /// Creates one entry in a Wait block with Value 0. WAIT calls it twice, first for
        /// "Duration" and then for "Wait for User", and the list keeps that order.
        /// </summary>
        private WaitObject WaitObjectCommon(Option option, string label) => new WaitObject
        {
            Label = label,
            Value = 0,
            Option = option,
        };

        /// <summary>
        /// Default continuity, max resistance limit
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny> CTY()
        {
            // Continuity sets only the label, the type and an empty parameter container here. The
            // single parameter, a maximum continuity resistance, is appended below.
            var test = new Test<IIntegration, IParameter, ITerminal, ILimit, IUserOffset, ICompensationAny>
            {
                TestLabel = "Continuity",
                TestType = EnumTestType.CTY,
                Parameter = ParameterCommon(),
            };

            // The range strings "10k" and "10M" with unit "Ohm" bound the resistance threshold.
            // The selectable display units are limited to kOhm and MOhm, with kOhm as the default.
            var range = RangeService.SetRange("10k", "10M", "Ohm");
            // ParameterService.MaxContinuityResistance receives the unit Option and the label and
            // returns the entry that is appended. Because ParametersObjects is added to rather
            // than replaced, this call must come after Parameter is assigned in the initializer
            // above.
            test.Parameter.ParametersObjects.Add(
                ParameterService.MaxContinuityResistance(
                    new Option
                    {
                        OptionChoices = "kOhm;MOhm",
                        OptionValue = "kOhm",
                        Range1 = range
                    },
                    "Max Continuity Resistance"
                )
            );

            return test;
        }

        /// <summary>
        /// Resistance matching between two windings. It returns the X/Y test shape, whose Terminals
        /// list holds two High/Low pairs and whose limit is an X/Y resistance match rather than a
        /// min/max band.
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny> R2()
        {
            // Only Integration is filled in the initializer, and this test has no Parameter block.
            // Terminals is used below through Add without being assigned, so TestWith2TerminalsXY
            // has to supply the list on construction.
            var test = new TestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingXYResistance, IUserOffset, ICompensationAny>
            {
                TestLabel = "Resistance Match",
                TestType = EnumTestType.R2,
                Integration = IntegrationCommon(),
            };

            // X is added first and Y second, so list position 0 is X and position 1 is Y. The
            // labels repeat that order for display.
            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (X)"));

            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (Y)"));

            // One range, 500u to 10M Ohm, is built once and handed to both limit options and to
            // the compensation entry below, so all three use the same bounds.
            var rangeXY = RangeService.SetRange("500u", "10M", "Ohm");
            // LimitService.LimitMatchingXYResistance receives one unit Option for X and one for Y.
            // Both offer mOhm through MOhm with mOhm as the default, and both carry rangeXY.
            test.Limit = LimitService.LimitMatchingXYResistance(
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeXY
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeXY
                },
                "Matching Limits"
            );

            // The unit label here is the text "Ratio [X/Y]", not a physical unit. L2 and C2, the
            // other matching tests, use the same text.
            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");

            // A CompensationAny is created with an empty note, and its CompensationObjects
            // collection is filled by the Add that follows. The same pair of steps repeats in
            // almost every factory below.
            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = rangeXY,
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default inductance match, nominal ratio limit
        /// </summary>
        public ITestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> L2()
        {
            // Inductance match sets both Integration and Parameter up front, because three
            // parameter entries are appended next.
            var test = new TestWith2TerminalsXY<IIntegration, IParameter, ITerminalHighAndLow, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>
            {
                TestLabel = "Inductance Match",
                TestType = EnumTestType.L2,
                Integration = IntegrationCommon(),
                Parameter = ParameterCommon(),
            };

            // The signal range from RangeService.SignalVoltageCommon() is fetched once and passed
            // to both SignalX and SignalY, so X and Y share the same primary bound.
            var rangeSignalXY = RangeService.SignalVoltageCommon();
            // SignalX lists "mV;V;mA" with mV as the default. It also carries a second range, 20u
            // to 100m with an empty unit string, in Range2, which SignalY does not have.
            test.Parameter.ParametersObjects.Add(
                ParameterService.SignalX(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = rangeSignalXY,
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal(X)"
                )
            );

            // SignalY adds an "Auto" choice to the X list and preselects it, and it sets only
            // Range1.
            test.Parameter.ParametersObjects.Add(
                ParameterService.SignalY(
                    new Option
                    {
                        OptionChoices = "mV;V;mA;Auto",
                        OptionValue = "Auto",
                        Range1 = rangeSignalXY,
                    },
                    "Signal(Y)"
                )
            );

            var rangeFrequencyXY = RangeService.FrequencyCommon();
            // The frequency option offers Hz, kHz and MHz with Hz preselected, and
            // RangeService.FrequencyCommon() gives its bounds.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = rangeFrequencyXY
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (X)"));

            test.Terminals.Add(TerminalHighAndLowCommon("Terminals (Y)"));

            // The ratio bounds run from "1" to "10k" with an empty unit.
            // LimitService.LimitMatchingNominalRatio takes the range directly, not wrapped in
            // Options as the min/max limits are.
            var rangeLimit = RangeService.SetRange("1", "10k", "");
            test.Limit = LimitService.LimitMatchingNominalRatio(rangeLimit, "Matching Limits");

            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation entry builds its own range from the same strings ("1", "10k", "")
            // instead of reusing rangeLimit.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "10k", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default winding resistance, limit range-10(m), range-max(m)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>? R()
        {
            // Built before the initializer because the initializer uses it three times, once for
            // each unit option of the limit.
            var rangeCommon = RangeService.SetRange("500u", "10M", "Ohm");
            // Winding resistance builds most of its parts inside one object initializer rather
            // than through assignments after construction. Terminals here is a single High/Low
            // pair, not a list, matching the ITerminalHighAndLow slot of Test<>. Integration and
            // Terminals come from the shared helpers.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestType = EnumTestType.R,
                TestLabel = "Winding Resistance",

                Integration = IntegrationCommon(),

                Terminals = TerminalHighAndLowCommon(),

                Limit = LimitService.LimitMinMax(
                    new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                    new Option
                    {
                        OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                        OptionValue = "mOhm",
                        Range1 = rangeCommon,
                    },
                    new Option
                    {
                        OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                        OptionValue = "mOhm",
                        Range1 = rangeCommon,
                    },
                    new Option
                    {
                        OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                        OptionValue = "mOhm",
                        Range1 = rangeCommon,
                    },
                    null,
                    null,
                    "Resistance Limits"
                ),

                UserOffset = UserOffsetCommon("mOhm"),

                Compensation = new CompensationAny
                {
                    Label = "Compensation",
                    Note = "",
                },
            };

            // The compensation bound (10u to 10M Ohm) has a lower floor than the limit range (500u
            // to 10M Ohm) built at the top of this method, so the two must be edited separately.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("10u", "10M", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default volt-second, limit range-1(u), range-max(u)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> VS()
        {
            // The volt-second bounds, "1n" to "1" with unit "Vs", are shared by the three limit
            // unit options. Those options offer only uVs and mVs, with uVs as the default.
            var rangeCommon = RangeService.SetRange("1n", "1", "Vs");
            // Built in the same single-initializer form as R, with a mode Option of "%;><;>;<"
            // defaulting to "><", three unit options, two null slots and the label "Volt-Seconds
            // Limits".
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestType = EnumTestType.VS,
                TestLabel = "Volt-Seconds",

                Integration = IntegrationCommon(),

                Terminals = TerminalHighAndLowCommon(),

                Limit = LimitService.LimitMinMax(
                    new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                    new Option
                    {
                        OptionChoices = "uVs;mVs",
                        OptionValue = "uVs",
                        Range1 = rangeCommon,
                    },
                    new Option
                    {
                        OptionChoices = "uVs;mVs",
                        OptionValue = "uVs",
                        Range1 = rangeCommon,
                    },
                    new Option
                    {
                        OptionChoices = "uVs;mVs",
                        OptionValue = "uVs",
                        Range1 = rangeCommon,
                    },
                    null,
                    null,
                    "Volt-Seconds Limits"
                ),

                UserOffset = UserOffsetCommon("uVs"),

                Compensation = new CompensationAny
                {
                    Label = "Compensation",
                    Note = "",
                },
            };

            // The compensation range uses the same "1n", "1", "Vs" strings as the limit, but as a
            // separate SetRange call.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1n", "1", "Vs"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default series inductance, limit range-1(n), range-max(n)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LS()
        {
            // Series inductance is the base test for LP, RLS and, through RLS, RLP and ANGL. Any
            // change to its parameters, terminals or user offset therefore reaches those tests,
            // unless they overwrite that member.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Winding Inductance (Series circuit)",
                TestType = EnumTestType.LS,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The signal option uses the shared signal-voltage range in Range1 and the 20u to 100m
            // bound in Range2. Its choices are "mV;V;mA", with mV as the default.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal"
                )
            );

            // The frequency entry is appended after Signal. RLS, RLP and ANGL keep this list as
            // built, so they keep the same order.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // A single default-labelled High/Low pair, assigned after construction rather than in
            // the initializer.
            test.Terminals = TerminalHighAndLowCommon();

            // The inductance range runs from 1n to 1M H. The three limit unit options below all
            // refer to this one value.
            var rangeCommon = RangeService.SetRange("1n", "1M", "H");
            // The first Option chooses the limit mode from "%", "><", ">" and "<", with "><"
            // preselected. The next three carry nH through kH units with nH as the default. The
            // two nulls fill slots that only ANGL, PHAS and CTP provide, and the last argument is
            // the display label.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Inductance Limits"
            );

            // The user offset unit nH matches the default limit unit.
            test.UserOffset = UserOffsetCommon("nH");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation range repeats the limit strings "1n", "1M", "H".
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1n", "1M", "H"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default parallel inductance, limit range-1(n), range-max(n)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LP()
        {
            // Takes a complete series-inductance test and changes only its label and type, so it
            // inherits LS's parameters, terminals, limits, offset and compensation. Since LS
            // builds a new object on every call, these edits do not reach any other LS result.
            var test = LS();

            test.TestLabel = "Winding Inductance (Parallel Circuit)";

            test.TestType = EnumTestType.LP;

            test.UserOffset.UserOffsetValueUnit = "nH";

            return test;
        }

        /// <summary>
        /// Default series inductance with bias, limit range-1(n), range-max(n), bias range-0(23), range-max(23)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSB()
        {
            // Same shape as LS with an added "Bias Current" parameter. LPB and ZB start from this
            // method.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Winding Inductance with Bias (Series Circuit)",
                TestType = EnumTestType.LSB,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The bias current option has empty choices, so no unit can be selected, and its range
            // runs from 1m to 1 A. LSBX's otherwise identical entry uses 0 to 250 A.
            test.Parameter.ParametersObjects.Add(
                ParameterService.BiasCurrent(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "1", "A"),
                    },
                    "Bias Current"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            var rangeCommon = RangeService.SetRange("1n", "1M", "H");
            // The limit block matches LS's exactly: mode "><", three nH through kH options on one
            // 1n to 1M H range, two nulls and "Inductance Limits".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Inductance Limits"
            );
            test.UserOffset = UserOffsetCommon("nH");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1n", "1M", "H"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default parallel inductance with bias, limit range-1(n), range-max(n), bias range-0(23), range-max(23)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPB()
        {
            // Reuses LSB's full setup, including the bias-current parameter, and changes only the
            // label and EnumTestType.LPB.
            var test = LSB();

            test.TestLabel = "Winding Inductance with Bias (Parallel Circuit)";

            test.TestType = EnumTestType.LPB;

            test.UserOffset.UserOffsetValueUnit = "nH";

            return test;
        }

        /// <summary>
        /// Default impedance with bias, limit range-1m, range-1M
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZB()
        {
            // Impedance with bias keeps LSB's Signal, Frequency and Bias Current parameters, its
            // terminals and its integration. It replaces the limit and compensation, and it
            // retargets the offset unit.
            var test = LSB();

            test.Compensation.CompensationObjects.Clear();

            test.TestLabel = "Winding Impedance with Bias";

            test.TestType = EnumTestType.ZB;

            // The impedance range runs from 1m to 1M Ohm. LSB's inductance limit is discarded by
            // the assignment below, which builds a new min/max limit on this range.
            var rangeCommon = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Impedance Limits"
            );

            // Only the unit label changes. The UserOffset object, with its disabled flag and null
            // value, is the one LSB created.
            test.UserOffset.UserOffsetValueUnit = "mOhm";

            // A new CompensationAny replaces LSB's, so the only compensation entry is the
            // ohm-range one added next.
            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default series inductance with external bias, limit range-1(n), range-max(n), bias range-0(250), range-max(250)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LSBX()
        {
            // Built like LSB but labelled for an external bias source. LPBX and ZBX start from
            // this method.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Inductance with External Bias (Series Circuit)",
                TestType = EnumTestType.LSBX,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The bias current runs from 0 to 250 A, where LSB's runs from 1m to 1 A. This is the
            // only structural difference between the two methods.
            test.Parameter.ParametersObjects.Add(
                ParameterService.BiasCurrent(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0", "250", "A"),
                    },
                    "Bias Current"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            var rangeCommon = RangeService.SetRange("1n", "1M", "H");
            // The inductance limit matches LS and LSB: mode "><", nH default, 1n to 1M H.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Inductance Limits"
            );

            test.UserOffset = UserOffsetCommon("nH");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1n", "1M", "H"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default parallel inductance with external bias, limit range-1(n), range-max(n), bias range-0(250), range-max(250)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LPBX()
        {
            // Copies LSBX, including its 0 to 250 A bias range, and changes only the label and
            // EnumTestType.LPBX.
            var test = LSBX();

            test.TestLabel = "Inductance with External Bias (Parallel Circuit)";

            test.TestType = EnumTestType.LPBX;

            test.UserOffset.UserOffsetValueUnit = "nH";

            return test;
        }

        /// <summary>
        /// Default impedance with external bias, limit range-1m, range-1M
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ZBX()
        {
            // Built from LSBX the same way ZB is built from LSB. It keeps the external-bias
            // parameters and swaps in an impedance limit, an mOhm offset unit and a fresh
            // compensation block.
            var test = LSBX();

            test.Compensation.CompensationObjects.Clear();

            test.TestLabel = "Impedance with External Bias";

            test.TestType = EnumTestType.ZBX;

            // Same 1m to 1M Ohm bounds as ZB, built as a separate range.
            var rangeCommon = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Impedance Limits"
            );

            test.UserOffset.UserOffsetValueUnit = "mOhm";

            // Assigning a new CompensationAny drops LSBX's inductance-range entry, and the Add
            // that follows leaves one ohm-range entry.
            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Q factor, limit range-1(m), range-1(k)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> QL()
        {
            // The Q factor test is also the base for D, which keeps everything here except the
            // label, type and limit.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Q Factor",
                TestType = EnumTestType.QL,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The Q bounds are "1m" and "1k" with an empty unit, and the limit options below have
            // empty choices, so the value is unitless with no unit selector.
            var rangeCommon = RangeService.SetRange("1m", "1k", "");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Q Factor Limits"
            );

            // An empty unit string matches the unitless limit.
            test.UserOffset = UserOffsetCommon("");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation entry uses the same unitless "1m" to "1k" bounds.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "1k", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default D factor, limit range-1(m), range-1(k)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> D()
        {
            // Starts from a full QL test, so D inherits QL's Signal and Frequency parameters,
            // terminals, empty-unit offset and unitless compensation.
            var test = QL();

            test.TestLabel = "D Factor";

            test.TestType = EnumTestType.D;

            // The bounds are the same 1m to 1k as QL's. The limit is rebuilt mainly so that its
            // label reads "D Factor Limits".
            var rangeCommon = RangeService.SetRange("1m", "1k", "");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "D Factor Limits"
            );

            return test;
        }

        /// <summary>
        /// Default equivalent series resistance, limit range-10(m), range-10M
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> RLS()
        {
            // Equivalent series resistance starts from LS to inherit its Signal and Frequency
            // parameters, terminals and integration, then replaces the inductance limit and
            // compensation with ohm-based ones.
            var test = LS();

            test.Compensation.CompensationObjects.Clear();

            test.TestLabel = "Equivalent Series Resistance";

            test.TestType = EnumTestType.RLS;

            // The resistance range runs from 10m to 10M Ohm. The three limit unit options share
            // it, with mOhm as the default.
            var rangeCommon = RangeService.SetRange("10m", "10M", "Ohm");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Resistance Limits"
            );

            // The UserOffset LS created is kept, and only its unit changes from nH to mOhm.
            test.UserOffset.UserOffsetValueUnit = "mOhm";

            // Replacing the whole compensation block leaves exactly one entry, bounded by the same
            // 10m to 10M Ohm strings as the limit.
            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("10m", "10M", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default equivalent parallel resistance, limit range-10(m), range-10M
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> RLP()
        {
            // A parallel-circuit relabel of RLS. It keeps the 10m to 10M Ohm limit, the mOhm
            // offset and all parameters.
            var test = RLS();

            test.TestLabel = "Equivalent Parallel Resistance";

            test.TestType = EnumTestType.RLP;

            return test;
        }

        /// <summary>
        /// Default impedance, limit range-1(m), range-10(M)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> Z()
        {
            // Winding impedance is built from scratch in the same pattern as LS: Signal and
            // Frequency parameters, one High/Low pair, a min/max limit, an offset and one
            // compensation entry.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Winding Impedance",
                TestType = EnumTestType.Z,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "mV;V;mA",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                        Range2 = RangeService.SetRange("20u", "100m", ""),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The impedance range runs from 1m to 1M Ohm, the same strings ZB and ZBX use.
            var rangeCommon = RangeService.SetRange("1m", "1M", "Ohm");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                    OptionValue = "mOhm",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Impedance Limits"
            );

            test.UserOffset = UserOffsetCommon("mOhm");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default wattage, Wattage limit — range-000.1(m), range-10(k)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATT()
        {
            // Wattage uses a signal that can be set either in volts or in amps, a nominal voltage
            // and a fixed-band frequency.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Wattage",
                TestType = EnumTestType.WATT,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // Choices are "A;V" with V preselected. Range1 holds the voltage bounds (1 to 270 V)
            // and Range2 the current bounds (0.01 to 2 A), so the two ranges carry different units
            // within one Option.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "A;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                        Range2 = RangeService.SetRange("0.01", "2", "A"),
                    },
                    "Signal"
                )
            );

            // The nominal voltage has no unit choices and uses the same 1 to 270 V bounds as the
            // signal's Range1.
            test.Parameter.ParametersObjects.Add(
                ParameterService.NominalV(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Nominal V"
                )
            );

            // The frequency option has no unit choices and is bounded at 20 to 1.5k Hz, rather
            // than by RangeService.FrequencyCommon() as the impedance tests are.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1.5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The power bounds run from 1m to 40 W, and the unit options offer mW and W.
            var rangeCommon = RangeService.SetRange("1m", "40", "W");
            // The mode list here is only "><" and "<", where the inductance and resistance tests
            // use "%;><;>;<". The default stays "><".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mW;W",
                    OptionValue = "mW",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W",
                    OptionValue = "mW",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W",
                    OptionValue = "mW",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Wattage Limits"
            );

            test.UserOffset = UserOffsetCommon("mW");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "40", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default magnetizing current, Magnetizing current limit — range-1u, range-10(A) ⇒ range-10m(A)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> MAGX()
        {
            // Magnetising current from an external source takes a selectable-unit voltage of 1 to
            // 600 V and a frequency of 20 to 5k Hz.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Magnetising Current (External Source)",
                TestType = EnumTestType.MAGX,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // Voltage offers mV and V with V as the default.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The current bounds run from 1m to 10 A, while the unit options default to uA.
            var rangeCommon = RangeService.SetRange("1m", "10", "A");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "uA",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "uA",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "uA",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Magnetising Current Limits"
            );

            // The offset unit is mA, while the limit options default to uA. The two are set
            // independently.
            test.UserOffset = UserOffsetCommon("mA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation range runs from 50m to 10 A, narrower at the low end than the 1m to
            // 10 A limit range above.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("50m", "10", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default programmable magnetizing current, Magnetizing current limit — range-50(m), range-10(A)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> MAGP()
        {
            // The programmable variant of MAGX. Its voltage has no unit selector, and its current
            // limit starts at 50m A.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Programmable Magnetizing Current (External Source - Programmable AC Source)",
                TestType = EnumTestType.MAGP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // Empty choices leave the voltage unit fixed by the range unit "V".
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The 50m to 10 A bounds match the compensation range below, and the units are limited
            // to mA and A.
            var rangeCommon = RangeService.SetRange("50m", "10", "A");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mA;A",
                    OptionValue = "mA",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mA;A",
                    OptionValue = "mA",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mA;A",
                    OptionValue = "mA",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Programmable Magnetizing Current Limits"
            );

            test.UserOffset = UserOffsetCommon("mA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("50m", "10", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default wattage (External Source), Wattage limit — range-100(m), range-6(k) or 40
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATX()
        {
            // Wattage from an external source. Its limit ceiling depends on a global flag, read
            // when this method runs.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Wattage (External Source)",
                TestType = EnumTestType.WATX,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // GlobalVariableService.ChangeLimitSTRX_WATX is read once per call. When it is true,
            // the upper bound is 40 W, otherwise 6k W, and the floor of 100m W is the same either
            // way. The flag therefore has to be set before WATX is called, because changing it
            // later does not alter a test already built.
            var rangeCommon = GlobalVariableService.ChangeLimitSTRX_WATX
                ? RangeService.SetRange("100m", "40", "W")
                : RangeService.SetRange("100m", "6k", "W");
            // All three unit options share the flag-chosen range and default to W, choosing from
            // mW, W and kW.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Wattage Limits"
            );

            test.UserOffset = UserOffsetCommon("W");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation range is always 100m to 6k W, whatever the flag, so with the flag
            // set the compensation ceiling is above the 40 W limit ceiling.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "6k", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default programmable wattage –(External Source - Programmable AC Source), Programmable Wattage limit — range-100(m) to range-6(kW)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> WATP()
        {
            // The programmable counterpart of WATX. Its voltage has no unit selector, and its
            // limit range is fixed at 100m to 6k W with no flag check.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Programmable Wattage (External Source - Programmable AC Source)",
                TestType = EnumTestType.WATP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // A fixed ceiling of 6k W, which WATX uses only when ChangeLimitSTRX_WATX is false.
            var rangeCommon = RangeService.SetRange("100m", "6k", "W");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><",} ,
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mW;W;kW",
                    OptionValue = "W",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Programmable Wattage Limits"
            );

            test.UserOffset = UserOffsetCommon("W");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "6k", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default impedance phase angle, Impedance Phase Angle Limit — range-+/-360, range-0-90	
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> ANGL()
        {
            // Phase angle starts from RLS, which itself starts from LS. It keeps LS's Signal and
            // Frequency parameters and terminals, and it overwrites the limit, the offset unit and
            // the compensation.
            var test = RLS();

            test.Compensation.CompensationObjects.Clear();

            test.TestLabel = "Impedance Phase Angle";

            test.TestType = EnumTestType.ANGL;

            // This is one of the few LimitMinMax calls that fills the two trailing Option slots:
            // both carry a 0 to 90 Degs range, while the three leading value options span -360 to
            // 360 Degs. The mode list offers "+/-" and "><", with "><" preselected. None of the
            // options has unit choices.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                "Phase Limits"
            );

            // The offset object comes from the LS chain, and its unit changes from mOhm (set by
            // RLS) to Degs.
            test.UserOffset.UserOffsetValueUnit = "Degs";

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // Compensation is bounded at -360 to 360 Degs, like the main limit options.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-360", "360", "Degs"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default interwinding phase, Interwinding Phase Limits — range-+/-360, range-0-90
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> PHAS()
        {
            // Interwinding phase uses the many-terminals shape. Its Terminals list holds three
            // High/Low pairs.
            var test = new TestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Interwinding Phase",
                TestType = EnumTestType.PHAS,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // Voltage offers mV and V with mV as the default, on the shared signal-voltage range.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // Three terminal pairs are added in order: the energised pair, the primary pair and
            // the secondary pair. The label strings are kept exactly as written.
            test.Terminals.Add(TerminalHighAndLowCommon("Enegised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The phase limit has the same five-option layout as ANGL and CTP: three -360 to 360
            // Degs options and two 0 to 90 Degs options, with mode choices "+/-;><".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                "Phase Limits"
            );

            test.UserOffset = UserOffsetCommon("Degs");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-360", "360", "Degs"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default stress wattage
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRW()
        {
            // Stress wattage uses ILimitAny, a plain list of limit objects, instead of a min/max
            // band. It adds a dwell-time parameter to voltage and frequency.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Stress Wattage",
                TestType = EnumTestType.STRW,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The voltage has no unit selector and is bounded at 1 to 270 V, the same
            // internal-source range that WATT, MAGI and PWRF use.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1500", "Hz"),
                    },
                    "Frequency"
                )
            );

            // The dwell time runs from 0.5 to 180 sec and has no unit choices.
            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0.5", "180", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The LimitAny starts with a label and an empty note. Its LimitsObjects collection is
            // filled by the Add below, so the list holds exactly one entry.
            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // LimitService.LimitObject builds the single "Maximum Power" entry, bounded at 1m to
            // 40 W with no unit selector.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "40", "W"),
                    },
                    "Maximum Power"
                )
            );

            test.UserOffset = UserOffsetCommon("W");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "40", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Stress wattage(External Source)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRX()
        {
            // The external-source stress wattage. Its voltage and frequency options have unit
            // selectors, and its power limit depends on the same global flag as WATX.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Stress Wattage (External Source)",
                TestType = EnumTestType.STRX,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The voltage runs from 1 to 600 V and offers mV and V, with V as the default.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0.5", "180", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };
            // When GlobalVariableService.ChangeLimitSTRX_WATX is true, the single "Maximum Power"
            // entry is capped at 40 W, otherwise at 6k W. Both branches use a 100m W floor.
            // Exactly one branch runs, so the limit list always ends up with one entry.
            if (GlobalVariableService.ChangeLimitSTRX_WATX)
            {
                test.Limit.LimitsObjects.Add(
                    LimitService.LimitObject(
                        new Option
                        {
                            OptionChoices = "",
                            OptionValue = "",
                            Range1 = RangeService.SetRange("100m", "40", "W"),
                        },
                        "Maximum Power"
                    )
                );
            }
            else
            {
                test.Limit.LimitsObjects.Add(
                    LimitService.LimitObject(
                        new Option
                        {
                            OptionChoices = "",
                            OptionValue = "",
                            Range1 = RangeService.SetRange("100m", "6k", "W"),
                        },
                        "Maximum Power"
                    )
                );
            }
            test.UserOffset = UserOffsetCommon("W");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // As in WATX, the compensation range stays at 100m to 6k W whichever branch ran above.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "6k", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Stress wattage(External Source)
        /// </summary>
        public ITest<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny> STRP()
        {
            // The programmable counterpart of STRX. Its voltage has no unit selector, and its
            // power limit is fixed rather than chosen by the flag.
            var test = new Test<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Programmable Stress Wattage (External Source - Programmable AC Source)",
                TestType = EnumTestType.STRP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0.5", "180", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // The only stress-wattage limit entry with unit choices, mW, W and kW with W as the
            // default, bounded at 100m to 6k W.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "mW;W;kW",
                        OptionValue = "W",
                        Range1 = RangeService.SetRange("100m", "6k", "W"),
                    },
                    "Maximum Power"
                )
            );

            test.UserOffset = UserOffsetCommon("W");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "6k", "W"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default leakage inductance, limit range-1(n), range-max(n)
        /// </summary>
        public ITestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> LL()
        {
            // Leakage inductance uses a shape with both a Terminals list and a separate
            // TerminalAvailableAndUsed member for additional low terminals.
            var test = new TestHiLoAddCompensation<IIntegration, IParameter, ITerminalHighAndLow, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Leakage Inductance",
                TestType = EnumTestType.LL,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The signal choices are "uA;mA;mV" with mA preselected. Range1 is 1m to 5 V and
            // Range2 is 20u to 100m A, so the two ranges again carry different units.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "uA;mA;mV",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1m", "5", "V"),
                        Range2 = RangeService.SetRange("20u", "100m", "A"),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The primary pair is added before the secondary pair, which fixes their order in the
            // list.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // This is assigned to its own member rather than added to Terminals, so it stays
            // separate from the two High/Low pairs.
            test.TerminalAvailableAndUsed = TerminalAvailableAndUsedCommon("Additional Low Terminals");

            // The inductance bounds run from 1n to 1k H, lower at the top than the 1n to 1M H used
            // by LS and its relatives.
            var rangeCommon = RangeService.SetRange("1n", "1k", "H");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "nH;uH;mH;H;kH",
                    OptionValue = "nH",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Inductance Limits"
            );

            test.UserOffset = UserOffsetCommon("nH");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1n", "1k", "H"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default interwinding capacitance, limit range-100(f), range-max(m)
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny> C()
        {
            // Interwinding capacitance uses the Available/Used terminal shape: its Terminals list
            // holds Available/Used records instead of High/Low pairs.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Interwinding Capacitance",
                TestType = EnumTestType.C,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The high-side record is added first and the low-side record second.
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            // The capacitance bounds run from 100f to 1m F. The unit options offer pF, nF and uF,
            // with pF as the default.
            var rangeCommon = RangeService.SetRange("100f", "1m", "F");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "pF;nF;uF",
                    OptionValue = "pF",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "pF;nF;uF",
                    OptionValue = "pF",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "pF;nF;uF",
                    OptionValue = "pF",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Capacitance Limits"
            );

            test.UserOffset = UserOffsetCommon("pF");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100f", "1m", "F"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default capacitance match, limit range-1(), range-max()
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny> C2()
        {
            // Capacitance match combines the Available/Used terminal shape with the nominal-ratio
            // matching limit that L2 also uses.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitMatchingNominalRatio, IUserOffset, ICompensationAny>
            {
                TestLabel = "Capacitance Match",
                TestType = EnumTestType.C2,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // Four records are added in the order high X, low X, high Y, low Y, so each side's
            // pair sits next to each other in the list.
            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals[X]"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals[X]"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals[Y]"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals[Y]"));

            // The ratio bounds run from 1 to 1k, where L2 allows up to 10k. The unit string is
            // empty.
            var rangeNominal = RangeService.SetRange("1", "1k", "");
            test.Limit = LimitService.LimitMatchingNominalRatio(rangeNominal, "Matching Limits");

            test.UserOffset = UserOffsetCommon("Ratio [X/Y]");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "1k", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default turn ratio, limit range-0.00001 up to range-max
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> TR()
        {
            // Turns ratio uses the polarity shape, which adds an IPolarity member. Its Terminals
            // list holds three High/Low pairs.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>
            {
                TestLabel = "Turns Ratio",
                TestType = EnumTestType.TR,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The terminal order is energised, then primary, then secondary, the same order and
            // labels as PHAS.
            test.Terminals.Add(TerminalHighAndLowCommon("Enegised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // LimitService.LimitPrimarySecondaryRatioAndTurns takes a bare range, here 0.00001 to
            // 100k with an empty unit, and a label, rather than unit Options.
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(
                RangeService.SetRange("0.00001", "100k", ""),
                "Ratio Limits"
            );

            test.UserOffset = UserOffsetCommon("");

            // A fresh Polarity with "No Test" preselected, so the polarity check starts turned
            // off.
            test.Polarity = PolarityCommon();

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0.00001", "100k", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default turn ratio (from inductance limit), limit range-0.0333 up to range-30
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> TRL()
        {
            // Turns ratio from inductance uses the same polarity shape as TR, but with two voltage
            // parameters and only two terminal pairs.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>
            {
                TestLabel = "Turns Ratio (from Inductance)",
                TestType = EnumTestType.TRL,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // Two voltage entries are built through ParameterService.Voltage and told apart by
            // their labels: "Voltage(P)" defaults to mV, and "Voltage(S)" adds an "Auto" choice
            // and preselects it.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "mV",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage(P)"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V;Auto",
                        OptionValue = "Auto",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage(S)"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // Only the primary and secondary pairs are added, with no energised pair, unlike TR.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The ratio bounds run from 0.0333 to 30, tighter than TR's 0.00001 to 100k.
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(
                RangeService.SetRange("0.0333", "30", ""),
                "Ratio Limits"
            );

            test.UserOffset = UserOffsetCommon("");

            test.Polarity = PolarityCommon();

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0.0333", "30", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default low open circuit voltage, limit range-10m, range-1
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> LVOC()
        {
            // Low open-circuit voltage has both Measurement and Polarity members, and its
            // Terminals list holds an energised pair followed by a measured pair.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>
            {
                TestLabel = "Low Open Circuit Voltage",
                TestType = EnumTestType.LVOC,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The voltage has no unit choices and is bounded by the shared signal-voltage range.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            // The frequency offers only Hz and kHz, while its bounds still come from
            // RangeService.FrequencyCommon().
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            // This is the only LimitMinMax call in this class with an eighth argument. The note
            // string is passed after the label, and the limit options span 1m to 650 V in mV or V.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = RangeService.SetRange("1m", "650", "V"),
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = RangeService.SetRange("1m", "650", "V"),
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = RangeService.SetRange("1m", "650", "V"),
                },
                null,
                null,
                "Voltage Limits",
                "Note: ATi maximum limit is 5V(ac), 8V(dc)"
            );

            test.UserOffset = UserOffsetCommon("mV");

            test.Polarity = PolarityCommon();

            // The only caller of MeasurementCommon, giving the AC/DC voltage choice with AC as the
            // default.
            test.Measurement = MeasurementCommon();

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "650", "V"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default insertion loss, limit range-100(dB), range-100(dB)
        /// </summary>
        public ITestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny> ILOS()
        {
            // Insertion loss uses a shape whose Terminals list holds input/output records that
            // each carry a resistance value and its unit option.
            var test = new TestWithManyTerminalsInputAndOutput<IIntegration, IParameter, ITerminalInputAndOutput, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Insertion Loss",
                TestType = EnumTestType.ILOS,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The input record carries a "Source resistance" TextValue starting at 0, and its unit
            // option is fixed to Ohm with no Range1.
            test.Terminals.Add(TerminalInputAndOutputCommon(
                "Input",
                new TextValue
                {
                    Label = "Source resistance",
                    Value = 0,
                },
                new Option
                {
                    OptionChoices = "Ohm",
                    OptionValue = "Ohm",
                }
            ));

            // The output record carries a "Load resistance" TextValue starting at 0, and its Ohm
            // option is bounded at 1m to 1M Ohm.
            test.Terminals.Add(TerminalInputAndOutputCommon(
                "Output",
                new TextValue
                {
                    Label = "Load resistance",
                    Value = 0,
                },
                new Option
                {
                    OptionChoices = "Ohm",
                    OptionValue = "Ohm",
                    Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                }
            ));

            // The loss limits span -100 to 100 dB with no unit choices. The mode list here starts
            // with "+/-" instead of "%".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                null,
                null,
                "Insertion Loss Limits"
            );

            test.UserOffset = UserOffsetCommon("dB");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-100", "100", "dB"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default return loss, limit range-100(dB), range-100(dB)
        /// </summary>
        public ITestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny> RLOS()
        {
            // Return loss uses a shape with a ReferenceImpedance member, in addition to the usual
            // single High/Low terminal pair.
            var test = new TestWithReferenceImpedance<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IReferenceImpedance, ICompensationAny>
            {
                TestLabel = "Return Loss",
                TestType = EnumTestType.RLOS,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // Real and imaginary parts both start at 0 and share the 1m to 1M Ohm bounds passed in
            // here.
            test.ReferenceImpedance = ReferenceImpedanceCommon(
                RangeService.SetRange("1m", "1M", "Ohm")
            );

            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-100", "100", "dB"),
                },
                null,
                null,
                "Return Loss Limits"
            );

            test.UserOffset = UserOffsetCommon("dB");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-100", "100", "dB"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default longitudinal balance, limit range-0.0(dB), range-100(dB)
        /// </summary>
        public ITestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> LBAL()
        {
            // Longitudinal balance uses two terminal slots of different types: an input with a
            // common terminal and a plain High/Low output.
            var test = new TestWith2Terminals<IIntegration, IParameter, ITerminalHighAndLowWithCommon, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Longitudinal Balance",
                TestType = EnumTestType.LBAL,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The input side gets an empty CommonTerminal in addition to its high and low names.
            test.InputTerminalWithCommon = TerminalHighAndLowWithCommonCommon("Input");

            test.OutputTerminal = TerminalHighAndLowCommon("Output");

            // The balance limits span 0 to 100 dB, with a non-negative floor unlike the -100 dB
            // floor used for the loss tests.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                null,
                null,
                "Longitudinal Balance Limits"
            );

            test.UserOffset = UserOffsetCommon("dB");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0", "100", "dB"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default general longitudinal balance, limit range -0.0dB to 100dB
        /// </summary>
        public ITest2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny> GBAL()
        {
            // General longitudinal balance stores, in each Terminals entry, a nested energised
            // pair, a measured pair and an optional second energised high terminal.
            var test = new Test2HiLoWithCompensation<IIntegration, IParameter, ITerminal2HighAndLowWithOptional, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "General Longitudinal Balance",
                TestType = EnumTestType.GBAL,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // The X entry is added before Y. The inner TerminalHighAndLow objects are built here
            // with Label and terminal names only, without going through TerminalHighAndLowCommon,
            // so their Note is not set by this code.
            test.Terminals.Add(Terminal2HighAndLowWith1TerminalOptionCommon(
                "Terminal(X)",
                new TerminalHighAndLow
                {
                    Label = "Energised",
                    HighTerminal = "",
                    LowTerminal = "",
                },
                new TerminalHighAndLow
                {
                    Label = "Measured",
                    HighTerminal = "",
                    LowTerminal = "",
                },
                new TextStringValue {
                    Label = "Optional 2nd Energised Hi",
                    Value = "",
                }
            ));

            // The Y entry repeats X's structure with its own new inner objects, so editing one
            // side does not change the other.
            test.Terminals.Add(Terminal2HighAndLowWith1TerminalOptionCommon(
                "Terminal(Y)",
                new TerminalHighAndLow
                {
                    Label = "Energised",
                    HighTerminal = "",
                    LowTerminal = "",
                },
                new TerminalHighAndLow
                {
                    Label = "Measured",
                    HighTerminal = "",
                    LowTerminal = "",
                },
                new TextStringValue {
                    Label = "Optional 2nd Energised Hi",
                    Value = "",
                }
            ));

            // Both X and Y share this one 0 to 100 dB limit block, labelled "Longitudinal Balance
            // (X/Y) Limits".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "100", "dB"),
                },
                null,
                null,
                "Longitudinal Balance (X/Y) Limits"
            );

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The single compensation entry here is labelled "Test Fixture Scaling" rather than
            // "Load Compensation", with a 0 to 100 dB range.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0", "100", "dB"),
                    },
                    "Test Fixture Scaling"
                )
            );

            return test;
        }

        /// <summary>
        /// Default frequency response, limit range-0.0dB up to range-100dB
        /// </summary>
        public ITestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny> RESP()
        {
            // Frequency response adds an IFrequency block, which holds the list of test
            // frequencies, alongside a reference-frequency parameter and a two-entry limit list.
            var test = new TestWithFrequency<IIntegration, IParameter, ITerminalHighAndLow, ILimitAny, IUserOffset, IFrequency, ICompensationAny>
            {
                TestLabel = "Frequency Response",
                TestType = EnumTestType.RESP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SignalVoltageCommon(),
                    },
                    "Voltage"
                )
            );

            // The reference frequency is the only frequency parameter. The frequencies to sweep go
            // into the separate Frequency block below.
            test.Parameter.ParametersObjects.Add(
                ParameterService.ReferenceFrequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Reference Frequency"
                )
            );

            // The outer call is this class's private FrequencyCommon, which builds the IFrequency
            // block with an empty FrequencyList. The inner call is RangeService's static
            // FrequencyCommon, which supplies its bounds.
            test.Frequency = FrequencyCommon(RangeService.FrequencyCommon());

            // The input pair is added before the output pair.
            test.Terminals.Add(TerminalHighAndLowCommon("Input"));

            test.Terminals.Add(TerminalHighAndLowCommon("Output"));

            // This LimitAny is created with only a label. The two entries are added next, so the
            // list order is lower limit first, then upper limit.
            test.Limit = new LimitAny
            {
                Label = "Frequency Resposnse Limit"
            };

            // The lower-limit entry spans -100 to 100 dB and has no unit choices.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-100", "100", "dB"),
                    },
                    "Lower Limit"
                )
            );

            // The upper-limit entry uses the same -100 to 100 dB bounds. Which entry is lower and
            // which is upper is fixed only by their labels and their order in the list.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-100", "100", "dB"),
                    },
                    "Upper Limit"
                )
            );

            test.UserOffset = UserOffsetCommon("dB");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-100", "100", "dB"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default magnetising current, Magnetizing Current Limit — range-1(m) up to range-2(A)---range-10(m) up to range-800(m))
        /// </summary>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> MAGI()
        {
            // Magnetising current from the internal source uses the measurement shape. Its voltage
            // (1 to 270 V) and frequency (20 to 1.5k Hz) have no unit selectors.
            var test = new TestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>
            {
                TestLabel = "Magnetising Current",
                TestType = EnumTestType.MAGI,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1.5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The current limits span 1m to 2 A in uA, mA or A, with mA preselected. The mode
            // choices are only "><" and "<".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "mA",
                    Range1 = RangeService.SetRange("1m", "2", "A"),
                },
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "mA",
                    Range1 = RangeService.SetRange("1m", "2", "A"),
                },
                new Option
                {
                    OptionChoices = "uA;mA;A",
                    OptionValue = "mA",
                    Range1 = RangeService.SetRange("1m", "2", "A"),
                },
                null,
                null,
                "Magnetising Current Limits"
            );

            test.UserOffset = UserOffsetCommon("mA");

            // The Measurement is built inline because its choices, RMS and mean-sense RMS scaled,
            // differ from MeasurementCommon's AC/DC pair. RMS is the default.
            test.Measurement = new Measurement
            {
                Label = "Measurement",
                MeasurementOptionValue = new Option
                {
                    OptionChoices = "RMS;Mean sense RMS Scaled",
                    OptionValue = "RMS",
                }
            };

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1m", "2", "A"),
                    },
                    "Load Compensation"
                )
            );
            return test;
        }

        /// <summary>
        /// Default power factor, Power Factor Limit — range-0(1?) up to range-1(?)
        /// </summary>
        public ITestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny> PWRF()
        {
            // Power factor uses the same shape and internal-source parameters as MAGI, but with a
            // unitless 0 to 1 limit.
            var test = new TestWithMeasurement<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IFrequency, IMeasurement, ICompensationAny>
            {
                TestLabel = "Power Factor",
                TestType = EnumTestType.PWRF,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1.5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The mode list is "><", ">" and "<", without "%". The three options span 0 to 1 with
            // an empty unit and no choices.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "1", ""),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "1", ""),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "1", ""),
                },
                null,
                null,
                "Power Factor Limits"
            );

            test.UserOffset = UserOffsetCommon("");

            // The measurement choice is between RMS and Fundamental, with RMS preselected.
            test.Measurement = new Measurement
            {
                Label = "Measurement",
                MeasurementOptionValue = new Option
                {
                    OptionChoices = "RMS;Fundamental",
                    OptionValue = "RMS",
                }
            };

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("0", "1", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default open circle voltage, limit range-10m, range-650
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOC()
        {
            // Open-circuit voltage uses internal-source parameters like WATT (a volt/amp signal,
            // nominal V and a 20 to 1.5k Hz frequency), plus polarity and measurement.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>
            {
                TestLabel = "Open Circuit Voltage",
                TestType = EnumTestType.VOC,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The same dual-range signal as WATT: 1 to 270 V in Range1, 0.01 to 2 A in Range2,
            // with V as the default.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Signal(
                    new Option
                    {
                        OptionChoices = "A;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                        Range2 = RangeService.SetRange("0.01", "2", "A"),
                    },
                    "Signal"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.NominalV(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Nominal V"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1.5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            // The voltage limit bounds run from 100m to 650 V. All three unit options refer to
            // this one range, with mV as the default.
            var rangeCommon = RangeService.SetRange("100m", "650", "V");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Voltage Limits"
            );

            test.UserOffset = UserOffsetCommon("mV");

            test.Polarity = PolarityCommon();

            // The measurement offers AC voltage, DC voltage and mean-sense RMS scaled, with AC as
            // the default. VOCX and VOCP repeat this list.
            test.Measurement = new Measurement
            {
                Label = "Measurement",
                MeasurementOptionValue = new Option
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage",
                }
            };

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "650", "V"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Open circuit voltage (External Source), limit range-10m, range-650
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOCX()
        {
            // The external-source form of VOC. Its single voltage parameter (1 to 600 V, mV or V)
            // and 20 to 5k Hz frequency replace VOC's signal and nominal-voltage pair.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>
            {
                TestLabel = "Open Circuit Voltage (External Source)",
                TestType = EnumTestType.VOCX,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mV;V",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            // Same 100m to 650 V bounds as VOC.
            var rangeCommon = RangeService.SetRange("100m", "650", "V");
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Voltage Limits"
            );

            test.UserOffset = UserOffsetCommon("mV");

            test.Polarity = PolarityCommon("Polarity", "Note: Polarity is not available if Manual / Line Supply is selected as the external source");

            test.Measurement = new Measurement
            {
                Label = "Measurement",
                MeasurementOptionValue = new Option
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage",
                }
            };

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "650", "V"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Open circuit voltage (External Source), limit range-10m, range-650
        /// </summary>
        public ITestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny> VOCP()
        {
            // The programmable external-source form of VOC. Its voltage has no unit choices, and
            // it otherwise matches VOCX.
            var test = new TestWithMeasurementAndPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, IPolarity, IMeasurement, ICompensationAny>
            {
                TestLabel = "Programmable Open Circuit Voltage (External Source - Programmable AC Source)",
                TestType = EnumTestType.VOCP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "600", "V"),
                    },
                    "Voltage"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.SetRange("20", "5k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Energised Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Measured Terminals"));

            var rangeCommon = RangeService.SetRange("100m", "650", "V");
            // The limit block matches VOC and VOCX: mode "><", mV or V units, 100m to 650 V.
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>;<", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mV;V",
                    OptionValue = "mV",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "Voltage Limits"
            );

            test.UserOffset = UserOffsetCommon("mV");

            test.Polarity = PolarityCommon("Polarity", "Note: Polarity is not available if Manual / Line Supply is selected as the external source - Programmable AC Source");

            test.Measurement = new Measurement
            {
                Label = "Measurement",
                MeasurementOptionValue = new Option
                {
                    OptionChoices = "AC Voltage;DC Voltage;Mean sense RMS Scaled",
                    OptionValue = "AC Voltage",
                }
            };

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "650", "V"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default leakage current, limit range-1u, range-10m ---   range-10u, range-10m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> ILK()
        {
            // Leakage current uses the Available/Used terminal shape and a single-entry limit
            // list.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Leakage Current",
                TestType = EnumTestType.ILK,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "270", "V"),
                    },
                    "Voltage"
                )
            );

            // The frequency is bounded at 20 to 1k Hz, below the 1.5k Hz ceiling used by WATT and
            // MAGI.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("20", "1k", "Hz"),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // The single "Maximum Current" entry spans 1u to 10m A, offering uA or mA with mA
            // preselected.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "uA;mA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1u", "10m", "A"),
                    },
                    "Maximum Current"
                )
            );

            // The offset unit is uA, while the limit entry defaults to mA. The two are set
            // independently.
            test.UserOffset = UserOffsetCommon("uA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1u", "10m", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default insulation current , limit range-1u, range-10m  --- 10u, range-10m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> IR()
        {
            // Insulation resistance uses the Available/Used shape with only a voltage parameter
            // and no frequency.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Insulation Resistance",
                TestType = EnumTestType.IR,
                
                Integration = IntegrationCommon(),

                Parameter = ParameterCommon("Test Parameters", "Note:ATi and AT1600 max is 500V"),
            };

            // The voltage runs from 100 to 7k V, selectable in V or kV with V as the default.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "7k", "V"),
                    },
                    "Voltage"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            // This limit block carries a fixed note in addition to its label. The single entry is
            // added next.
            test.Limit = new LimitAny
            {
                Label = "Insulation Resistance Limit",
                Note = "Note:ATi and AT1600 maximum resistance limits is 10 GOhm",
            };

            // The minimum resistance spans 1M to 100G Ohm, in MOhm or GOhm with MOhm preselected.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "MOhm;GOhm",
                        OptionValue = "MOhm",
                        Range1 = RangeService.SetRange("1M", "100G", "Ohm"),
                    },
                    "Minimum Resistance"
                )
            );

            test.UserOffset = UserOffsetCommon("MOhm");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1M", "100G", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default High-pot DC, test limit range-1u, range-10m  --- range-10u, range-10m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPDC()
        {
            // The generic argument is IIntegration? here, so Integration can be set to null. HPDC,
            // HPAC and HPF are the methods that do this.
            var test = new TestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "High-Pot DC",
                TestType = EnumTestType.HPDC,

                Integration = null,

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "7k", "V"),
                    },
                    "Voltage"
                )
            );

            // The ramp-up time runs from 10m to 1 sec, where HPAC allows up to 10 sec. It has no
            // unit choices.
            test.Parameter.ParametersObjects.Add(
                ParameterService.RampupTime(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("10m", "1", "sec"),
                    },
                    "Ramp-Up Time"
                )
            );

            // The dwell time runs from 100m to 60 sec. HPAC and HPF use the same bounds.
            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "60", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // The current ceiling spans 1u to 3m A, in uA or mA with mA preselected.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option {
                        OptionChoices = "uA;mA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1u", "3m", "A"),
                    },
                    "Maximum Current"
                )
            );

            test.UserOffset = UserOffsetCommon("uA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1u", "3m", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default High-pot AC, test limit range-1u, range-30m  --- range-10u, range-30m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPAC()
        {
            // The AC high-pot test uses the same nullable-integration shape as HPDC and adds a
            // frequency parameter.
            var test = new TestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "High-Pot AC",
                TestType = EnumTestType.HPAC,

                Integration = null,

                Parameter = ParameterCommon(),
            };

            // The voltage tops out at 5k V, where HPDC reaches 7k V.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "5k", "V"),
                    },
                    "Voltage"
                )
            );

            // The frequency runs from 50 to 1k Hz and has no unit choices.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("50", "1k", "Hz"),
                    },
                    "Frequency"
                )
            );

            // The ramp-up time runs from 10m to 10 sec, ten times HPDC's upper bound.
            test.Parameter.ParametersObjects.Add(
                ParameterService.RampupTime(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("10m", "10", "sec"),
                    },
                    "Ramp-Up Time"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "60", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // The current ceiling reaches 30m A, where HPDC stops at 3m A.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option {
                        OptionChoices = "uA;mA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1u", "30m", "A"),
                    },
                    "Maximum Current"
                )
            );

            // The offset unit is mA here, while HPDC and HPF use uA.
            test.UserOffset = UserOffsetCommon("mA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1u", "30m", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Surge stress test, Num. of impulses limit range-1-99, test limits range-1(u)(Vsecs), range-max(u)(Vsecs)
        /// </summary>
        public ITestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow,ILimitMinMax, IUserOffset, ICompensationAny> SURG()
        {
            // The surge test's shape has no Integration member at all, so only Parameter is set in
            // the initializer.
            var test = new TestNoIntegrationWithCompensation<IParameter, ITerminalHighAndLow,ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Surge Stress Test",
                TestType = EnumTestType.SURG,

                Parameter = ParameterCommon(),
            };

            // The target voltage runs from 100 to 5k V, in V or kV.
            test.Parameter.ParametersObjects.Add(
                ParameterService.TargetVoltage(
                    new Option
                    {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "5k", "V"),
                    },
                    "Target Voltage"
                )
            );

            // The impulse count runs from 1 to 99, unitless and without choices.
            test.Parameter.ParametersObjects.Add(
                ParameterService.NumberOfImpulses(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "99", ""),
                    },
                    "Number Of Impulses"
                )
            );

            // The winding inductance defaults to "Auto", with explicit units from uH to kH,
            // bounded at 0.01u to 3k H.
            test.Parameter.ParametersObjects.Add(
                ParameterService.WindingInductance(
                    new Option
                    {
                        OptionChoices = "uH;mH;H;kH;Auto",
                        OptionValue = "Auto",
                        Range1 = RangeService.SetRange("0.01u", "3k", "H"),
                    },
                    "Winding Inductance"
                )
            );

            test.Terminals = TerminalHighAndLowCommon();

            // The V-sec area bounds run from 10u to 10k Vsec. The unit options below offer mVsec
            // and Vsec.
            var rangeCommon = RangeService.SetRange("10u", "10k", "Vsec");
            // The mode list is "%", "><" and ">", without "<". The default stays "><".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "%;><;>", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "mVsec;Vsec",
                    OptionValue = "mVsec",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mVsec;Vsec",
                    OptionValue = "mVsec",
                    Range1 = rangeCommon,
                },
                new Option
                {
                    OptionChoices = "mVsec;Vsec",
                    OptionValue = "mVsec",
                    Range1 = rangeCommon,
                },
                null,
                null,
                "V-sec Area Limits"
            );

            test.UserOffset = UserOffsetCommon("mVsec");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("10u", "10k", "Vsec"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// The user-port output test carries only a relay block: no integration, parameters,
        /// terminals, limits or compensation.
        /// </summary>
        public ITestRelay<IRelay> OUT()
        {
            // TestRelay is built with its label, type and an empty Relay container from
            // RelayCommon.
            var test = new TestRelay<IRelay>
            {
                TestLabel = "Output To User Port",
                TestType = EnumTestType.OUT,

                Relay = RelayCommon(),
            };

            // Six relay settings are added in order, from "Relay 0" to "Relay 5", so each relay's
            // list position matches the number in its label.
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 0"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 1"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 2"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 3"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 4"));
            test.Relay.RelayObjects.Add(RelayService.RelaySetting("Relay 5"));

            return test;
        }

        /// <summary>
        /// The trim step carries no measurement parts. It holds only a note, its label and type,
        /// and an IsAdjusted flag.
        /// </summary>
        public ITestTrim TRIM()
        {
            // IsAdjusted starts as false.
            var testTrim = new TestTrim
            {
                Note = "Adjust the previous test on failure",
                TestLabel = "Trimming Adjustment",
                TestType = EnumTestType.TRIM,
                IsAdjusted = false
            };

            return testTrim;
        }

        /// <summary>
        /// The wait step holds one Wait block with two entries, a duration and a wait-for-user
        /// setting.
        /// </summary>
        public ITestWait<IWait> WAIT()
        {
            // The Wait block is created inside the initializer so that WaitObjects can be filled
            // straight after.
            var testWait = new TestWait<IWait>
            {
                TestLabel = "Wait",
                TestType = EnumTestType.WAIT,
                Wait = new Wait
                {
                    Label = "Wait Settings",
                    Note = "",
                }
            };

            // The duration is bounded at 1m to 60 Sec, in mSec or Sec with mSec preselected.
            testWait.Wait.WaitObjects.Add(WaitObjectCommon(
                new Option
                {
                    OptionChoices = "mSec;Sec",
                    OptionValue = "mSec",
                    Range1 = RangeService.SetRange("1m", "60", "Sec"),
                },
                "Duration"
            ));

            // The second entry has no unit choices, and its range is built from three empty
            // strings.
            testWait.Wait.WaitObjects.Add(WaitObjectCommon(
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("", "", ""),
                },
                "Wait for User"
            ));
            
            return testWait;
        }

        /// <summary>
        /// Default High-pot Fliter test, test limit range-1u, range-10m  --- range-10u, range-10m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> HPF()
        {
            // High-pot filter matches HPDC's setup except that it drops the ramp-up parameter and
            // caps the voltage at 5k V.
            var test = new TestHiLoAvailUsed<IIntegration?, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "High-Pot Filter",
                TestType = EnumTestType.HPF,

                Integration = null,

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "5k", "V"),
                    },
                    "Voltage"
                )
            );

            // The same 100m to 60 sec dwell bounds as HPDC and HPAC.
            test.Parameter.ParametersObjects.Add(
                ParameterService.DwellTime(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("100m", "60", "sec"),
                    },
                    "Dwell Time"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            test.Limit = new LimitAny
            {
                Label = "Test Limit",
                Note = "",
            };

            // The same 1u to 3m A current ceiling and uA/mA choices as HPDC.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option {
                        OptionChoices = "uA;mA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1u", "3m", "A"),
                    },
                    "Maximum Current"
                )
            );

            test.UserOffset = UserOffsetCommon("uA");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1u", "3m", "A"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// Default Isulation resistance filter, limit range-1u, range-10m ---   range-10u, range-10m
        /// </summary>
        public ITestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny> IRF()
        {
            // The insulation resistance filter matches IR, except that its parameter container and
            // limit have no notes.
            var test = new TestHiLoAvailUsed<IIntegration, IParameter, ITerminalAvailableAndUsed, ILimitAny, IUserOffset, ICompensationAny>
            {
                TestLabel = "Insulation Resistance Filter",
                TestType = EnumTestType.IRF,
                
                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option {
                        OptionChoices = "V;kV",
                        OptionValue = "V",
                        Range1 = RangeService.SetRange("100", "7k", "V"),
                    },
                    "Voltage"
                )
            );

            test.Terminals.Add(TerminalAvailableAndUsedCommon("High Terminals"));

            test.Terminals.Add(TerminalAvailableAndUsedCommon("Low Terminals"));

            test.Limit = new LimitAny
            {
                Label = "Insulation Resistance Filter Limit",
                Note = "",
            };

            // The minimum resistance spans 1M to 100G Ohm in MOhm or GOhm, the same as IR.
            test.Limit.LimitsObjects.Add(
                LimitService.LimitObject(
                    new Option
                    {
                        OptionChoices = "MOhm;GOhm",
                        OptionValue = "MOhm",
                        Range1 = RangeService.SetRange("1M", "100G", "Ohm"),
                    },
                    "Minimum Resistance"
                )
            );

            test.UserOffset = UserOffsetCommon("MOhm");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1M", "100G", "Ohm"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// CT Magnitude, Current Transformer Magnitude Limit - range-1 and range-1k
        /// </summary>
        public ITestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny> CTM()
        {
            // Current transformer magnitude uses the polarity shape with a ratio limit, two
            // terminal pairs and three parameters.
            var test = new TestWithPolarity<IIntegration, IParameter, ITerminalHighAndLow, ILimitPrimarySecondaryRatioAndTurns, IUserOffset, IPolarity, ICompensationAny>
            {
                TestLabel = "Current Transformer Magnitude",
                TestType = EnumTestType.CTM,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            // The primary current entry is created through ParameterService.Voltage, but its
            // choices are mA, A and kA, and its range runs from 1m to 1k A.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mA;A;kA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1m", "1k", "A"),
                    },
                    "Primary Current"
                )
            );

            // The burden resistance is also created through ParameterService.Voltage, with ohm
            // units from mOhm to MOhm and a range of 1m to 1M Ohm.
            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                        OptionValue = "mOhm",
                        Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                    },
                    "Burden Resistance"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The ratio bounds run from 1 to 10k with an empty unit.
            test.Limit = LimitService.LimitPrimarySecondaryRatioAndTurns(
                RangeService.SetRange("1", "10k", ""),
                "Ratio Limits"
            );

            test.UserOffset = UserOffsetCommon("");

            test.Polarity = PolarityCommon();

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            // The compensation range runs from 1 to 100k, wider at the top than the 1 to 10k ratio
            // limit above. The two are set separately.
            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("1", "100k", ""),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }

        /// <summary>
        /// CT Phase, Current Transformer Phase Limit - range-+/-360 and range-0-90
        /// </summary>
        public ITestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny> CTP()
        {
            // Current transformer phase uses the many-terminals shape and the same three
            // parameters as CTM, but with a phase limit instead of a ratio limit.
            var test = new TestWithManyTerminals<IIntegration, IParameter, ITerminalHighAndLow, ILimitMinMax, IUserOffset, ICompensationAny>
            {
                TestLabel = "Current Transformer Phase",
                TestType = EnumTestType.CTP,

                Integration = IntegrationCommon(),

                Parameter = ParameterCommon(),
            };

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mA;A;kA",
                        OptionValue = "mA",
                        Range1 = RangeService.SetRange("1m", "1k", "A"),
                    },
                    "Primary Current"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Voltage(
                    new Option
                    {
                        OptionChoices = "mOhm;Ohm;kOhm;MOhm",
                        OptionValue = "mOhm",
                        Range1 = RangeService.SetRange("1m", "1M", "Ohm"),
                    },
                    "Burden Resistance"
                )
            );

            test.Parameter.ParametersObjects.Add(
                ParameterService.Frequency(
                    new Option
                    {
                        OptionChoices = "Hz;kHz;MHz",
                        OptionValue = "Hz",
                        Range1 = RangeService.FrequencyCommon(),
                    },
                    "Frequency"
                )
            );

            // Only primary and secondary pairs are added, in that order, without PHAS's energised
            // pair.
            test.Terminals.Add(TerminalHighAndLowCommon("Primary Terminals"));

            test.Terminals.Add(TerminalHighAndLowCommon("Secondary Terminals"));

            // The same five-option phase layout as ANGL and PHAS: three -360 to 360 Degs options,
            // two 0 to 90 Degs options, and mode choices "+/-;><".
            test.Limit = LimitService.LimitMinMax(
                new Option { OptionChoices = "+/-;><", OptionValue = "><", } ,
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("-360", "360", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                new Option
                {
                    OptionChoices = "",
                    OptionValue = "",
                    Range1 = RangeService.SetRange("0", "90", "Degs"),
                },
                "Phase Limits"
            );

            test.UserOffset = UserOffsetCommon("Degs");

            test.Compensation = new CompensationAny
            {
                Label = "Compensation",
                Note = "",
            };

            test.Compensation.CompensationObjects.Add(
                CompensationObjectCommon(
                    new Option
                    {
                        OptionChoices = "",
                        OptionValue = "",
                        Range1 = RangeService.SetRange("-360", "360", "Degs"),
                    },
                    "Load Compensation"
                )
            );

            return test;
        }
    }
}
