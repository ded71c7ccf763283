using System;
using System.IO;
using System.Threading.Tasks;
using AT5600ControlLibrary.Communications;
using AT5600ControlLibrary.FirmwareDownload;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// Tester > Firmware Download: a firmware file is opened and programmed into the stand-in tester of stubs/.
    /// </summary>
    [Collection("StandInTester")]
    public class FirmwareDownloadTests
    {
        /// <summary>The serial port of the stand-in tester that tests/run starts.</summary>
        private static string Port => Environment.GetEnvironmentVariable("BRANOREX_TEST_PORT");

        private static string WriteFile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".atfw");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Programs the file of <paramref name="lines"/> into the stand-in: the error reported, whether the run completed,
        /// and the progress it ended at.
        /// </summary>
        private static async Task<(Exception error, bool completed, double progress)> ProgramAsync(params string[] lines)
        {
            ProgrammingContext context = new();
            Exception error = null;
            bool completed = false;
            context.OnError += (_, e) => error = e;
            context.OnCompleted += (_, _) => completed = true;
            await ATFirmwareFile.Open(WriteFile(lines)).Program(context, Port);
            return (error, completed, context.OverallPercentage);
        }

        /// <summary>
        /// The CRC16 that the tester answers for the <paramref name="count"/> words it holds from <paramref name="start"/>.
        /// </summary>
        private static async Task<int> ChecksumAsync(int start, int count)
        {
            using IATConnection connection = IATConnection.Create(Port);
            connection.ReadTimeout = TimeSpan.FromSeconds(5);
            await connection.OpenAsync();
            return await connection.QueryAsAsync<int>($":MEM:FLA:CHK? {start}, {count}");
        }

        // The expected checksums are the CRC-16/CCITT-FALSE of the words (stubs/tester.py, :MEM:FLA:CHK?).
        [Fact]
        public async Task Program_StoresTheWordsOfAnExternalSectionInTheTester()
        {
            // 15 words across the boundary of external subsectors 1 and 2, with a run of erased words in between.
            int start = 1048576 + 2 * 2048 - 4;
            Assert.Equal((null, true, 1.0), await ProgramAsync("AT5600 firmware", "1.4.48   ",
                $"-EXT1: 1{start:X8}{start + 14:X8}00000000{15:X8}",
                $"{start:X8}:1234ABCD00005A5A0001",
                $"{start + 5:X8}:FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFBEEF"));

            Assert.Equal(47041, await ChecksumAsync(start, 15));
        }

        [Fact]
        public async Task Program_StoresTheInternalSectionsFromTheBootloader()
        {
            Assert.Equal((null, true, 1.0), await ProgramAsync("AT5600 firmware", "1.4.48   ",
                $"-MAIN: 0{0x3FE:X8}{0x401:X8}00000000{4:X8}",
                $"-OTP: 0{0x800000:X8}{0x800001:X8}00000000{2:X8}",
                $"{0x3FE:X8}:1234ABCD00005A5A",
                $"{0x800000:X8}:0001BEEF"));

            Assert.Equal(12772, await ChecksumAsync(0x3FE, 4));
            Assert.Equal(33331, await ChecksumAsync(0x800000, 2));
        }

        [Fact]
        public async Task Program_ReportsTheErrorsWhenTheTesterDoesNotErase()
        {
            // The stand-in answers every erase with 0 while its fault file names the command; a new word each run,
            // so the tester never holds it already.
            int start = 1048576 + 5 * 2048, word = new Random().Next(0xFFFF);
            string fault = Environment.GetEnvironmentVariable("TESTER_STANDIN_FAULT");
            File.WriteAllText(fault, ":MEM:FLASH:ERASE");
            (Exception error, bool completed, double progress) result;
            try
            {
                result = await ProgramAsync("AT5600 firmware", "1.4.48   ",
                    $"-EXT3: 1{start:X8}{start:X8}00000000{1:X8}", $"{start:X8}:{word:X4}");
            }
            finally
            {
                File.Delete(fault);
            }

            Assert.False(result.completed);
            // Each of the five attempts failed on the erase.
            AggregateException errors = Assert.IsType<AggregateException>(result.error);
            Assert.Equal(5, errors.InnerExceptions.Count);
            Assert.All(errors.InnerExceptions, e => Assert.IsType<EraseException>(e));
        }

        [Theory]
        [InlineData("1.4.48   ", "-FOO: 000000000000000FF0000000000000100", typeof(FormatException))]
        [InlineData("1.4", "-EXT1: 100100000001000000000000000000001", typeof(ArgumentOutOfRangeException))]
        public void Open_RefusesAFileWithAMalformedHeader(string versionLine, string sectionHeader, Type refusal)
        {
            // An internal section of unknown name, or a version line shorter than nine characters.
            Assert.Throws(refusal, () => ATFirmwareFile.Open(WriteFile("AT5600 firmware", versionLine, sectionHeader)));
        }
    }
}
