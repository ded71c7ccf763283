/*
 * Programs the MAIN image into internal flash over the tester connection, page by page.
 * ProgramSectionAsync first compares the device's checksum of the whole section with the image's
 * CRC. On a mismatch, or when checksumming is unsupported, it runs ProgramPageAsync for each page.
 * Each page is checked, erased through the overridable EraseAsync, written in short lines and
 * checked again, with up to retryCount attempts. Finished work is recorded in the shared
 * ProgrammingContext under the section name and per-page names, so a rerun with the same context
 * skips it.
 */
using AT5600ControlLibrary.Communications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// The <c>MAIN</c> program section, copied to internal flash memory from the bootloader.
/// </summary>
internal class MainSection : IFirmwareSection
{
    /// <summary>
    /// The size of a page of internal memory in words. Each page can be erased independently.
    /// </summary>
    public const int PAGE_SIZE = 1024;

    public MainSection(ImageBlock data) => Data = data;

    public virtual string Name => "MAIN";
    public bool IsExternal => false;
    public ImageBlock Data { get; }

    public async Task ProgramSectionAsync(ProgrammingContext context, int retryCount, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        // Cuts at page boundaries, so pieces can be partial pages: a block of 100 words at 1000
        // gives 24 words at 1000 and 76 at 1024.
        ImageBlock[] pages = [.. Data.DivideBlock(PAGE_SIZE)];

        if (!context.IsSectionCompleted(Name))
        {
            context.UpdateSubsection($"Validating {Name}", pages.Length, 0, 1, 0);
            // Without checksumming the query is never sent, and every page is programmed.
            if (!supportsChecksumming || await GetActualChecksum(context.Connection, Data, cancellationToken) != Data.GetCRC16())
            {
                for (int i = 0; i < pages.Length; i++)
                {
                    context.UpdateSubsection($"Programming page {i + 1} of {pages.Length}", pages.Length, i, 1, 0);
                    await ProgramPageAsync(context, retryCount, pages[i], supportsChecksumming, cancellationToken);
                }
            }
            // Later runs with this context go straight to the final progress report.
            context.SetSectionCompleted(Name);
        }
        context.UpdateSubsection($"Finished {Name}", pages.Length, pages.Length, 1, 1);
    }

    private static Task<int> GetActualChecksum(IATConnection connection, ImageBlock block, CancellationToken cancellationToken)
        => connection.QueryAsAsync<int>($":MEM:FLA:CHK? {block.StartAddress}, {block.Count}", cancellationToken);

    /// <summary>
    /// Erases the page that <paramref name="page"/> lies in; the device answers 1 when the erase succeeds.
    /// </summary>
    protected virtual async Task EraseAsync(IATConnection connection, ImageBlock page, CancellationToken cancellationToken)
    {
        // The page index is the start address divided by the page size, so address 2100 erases
        // page 2.
        if (await connection.QueryAsAsync<int>($":MEM:FLASH:ERASE:INT:SECT {page.StartAddress / PAGE_SIZE}", cancellationToken) != 1)
            throw new EraseException(page.StartAddress);
    }

    private async Task ProgramPageAsync(ProgrammingContext context, int retryCount, ImageBlock page, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        // The key includes the page's hex address, so it never equals a bare section name.
        string pageName = $"{Name} {page.StartAddress:X8}";
        if (context.IsSectionCompleted(pageName))
            return;

        List<Exception> errors = [];
        // Runs of at least 8 erased words are dropped, because erased flash already holds them.
        // The rest is cut at 64-word boundaries, so each :MEM:FLA carries at most 64 words.
        ImageBlock[] lines = [.. page.Prune(8).SelectMany(block => block.DivideBlock(64))];
        for (int retry = 0; retry < retryCount; retry++)
        {
            try
            {
                // A page that already matches is not erased again.
                if (supportsChecksumming && await GetActualChecksum(context.Connection, page, cancellationToken) == page.GetCRC16())
                {
                    context.SetSectionCompleted(pageName);
                    return;
                }
                // The erase is step 0 and line i is step i+1 of lines.Length + 2.
                context.UpdateSubsectionLine($"Erasing page {context.CurrentSubsection + 1} of {context.SubsectionCount}", lines.Length + 2, 0);
                await EraseAsync(context.Connection, page, cancellationToken);
                for (int i = 0; i < lines.Length; i++)
                {
                    context.UpdateSubsectionLine($"Programming page {context.CurrentSubsection + 1} of {context.SubsectionCount} line {i + 1} of {lines.Length}", lines.Length + 2, i + 1);
                    // An answer of 0 counts as failure only with checksumming; otherwise the
                    // answer is ignored.
                    if (await context.Connection.QueryAsAsync<uint>($":MEM:FLA {lines[i].Count}, {lines[i].StartAddress}, {lines[i].AsHex()}", cancellationToken) == 0 && supportsChecksumming)
                        throw new ProgrammingException(lines[i].StartAddress, lines[i].Count, lines[i].AsHex());
                }
                // Without checksumming the image's own CRC is used, so the comparison below
                // passes.
                int actualChecksum = supportsChecksumming ? await GetActualChecksum(context.Connection, page, cancellationToken) : page.GetCRC16();
                if (actualChecksum != page.GetCRC16())
                    throw new ValidationException(page.StartAddress, page.Count, page.GetCRC16(), actualChecksum);
                context.SetSectionCompleted(pageName);
                return;
            }
            catch (TimeoutException error)
            {
                errors.Add(error);
                // After a timeout this waits for the line to go quiet, so a late answer is not
                // read as the reply to the next command.
                await context.Connection.CleanConnectionAsync(true, cancellationToken);
            }
            catch (Exception error)
            {
                errors.Add(error);
                // Other errors only discard input already received.
                await context.Connection.CleanConnectionAsync(false, cancellationToken);
            }
        }
        // A single failure is rethrown as it is. With a retryCount of 0 nothing is tried, and an
        // AggregateException with no inner errors is thrown.
        throw errors.Count == 1 ? errors.Single() : new AggregateException($"Unable to program a page of {Name}.", errors);
    }
}
