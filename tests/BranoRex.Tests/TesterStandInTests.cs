using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Service;
using Service.Tester;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// Tester > Download Program and Run Program: a program is downloaded through DownloadService
    /// and run through RunProgramService against the stand-in tester of stubs/ that tests/run starts.
    /// </summary>
    [Collection("StandInTester")]
    public class TesterStandInTests
    {
        /// <summary>A program of two tests: LS between 10 mH and 20 mH, R of 10 Ohm within 5 %.</summary>
        private static readonly string Program = string.Join(Environment.NewLine,
            "[Definition]", "", "BranoRex test program", "",
            "[Part]", "", "PART-7", "",
            "[Fixture]", "", "FIX-2", "",
            "[Schematic]", "", "1, PLATFORM, 1, H1, 1", "1, CORE, 2, L1, 2", "",
            "[Header]", "", "0011010010001D", "",
            "[Bins]", "", "1,2,3", "",
            "[Listing]", "",
            "LS, VVA, 100.0000m, 1.0000k, S, H1, L1, 0.0000, 10.0000m, 20.0000m, **********",
            "R, PN, M, H1, L1, 0.0000, 10.0000, -05.00, 05.00, **********", "",
            "[Custom Text]", "", "FALSE", "");

        /// <summary>Runs <paramref name="action"/> with a time limit, as the services wait for the tester without one.</summary>
        private static T WithinTime<T>(Func<T> action)
        {
            Task<T> task = Task.Run(action);
            Assert.True(task.Wait(TimeSpan.FromSeconds(30)), "the tester did not answer");
            return task.Result;
        }

        private static void Download()
        {
            GlobalVariableService.SetupCommunication = SerialPortService.InitPort(Environment.GetEnvironmentVariable("BRANOREX_TEST_PORT"));
            GlobalVariableService.FileOutput = Program;
            WithinTime(() => { DownloadService.DownloadProgram(); return 0; });
        }

        [Fact]
        public void DownloadedProgramRunsAndGivesOneResultPerTest()
        {
            Download();
            Assert.True(GlobalVariableService.IsDownloadProgramSuccessful);

            string data = WithinTime(RunProgramService.RunBySerialPort);

            // A_RES_E,0,<step>,<test>,<limit mode>,<pass/fail>,<code>,<value>,<sign>: both parts are within their limits.
            var results = data.Split('\n').Where(l => l.StartsWith("A_RES_E,0,")).Select(l => l.TrimEnd('\r').Split(',')).ToList();
            Assert.Equal(new[] { "1 LS", "2 R" }, results.Select(r => r[2] + " " + r[3]).ToArray());
            Assert.All(results, r => Assert.Equal(0, Service.Helper.Conversion.HexToInt(r[5])));
            Assert.InRange(double.Parse(results[0][7]), 0.010, 0.020);
            Assert.InRange(double.Parse(results[1][7]), 9.5, 10.5);
            Assert.StartsWith("A_RES_E,2,", data.Split('\n').Last(l => l.Length > 0));
        }

        [Fact]
        public void RefusedDownloadLeavesNoProgramToRun()
        {
            // The stand-in refuses the program while its fault file names the closing download command.
            string fault = Environment.GetEnvironmentVariable("TESTER_STANDIN_FAULT");
            File.WriteAllText(fault, "E_PROG_A,2");
            try
            {
                Download();
            }
            finally
            {
                File.Delete(fault);
            }

            Assert.False(GlobalVariableService.IsDownloadProgramSuccessful);
            Exception refusal = Assert.Throws<Exception>(() => RunProgramService.RunBySerialPort());
            Assert.Equal("Please Download Program First.", refusal.Message);
        }
    }
}
