using AT5600ControlLibrary.Communications;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// Contains a series of sections that make up firmware of an AudioTest 5650.
/// This includes <c>MAIN</c>, <c>OTP</c>, and all external memory segments.
/// </summary>
public sealed class ATFirmwareFile
{
    /// <summary>
    /// The version of the firmware that is included in the file.
    /// </summary>
    public string FirmwareVersion { get; }

    /// <summary>
    /// Holds every section in file order; the internal and external arrays below are filtered from
    /// it, and its length sets the section count reported for progress.
    /// </summary>
    private readonly IFirmwareSection[] _sections;
    /// <summary>
    /// A list of all <see cref="IFirmwareSection"/>s that are flagged as internal; <see cref="IFirmwareSection.IsExternal"/> is <c>false</c>.
    /// </summary>
    private readonly IFirmwareSection[] _internalSections;
    /// <summary>
    /// A list of all <see cref="IFirmwareSection"/>s that are flagged as external; <see cref="IFirmwareSection.IsExternal"/> is <c>true</c>.
    /// </summary>
    private readonly IFirmwareSection[] _externalSections;

    const string INTERNAL_COMPLETED = "INTERNAL_COMPLETED";
    const string EXTERNAL_COMPLETED = "EXTERNAL_COMPLETED";

    /// <summary>
    /// Sections keep their file order inside each group, so programming order within the internal
    /// and external passes follows the file.
    /// </summary>
    private ATFirmwareFile(string firmwareVersion, IEnumerable<IFirmwareSection> sections)
    {
        FirmwareVersion = firmwareVersion;
        _sections = [..sections];
        _internalSections = [.. _sections.Where(section => !section.IsExternal)];
        _externalSections = [.. _sections.Where(section => section.IsExternal)];
    }

    /// <summary>
    /// Reads a firmware file and extracts its version and all of its sections.
    /// </summary>
    /// <param name="path">The path of the firmware file.</param>
    public static ATFirmwareFile Open(string path)
    {
        string[] lines = File.ReadAllLines(path);
        // The version is taken as the first nine characters of the second line, so a file with
        // fewer than two lines, or a second line shorter than nine characters, throws here.
        string firmwareVersion = lines[1].Substring(0, 9);
        List<IFirmwareSection> sections = new();

        // Section headers are tried from the third line onward, and reading stops at the first
        // line that is not a valid header.
        int headerLine = 2;
        while (IFirmwareSection.TryExtractBlock(lines, headerLine++, out var section))
            sections.Add(section);

        return new(firmwareVersion, sections.AsReadOnly());
    }

    /// <summary>
    /// Checksum queries are used only from main firmware 1.4.47 or bootloader 1.4.0 upward; the
    /// bootloader flag picks which threshold applies.
    /// </summary>
    private static bool FirmwareSupportsChecksumming(Identity identity) =>
        identity.FirmwareVersion >= new FirmwareVersion(1, 4, 47, false) && !identity.FirmwareVersion.IsBootloader ||
        identity.FirmwareVersion >= new FirmwareVersion(1, 4, 0, true) && identity.FirmwareVersion.IsBootloader;

    /// <summary>
    /// Opens a connection if it is not already open and clears all pending data.
    /// </summary>
    /// <param name="connection">The connection that should be opened.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>A <see cref="Task"/> that represents the connection being opened and cleaned.</returns>
    /// <exception cref="UnauthorizedAccessException">
    /// If the access-level is too low, the port is already in use, or got disconnected while opening the port.
    /// </exception>
    /// <exception cref="Exception">If some error occured in cleaning the connection.</exception>
    /// <remarks><see cref="Exception">Exceptions</see> will be thrown after retrying <em>30</em> times.</remarks>
    public static async Task OpenConnection(IATConnection connection, CancellationToken cancellationToken)
    {
        // A connection that is already open is left as is and is not cleaned.
        if (connection.IsOpen)
            return;

        List<Exception> errors = [];
        int delay = 0;
        // Up to 30 attempts about one second apart, so roughly thirty seconds of waiting before
        // the collected errors are thrown.
        while (delay < 30)
        {
            try
            {
                await connection.OpenAsync(cancellationToken);
                await connection.CleanConnectionAsync(true, cancellationToken);
                return;
            }
            catch (UnauthorizedAccessException) { throw; }
            catch (Exception e)
            {
                errors.Add(e);
                await Task.Delay(1000, cancellationToken);
            }
            delay++;
        }

        // After the loop there is at least one error, so the default arm is not reached in
        // practice.
        throw errors.Count switch
        {
            > 1 => new AggregateException(errors),
            1 => errors.Single(),
            _ => new InvalidOperationException("An error should have been thrown or the connection should have been cleaned properly.")
        };
    }

