using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// A section of the code includes data and the program that copies the data from where the firmware is stored to where it needs to be programmed.
/// </summary>
internal partial interface IFirmwareSection
{
    /// <summary>
    /// Built once from the generated pattern and shared by every header parse.
    /// </summary>
    private static readonly Regex headerParse = HeaderParse();
    /// <summary>
    /// The name of this section. This corresponds to the value that appears between <c> </c><em>"-"</em><c> </c> and <c> </c><em>":"</em>
    /// in the actual firmware file.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Indicates whether this section is copied to external memory or to internal memory.
    /// </summary>
    bool IsExternal { get; }
    /// <summary>
    /// The data that is contained in this section.
    /// </summary>
    ImageBlock Data { get; }

    /// <summary>
    /// Performs the actual instructions of copying the <see cref="Data"/> in this section to the device.
    /// </summary>
    Task ProgramSectionAsync(ProgrammingContext context, int retryCount, bool supportsChecksumming, CancellationToken cancellationToken);

    internal static bool TryExtractBlock(string[] lines, int headerLine, out IFirmwareSection section)
    {
        if (headerLine >= lines.Length)
        {
            section = null;
            return false;
        }

        // Surrounding whitespace is trimmed so that padding around the line cannot break the
        // anchored pattern.
        string header = lines[headerLine].Trim() ?? "";
        Match headerResult = headerParse.Match(header);

        if (!headerResult.Success)
        {
            section = null;
            return false;
        }

        string name = headerResult.Groups[1].Value;
        // Group 2 is always a single 0 or 1, so its first character is always there.
        bool isExternal = headerResult.Groups[2].Value[0] == '1';

        // The addresses and the count are hexadecimal; the third eight-digit field in the header
        // is matched but not captured.
        int startAddress = Convert.ToInt32(headerResult.Groups[3].Value, 16);
        int endAddress = Convert.ToInt32(headerResult.Groups[4].Value, 16);
        int itemCount = Convert.ToInt32(headerResult.Groups[5].Value, 16);

        // The start and end addresses are passed to ReadImageBlock in the reverse of their header
        // order.
        var data = ImageBlock.ReadImageBlock(lines, itemCount, endAddress, startAddress);

        // The names MAIN and OTP take priority over the external flag; any other name must be
        // flagged external.
        if (name == "MAIN")
        {
            section = new MainSection(data);
            return true;
        } 

        if (name == "OTP")
        {
            section = new OTPSection(data);
            return true;
        }

        if (isExternal)
        {
            section = new ExternalSection(name, data);
            return true;
        }

        // A valid header with an unknown internal name throws instead of ending the scan, so Open
        // fails on it.
        throw new FormatException("An unkonwn section type was identified.");
    }

    /// <summary>
    /// Parses the headers of program sections to their values, names, locations ranges, etc.
    /// </summary>
    /// <remarks>
    /// Section Groups:<br/>
    /// 1. Name<br/>
    /// 2. External<br/>
    /// 3. Start Address<br/>
    /// 4. End Address<br/>
    /// 5. Word Count<br/>
    /// </remarks>
    private static Regex HeaderParse() => new(@"^-([A-Z0-9]+): ([01])([0-9A-Fa-f]{8})([0-9A-Fa-f]{8})[0-9A-Fa-f]{8}([0-9A-Fa-f]{8})$", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
}
