/*
 * Parses a whole .atp program with TestProgramService and checks that it is written back
 * unchanged. It also checks that each listing gives typed tests and that error codes are numbered
 * across the listings. The single-line tests send a line through ExtractTest and rebuild it from
 * the test's parts with the same output services, in each type's field order. The rest check GBAL
 * and TRIM defaults, available terminals against GlobalVariableService.Schematic, compensation
 * read under a decimal-comma culture, and the prefix scaling of values and units. Only the
 * available-terminals test touches GlobalVariableService, and it calls Initialize before and after
 * its work.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Model.Enums;
using Model.TestType.Interface;
using SchematicDefinition;
using Model.TestProgram;
using Service;
using Service.Helper;
using Service.TestOuput;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// The .atp program file read by TestProgramService and written again, and single test lines
    /// read by ExtractTest and rebuilt from the parts of the test they give.
    /// </summary>
    public class TestProgramServiceTests
    {
        /// <summary>
        /// Each shared line gives the test type in its first field and its flags in its second,
        /// with ", " between fields. LineIR's "H1 H2" puts two terminals in one field, separated by
        /// a space.
        /// </summary>
        private const string LineLS = "LS, VVA, 100.0000m, 1.0000k, S, H1, L1, 5.0000n, 10.0000m, 20.0000m, 5.0000n";
        private const string LineR = "R, PN, M, H1, L1, 0.0000, 10.0000, -05.00, 05.00, **********";
        private const string LineTR = "TR, PN, 100.0000m, 1.0000k, M, E1, E2, P1, P2, S1, S2, 0.0000, 1.0000:10.0000, -02.00, 03.00, +, **********";
        private const string LineIR = "IR, GN, 500.0000, F, H1 H2, L1, 0.0000, 10.0000M, **********";

        [Fact]
        public void ProgramIsWrittenBackAsReadAndGivesItsTests()
        {
            // Every section is a heading, a blank line, its values and a blank line. The
            // exact-text comparison below fails if the output drops a blank line or joins lines
            // with another separator.
            string text = string.Join(Environment.NewLine,
                "[Definition]", "", "BranoRex test program", "",
                "[Part]", "", "PART-7", "",
                "[Fixture]", "", "FIX-2", "",
                "[Schematic]", "", "1, PLATFORM, 1, H1, 1", "1, CORE, 2, L1, 2", "",
                "[Header]", "", "0011010010001D", "", "", "1,25,0,0", "",
                "[Bins]", "", "1,2,3", "",
                "[Listing]", "", LineLS, LineR, "",
                "[Audit]", "", "5", "", LineTR, "",
                "[Diagnostic]", "", LineIR, "",
                "[Error Codes]", "", "1, FF0000, E1", "3, 00FF00, E3", "4, 0000FF, E4", "",
                "[Custom Text]", "", "TRUE", "", "Line 1", "Line 2", "Line 3", "Line 4", "Line 5", "Line 6", "Line 7", "",
                "[External Source]", "", "1,1,10,0,0,5,0,0,1", "");

            var service = new TestProgramService(text);

            // A round trip: a section that is dropped, reordered or reformatted fails here.
            Assert.Equal(text, service.GetTestProgramOutput());

            // Values[1] is the second schematic line, "1, CORE, 2, L1, 2", and CORE comes from its
            // second field.
            Assert.Equal(EnumPlatformSide.CORE, service.Schematic.Values[1].PlatformSide);
            Assert.Equal("1,25,0,0", service.Header.AqlValue);
            // The first value under [Audit] is read as the run-audit setting, apart from the audit
            // test lines that follow it.
            Assert.Equal("5", service.ListingAudit.RunAuditTest);
            Assert.Equal("Line 7", service.CustomTextOption.Values[6]);
            Assert.Equal("1", service.ExternalSource.AmplifierDCCoupled);

            var general = service.GetTestTakenListGeneral(service.ListingGeneral.Value);
            Assert.Equal(new[] { EnumTestType.LS, EnumTestType.R }, general.ConvertAll(t => t.EnmTestType).ToArray());
            // FileOutput keeps each listing line exactly as it was read.
            Assert.Equal(new[] { LineLS, LineR }, general.ConvertAll(t => t.FileOutput).ToArray());
            // The editor enables load compensation when a test's text names it: LS has 5 nH of
            // it, R's compensation is off ("**********").
            Assert.Contains("Load Compensation: 5nH", general[0].UIOutput);
            Assert.DoesNotContain("Load Compensation", general[1].UIOutput);

            var audit = service.GetTestTakenListAudit(service.ListingAudit.Value);
            Assert.Equal(EnumTestType.TR, Assert.Single(audit).EnmTestType);
            var diagnostic = service.GetTestTakenListDiagnostic(service.ListingDiagnostic.Value);
            Assert.Equal(EnumTestType.IR, Assert.Single(diagnostic).EnmTestType);

            // Codes are numbered across the listings: 2 general tests, then 1 audit, then 1
            // diagnostic.
            var genCode = Assert.Single(service.GetTestTakenListGenErrorCode(service.ListingGenErrorColorcode.Value));
            // The tuple checks number, colour and code in one assertion, for the line "1, FF0000,
            // E1".
            Assert.Equal((1, "FF0000", "E1"), (genCode.TestNumber, genCode.HexColor, genCode.ErrorCode));
            Assert.Equal(3, Assert.Single(service.GetTestTakenListAudErrorCode(service.ListingAudErrorColorcode.Value)).TestNumber);
            Assert.Equal(4, Assert.Single(service.GetTestTakenListDiagErrorCode(service.ListingDiagErrorColorcode.Value)).TestNumber);
        }

        /// <summary>
        /// One line per group family. The line is rebuilt from the test's parts with the same
        /// writers the program file uses; the terminal names are written as the line holds them.
        /// Audit and diagnostic extraction route the line to the same group.
        /// </summary>
        [Theory]
        [InlineData(LineLS)]
        [InlineData("LS, CVN, 5.0000m, 10.0000k, F, H1, L1, 0.0000, 1.0000u, 2.0000u, **********")]
        [InlineData(LineR)]
        [InlineData(LineIR)]
        [InlineData(LineTR)]
        [InlineData("VOC, AVVN, 10.0000, 230.0000, 50.0000, S, E1, E2, M1, M2, 0.0000, 100.0000m, 20.0000, X, **********")]
        [InlineData("ILOS, VN, 1.0000, 1.0000k, M, I1, I2, O1, O2, 600.0000, 1.2000k, 0.0000, -10.0000, 10.0000, **********")]
        [InlineData("OUT, I, 05")]
        public void ExtractedTestRebuildsItsLine(string line)
        {
            // ExtractTest picks the type from the first field. The dynamic lets each case below
            // read the members of its own test type.
            TestTakenGeneral taken = TestProgramService.ExtractTest(line);
            dynamic test = taken.Test;
            // Splitting on ',' leaves a leading space on each field. For rebuilt to equal the
            // line, every piece appended after head must begin with its own ", ".
            string[] fields = line.Split(',');
            string flags = fields[1].Trim();
            string head = $"{fields[0]}, {flags}";

            string rebuilt;
            switch (taken.EnmTestType)
            {
                case EnumTestType.LS:
                    // The first flag letter must come back from the parsed signal parameter, so a
                    // wrong parameter fails here as well as in the line.
                    Assert.Equal(flags.Substring(0, 1), SecondArgumentOutputService.SignalParameterPrefixFileOutput(test.Parameter));
                    rebuilt = head + Parameters(test) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + HighLow(test.Terminals) + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitMinMaxFileOutput(test.Limit) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                case EnumTestType.R:
                    rebuilt = head + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + HighLow(test.Terminals) + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitMinMaxFileOutput(test.Limit) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                case EnumTestType.IR:
                    // IR terminal lists keep their names joined by ';', while the line separates
                    // them with spaces ("H1 H2"). IR also uses LimitAnyFileOutput where LS and R
                    // use the min/max form.
                    rebuilt = head + Parameters(test) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + $", {test.Terminals[0].Used.Replace(';', ' ')}, {test.Terminals[1].Used.Replace(';', ' ')}"
                        + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitAnyFileOutput(test.Limit) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                case EnumTestType.TR:
                    // TR has three terminal pairs (E1 E2, P1 P2, S1 S2 in LineTR), a
                    // ratio-and-turns limit written as "1.0000:10.0000", and a polarity field
                    // ("+") before compensation.
                    rebuilt = head + Parameters(test) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + HighLow(test.Terminals[0]) + HighLow(test.Terminals[1]) + HighLow(test.Terminals[2])
                        + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitPrimarySecondaryRatioAndTurnsFileOutput(test.Limit)
                        + PolarityOutputService.PolarityFileOutput(test.Polarity) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                case EnumTestType.VOC:
                    // Flags: measurement, limit mode, signal type, user offset.
                    Assert.Equal(flags.Substring(0, 1), SecondArgumentOutputService.MeasurementPrefixFileOutput(test.Measurement));
                    Assert.Equal(flags.Substring(2, 1), SecondArgumentOutputService.SignalParameterPrefixMeasureOutput(test.Parameter));
                    rebuilt = head + Parameters(test) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + HighLow(test.Terminals[0]) + HighLow(test.Terminals[1]) + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitMinMaxFileOutput(test.Limit) + PolarityOutputService.PolarityFileOutput(test.Polarity)
                        + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                case EnumTestType.ILOS:
                    // ILOS writes an input-and-output measure from its terminals; it falls between
                    // the second terminal pair and the user offset.
                    rebuilt = head + Parameters(test) + IntegrationOutputService.IntegrationFileOutput(test.Integration)
                        + HighLow(test.Terminals[0]) + HighLow(test.Terminals[1])
                        + TerminalOutputService.ITerminalInputAndOutputMeasureOutput(test.Terminals)
                        + UserOffsetOutputService.UserOffsetFileOutput(test.UserOffset)
                        + LimitOutputService.LimitMinMaxFileOutput(test.Limit) + CompensationOutputService.CompensationAnyFileOutput(test.Compensation);
                    break;
                default:
                    // Any other type, here only OUT, is its head followed by the relay field, ",
                    // 05".
                    rebuilt = head + RelayOutputService.ParameterFileOutput(test.Relay);
                    break;
            }

            Assert.Equal(line, rebuilt);
            // Audit and diagnostic extraction must show the same screen text as general extraction
            // for every line.
            Assert.Equal(taken.UIOutput, TestProgramService.ExtractTestAudit(line).UIOutput);
            Assert.Equal(taken.UIOutput, TestProgramService.ExtractTestDiagnostic(line).UIOutput);
        }

        /// <summary>
        /// A GBAL with its default fixture scaling of 0 dB and a bare TRIM line read back whole in
        /// every listing; a parameter in mOhm is shown with its unit.
        /// </summary>
        [Fact]
        public void DefaultGbalTrimAndMilliohmParameterReadBack()
        {
            var ti = new Service.TestType.TestInstance();
            var gbalTest = ti.GBAL();
            // Only the terminals are picked; everything else keeps its default.
            foreach (var t in gbalTest.Terminals)
            {
                t.Terminal1.HighTerminal = t.Terminal2.HighTerminal = "H1";
                t.Terminal1.LowTerminal = t.Terminal2.LowTerminal = "L1";
            }
            // GT19 writes the GBAL line from the defaults plus the chosen terminals.
            string gbal = TestTakenOutput.GT19(EnumTestType.GBAL, gbalTest).FileOutput;
            Assert.Contains(", 0.0000, ", gbal);
            // Reading the line back and writing it again must give the same text, so no default is
            // lost when the line is read.
            Assert.Equal(gbal, TestTakenOutput.GT19(EnumTestType.GBAL, TestProgramService.ExtractTest(gbal).Test).FileOutput);
            // A bare "TRIM" must be read by each of the three extractors.
            foreach (dynamic taken in new object[] { TestProgramService.ExtractTest("TRIM"), TestProgramService.ExtractTestAudit("TRIM"), TestProgramService.ExtractTestDiagnostic("TRIM") })
            {
                Assert.IsAssignableFrom<Model.TestType.Interface.ITestTrim>((object)taken.Test);
                // The screen text must equal that of a fresh default TRIM, so the bare line
                // carries nothing beyond the defaults.
                Assert.Equal(UIOutputService.GT26(EnumTestType.TRIM, ti.TRIM()), (string)taken.UIOutput);
            }

            var parameter = new Model.TestType.Implementation.ParameterObject { ParameterLabel = "Lead", ParameterValue = 5, Option = new Model.TestType.Interface.Option { OptionValue = "mOhm" } };
            // The screen text shows the whole unit after the value, "mOhm", and not only its
            // prefix letter.
            Assert.Contains("Lead: 5mOhm", ParameterOutputService.ParameterUIOutput(new Model.TestType.Implementation.Parameter { ParametersObjects = { parameter } }));
        }

        /// <summary>
        /// A test's available terminals are the schematic's nodes that none of its terminal lists
        /// uses; a fractional compensation is read the same in a culture with a decimal comma.
        /// </summary>
        [Fact]
        public void AvailableTerminalsAndCompensationAreReadFromTheLine()
        {
            // Starting from Initialize keeps schematic parts added by other tests out of the
            // available-terminal result.
            GlobalVariableService.Initialize();
            // Part 1 gives nodes H1 and H2 on the left, and part 2 gives L1 and L2 on the right.
            GlobalVariableService.Schematic.AddPart(new SchematicWinding(CoreSide.Left, 1, "H1", "H2", 1, 2));
            GlobalVariableService.Schematic.AddPart(new SchematicWinding(CoreSide.Right, 2, "L1", "L2", 3, 4));
            // The culture is saved so that the finally block can put it back for later tests.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                dynamic ir = TestProgramService.ExtractTest(LineIR).Test;
                // LineIR uses H1 and H2 as high terminals and L1 as low. Of the four nodes only L2
                // is unused, and the first terminal list shows it.
                Assert.Equal("L2", ir.Terminals[0].Available);

                // de-DE uses a decimal comma, yet "2.5000n" in the line must still be read as 2.5.
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("de-DE");
                dynamic ls = TestProgramService.ExtractTest(LineLS.Replace("20.0000m, 5.0000n", "20.0000m, 2.5000n")).Test;
                Assert.Equal(2.5f, ((List<ICompensationObject>)ls.Compensation.CompensationObjects)[0].Value);
            }
            finally
            {
                // The culture is restored and the globals are re-initialized even when an
                // assertion fails, so that later tests are not affected.
                Thread.CurrentThread.CurrentCulture = culture;
                GlobalVariableService.Initialize();
            }
        }

        /// <summary>
        /// Values are scaled by powers of 1000 into 1–999 and written with four decimals and a
        /// prefix. 999.99999 rounds to 1000.0000 and so becomes 1.0000k. A negative value keeps its
        /// sign (-0.25 gives -250.0000m), 0 takes no prefix, and the screen form drops trailing
        /// zeros (4.7000k gives 4.7k).
        /// </summary>
        [Theory]
        [InlineData("4700", "4.7000k", "4.7k")]
        [InlineData("0.005", "5.0000m", "5m")]
        [InlineData("-0.25", "-250.0000m", "-250m")]
        [InlineData("999.99999", "1.0000k", "1k")]
        [InlineData("0", "0.0000", "0")]
        public void BaseValueIsWrittenBetween1And999WithItsPrefix(string value, string file, string screen)
        {
            Assert.Equal(file, value.ToBetween1And999());
            Assert.Equal(screen, value.ToBetween1And999UI());
        }

        [Theory]
        [InlineData("mOhm", "m")]
        [InlineData("MOhm", "M")]
        [InlineData("kHz", "k")]
        [InlineData("uVs", "u")]
        [InlineData("Hz", "")]
        [InlineData("dB", "")]
        [InlineData("Degs", "")]
        [InlineData("Auto", "")]
        [InlineData(null, "")]
        public void UnitPrefixIsTheLetterBeforeTheUnit(string unit, string prefix)
        {
            // Units with the m, M, k or u prefix give that letter; unprefixed units and null give
            // an empty string.
            Assert.Equal(prefix, Output.GetUnitPrefix(unit));
        }

        /// <summary>
        /// Casting the dynamic test's parameter to IParameter binds this call at compile time
        /// rather than at run time.
        /// </summary>
        private static string Parameters(dynamic test) => ParameterOutputService.ParameterFileOutput((Model.TestType.Interface.IParameter)test.Parameter);

        /// <summary>
        /// Writes ", high, low" for any object with these two members, which is one terminal pair
        /// as the line holds it.
        /// </summary>
        private static string HighLow(dynamic terminal) => $", {terminal.HighTerminal}, {terminal.LowTerminal}";
    }
}