    /// <summary>
    /// Programs a connection created from a given <paramref name="atAddress"/>.
    /// </summary>
    public async Task Program(ProgrammingContext context, string atAddress, CancellationToken cancellationToken = default)
    {
        // Any previous connection is closed first so the new connection can take over the port.
        if (context.Connection?.IsOpen == true)
            await context.Connection.CloseAsync(cancellationToken);

        using IATConnection connection = IATConnection.Create(atAddress);

        context.Connection = connection;
        await Program(context, cancellationToken);
    }

    private static async Task<Identity> JumpToBootloader(ProgrammingContext context, int currentsection, Identity identity, CancellationToken cancellationToken)
    {
        if (identity.FirmwareVersion.IsBootloader)
            return identity;

        context.UpdateSection("Rebooting to BOOTLOADER", "Rebooting", currentsection);
        // The allow command is sent before the jump; the jump only takes effect from main
        // firmware, which the early return above guarantees.
        await context.Connection.WriteLineAsync("HAL:ALLOW 1337", cancellationToken);
        await context.Connection.WriteLineAsync(":SYS:PC:JMP:BOOT", cancellationToken);
        // The device restarts after the jump, so the port is closed and reopened before the
        // identity is read again.
        await context.Connection.CloseAsync(cancellationToken);
        await OpenConnection(context.Connection, cancellationToken);
        context.UpdateSection("Getting firmware version", "Rebooting", currentsection);
        identity = await Identity.GetIdentityAsync(context.Connection, cancellationToken);
        // The reboot is confirmed by asking for the identity again, not assumed from having sent
        // the command.
        if (!identity.FirmwareVersion.IsBootloader)
            throw new ResetException("Failed to restart into the main code. The firmware is still in the bootloader.");
        context.UpdateSection("Reboot Completed", "Rebooting", currentsection);
        return identity;
    }

    private static async Task<Identity> JumpToMain(ProgrammingContext context, int currentsection, Identity identity, CancellationToken cancellationToken)
    {
        if (!identity.FirmwareVersion.IsBootloader)
            return identity;

        context.UpdateSection("Rebooting to MAIN code", "Rebooting", currentsection);
        await context.Connection.WriteLineAsync(":RESET", cancellationToken);
        await context.Connection.CloseAsync(cancellationToken);
        await OpenConnection(context.Connection, cancellationToken);
        context.UpdateSection("Getting firmware version", "Rebooting", currentsection);
        identity = await Identity.GetIdentityAsync(context.Connection, cancellationToken);
        if (identity.FirmwareVersion.IsBootloader)
            throw new ResetException("Failed to restart into the main code. The firmware is still in the bootloader.");
        context.UpdateSection("Reboot Completed", "Rebooting", currentsection);

        return identity;
    }

    private async Task<Identity> ProgramInternal(ProgrammingContext context, Identity identity, int progressOffset, CancellationToken cancellationToken)
    {
        // A run that is resumed skips the whole internal pass once it has been marked done, and
        // the identity passes through unchanged.
        if (context.IsSectionCompleted(INTERNAL_COMPLETED))
            return identity;

        // Internal sections are written from the bootloader, and checksum support is decided from
        // the bootloader's own version.
        identity = await JumpToBootloader(context, progressOffset, identity, cancellationToken);
        bool supportsChecksumming = FirmwareSupportsChecksumming(identity);

        const int RETRY_COUNT = 5;

        for (int i = 0; i < _internalSections.Length; i++)
        {
            IFirmwareSection section = _internalSections[i];
            context.UpdateSection("Extracting", section.Name, i + progressOffset);
            await section.ProgramSectionAsync(context, RETRY_COUNT, supportsChecksumming, cancellationToken);
        }

        // This is marked only after every internal section has finished; a failure partway leaves
        // it unset so the next run repeats the pass, and finished sections skip themselves.
        context.SetSectionCompleted(INTERNAL_COMPLETED);
        return identity;
    }

