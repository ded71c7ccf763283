using System;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.Communications;

/// <summary>
/// What the tester reports about itself in answer to <c>*IDN?</c>:
/// <c>AT5600,&lt;serial&gt;,&lt;major&gt;.&lt;minor&gt;.&lt;build&gt;,&lt;MAIN|BOOT&gt;</c>.
/// </summary>
public sealed class Identity
{
    /// <summary>
    /// The version of the code that is running, and whether that code is the bootloader.
    /// </summary>
    public FirmwareVersion FirmwareVersion { get; }

    private Identity(FirmwareVersion firmwareVersion) => FirmwareVersion = firmwareVersion;

    /// <summary>
    /// Asks the tester on <paramref name="connection"/> for its identity.
    /// </summary>
    /// <exception cref="FormatException">If the answer is not an identity.</exception>
    public static async Task<Identity> GetIdentityAsync(IATConnection connection, CancellationToken cancellationToken)
    {
        string answer = await connection.QueryAsAsync<string>("*IDN?", cancellationToken);
        string[] fields = answer.Split(',');
        string[] version = fields.Length == 4 ? fields[2].Split('.') : [];
        if (version.Length != 3)
            throw new FormatException($"The tester answered an unknown identity: {answer}");
        return new(new FirmwareVersion(int.Parse(version[0]), int.Parse(version[1]), int.Parse(version[2]), fields[3].Trim() == "BOOT"));
    }
}