    private async Task<Identity> ProgramExternal(ProgrammingContext context, Identity identity, int progressOffset, CancellationToken cancellationToken)
    {
        if (context.IsSectionCompleted(EXTERNAL_COMPLETED))
            return identity;

        // External sections are written from main firmware, which must be running before its allow
        // command is sent.
        identity = await JumpToMain(context, progressOffset, identity, cancellationToken);

        // This write gets no cancellation token, so cancelling does not interrupt it.
        await context.Connection.WriteLineAsync(":HAL:ALLOW 1337");
        bool supportsChecksumming = FirmwareSupportsChecksumming(identity);

        const int RETRY_COUNT = 5;

        for (int i = 0; i < _externalSections.Length; i++)
        {
            IFirmwareSection section = _externalSections[i];
            context.UpdateSection("Extracting", section.Name, i + progressOffset);
            await section.ProgramSectionAsync(context, RETRY_COUNT, supportsChecksumming, cancellationToken);
        }

        context.SetSectionCompleted(EXTERNAL_COMPLETED);
        return identity;
    }

    /// <summary>
    /// Downloads the sections of this <see cref="ATFirmwareFile"/> to the device.
    /// </summary>
    /// <exception cref="NullReferenceException">
    /// If <see cref="ProgrammingContext.Connection"/> of <paramref name="context"/> is <c>null</c>.
    /// </exception>
    public async Task Program(ProgrammingContext context, CancellationToken cancellationToken = default)
    {
        if (context.Connection == null)
            throw new NullReferenceException("The context must have a connection assigned before starting the download process.");

        // Begin Setup
        bool connectionWasOpen = context.Connection.IsOpen;
        // The caller's timeouts are saved here and put back in the finally block; during the
        // download each read and write gets five seconds.
        TimeSpan readTimeoutPush = context.Connection.ReadTimeout;
        context.Connection.ReadTimeout = new TimeSpan(0, 0, 5);

        TimeSpan writeTimeoutPush = context.Connection.WriteTimeout;
        context.Connection.WriteTimeout = new TimeSpan(0, 0, 5);
        // End Setup

        context.SetSectionCount(_sections.Count());

        try
        {
            context.UpdateSection("Connecting", "Setup");

            await OpenConnection(context.Connection, cancellationToken);
            context.UpdateSubsection("Checking Firmware Capabilities");
            Identity identity = await Identity.GetIdentityAsync(context.Connection, cancellationToken);
            // When both passes are already done, the device is still cycled through the bootloader
            // and back to main so it ends in a freshly started main firmware.
            if (context.IsSectionCompleted(INTERNAL_COMPLETED) && context.IsSectionCompleted(EXTERNAL_COMPLETED))
            {
                identity = await JumpToBootloader(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }
            else if (identity.FirmwareVersion.IsBootloader)
            {
                identity = await ProgramInternal(context, identity, 0, cancellationToken);
                identity = await ProgramExternal(context, identity, _internalSections.Length, cancellationToken);
                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }
            else
            {
                identity = await ProgramExternal(context, identity, 0, cancellationToken);
                identity = await ProgramInternal(context, identity, _externalSections.Length, cancellationToken);
                // The bootloader round trip after both passes makes the device restart into main
                // firmware before the run ends.
                identity = await JumpToBootloader(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
                identity = await JumpToMain(context, _internalSections.Length + _externalSections.Length, identity, cancellationToken);
            }

            context.UpdateSection("Download completed successfully", "Finished", context.SectionCount, 1, 1, 1, 1);
            context.RaiseOnCompleted();
        }
        catch (Exception ex)
        {
            // Only try and clean up if the baseline connection was properly opened.
            try
            {
                // A port is closed only if this method opened it; a port the caller opened stays
                // open.
                if (!connectionWasOpen && context.Connection.IsOpen)
                    await context.Connection.CloseAsync(cancellationToken);
            }
            // If we couldn't close the port, that's ok, program cancelled anyway.
            catch { }

            // Errors are reported through the context, not rethrown, so callers must watch for the
            // error event.
            context.RaiseOnError(ex);
        }
        finally
        {
            // Return port settings to starting conditions.
            context.Connection.ReadTimeout = readTimeoutPush;
            context.Connection.WriteTimeout = writeTimeoutPush;
            // A port the caller had open is reopened if a reboot left it closed.
            if (connectionWasOpen && !context.Connection.IsOpen)
                await OpenConnection(context.Connection, cancellationToken);
        }
    }
}
