/*
 * Programs one named section of external flash memory and records progress in the shared
 * ProgrammingContext. ProgramSectionAsync splits Data into subsectors of SUBSECTOR_SIZE words and
 * hands each to ProgramErasableSectionAsync, which validates, erases, writes the pieces and
 * verifies that subsector with retries. Completion is stored under the section name and under one
 * key per subsector, so a later run with the same context skips finished work. Every checksum step
 * runs only when supportsChecksumming is true; without it, data is written without being read
 * back.
 */
using AT5600ControlLibrary.Communications;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// A program section that gets copied to "external" flash memory.
/// It is not copied to internal flash memory.
/// </summary>
internal class ExternalSection : IFirmwareSection
{
    /// <summary>
    /// The size of a "subsector" of external memory in words.
    /// Each subsector can be erased independently.
    /// </summary>
    public const int SUBSECTOR_SIZE = 2048;
    /// <summary>
    /// The location (in words) where external memory starts.
    /// </summary>
    public const int CHIP_START_ADDRESS = 1048576;

    public ExternalSection(string name, ImageBlock data)
    {
        Name = name;
        Data = data;
    }

    /// <summary>
    /// The name of this section. This corresponds to the value that appears between <c> </c><em>"-"</em><c> </c> and <c> </c><em>":"</em>
    /// in the actual firmware file.
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// Indicates whether this section is copied to external memory or to internal memory.
    /// </summary>
    public bool IsExternal => true;
    /// <summary>
    /// The code for this program section.
    /// </summary>
    public ImageBlock Data { get; }

    public async Task ProgramSectionAsync(ProgrammingContext context, int retryCount, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        // Split before the completed check so that even the early "Finished" message can report
        // the subsector count.
        ImageBlock[] erasableBlocks = [.. Data.DivideBlock(SUBSECTOR_SIZE)];

        if (context.IsSectionCompleted(Name))
        {
            context.UpdateSubsection($"Finished {Name}", erasableBlocks.Length, erasableBlocks.Length, 1, 1);
            return;
        }

        context.UpdateSubsection($"Validating {Name}", erasableBlocks.Length, 0, 1, 0);
        // If the checksum of the whole section on the device already matches, nothing is erased or
        // written.
        if (await PrecheckFullSectionAsync(context, supportsChecksumming, cancellationToken))
        {
            context.SetSectionCompleted(Name);
            context.UpdateSubsection($"Finished {Name}", erasableBlocks.Length, erasableBlocks.Length, 1, 1);
            return;
        }

        for (int i = 0; i < erasableBlocks.Length; i++)
        {
            ImageBlock erasableBlock = erasableBlocks[i];

            context.UpdateSubsection($"Programming subsector {i + 1} of {erasableBlocks.Length}", erasableBlocks.Length, i, 1, 0);
            await ProgramErasableSectionAsync(context, retryCount, erasableBlock, supportsChecksumming, cancellationToken);
        }

        context.SetSectionCompleted(Name);
        context.UpdateSubsection($"Finished {Name}", erasableBlocks.Length, erasableBlocks.Length, 1, 1);
    }

    private async Task<bool> PrecheckFullSectionAsync(ProgrammingContext context, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        // Without device checksums the current flash contents can't be compared, so the section is
        // always reprogrammed.
        if (!supportsChecksumming)
            return false;

        int checksum = await GetActualChecksum(context.Connection, Data, cancellationToken);
        int expectedChecksum = Data.GetCRC16();
        return checksum == expectedChecksum;
    }

    /// <summary>
    /// Asks the device for a checksum over the block's start address and word count; callers
    /// compare it with the locally computed GetCRC16.
    /// </summary>
    private static async Task<int> GetActualChecksum(IATConnection connection, ImageBlock block, CancellationToken cancellationToken)
        => await connection.QueryAsAsync<int>($":MEM:FLA:CHK? {block.StartAddress}, {block.Count}", cancellationToken);

    private static async Task<bool> IsBlockValidAsync(IATConnection connection, ImageBlock block, CancellationToken cancellationToken)
        => await GetActualChecksum(connection, block, cancellationToken) == block.GetCRC16();

    private async Task ProgramErasableSectionAsync(ProgrammingContext context, int retryCount, ImageBlock erasableBlock, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        // Per-subsector completion key, e.g. a block starting at 1050624 (hex 100800) gives
        // "<Name> 00100800".
        string erasableName = $"{Name} {erasableBlock.StartAddress:X8}";
        if (context.IsSectionCompleted(erasableName))
            return;

        if (context.Connection == null)
            throw new NullReferenceException("The context must have a connection assigned before starting the download process.");

        List<Exception> errors = [];

        // The subsector is written in smaller pieces: Prune(8) first, then DivideBlock(64) on each
        // result, with one device command per piece.
        ImageBlock[] programmableBlocks = [.. erasableBlock.Prune(8).SelectMany(block => block.DivideBlock(64))];

        int actualChecksum = -1;
        // Each attempt restarts from validation and a full erase, since a failed attempt may have
        // left the subsector partly written.
        for (int retry = 0; retry < retryCount; retry++)
        {
            try
            {
                if (supportsChecksumming)
                {
                    // Progress for a subsector has programmableBlocks.Length + 4 steps: 0
                    // validate, 1 erase, i + 2 for each line, and the full count when finished.
                    context.UpdateSubsectionLine($"Validating subsector {context.CurrentSubsection + 1} of {context.SubsectionCount}", programmableBlocks.Length + 4, 0);
                    // Catches a subsector that an earlier, interrupted run already wrote
                    // correctly.
                    if (await IsBlockValidAsync(context.Connection, erasableBlock, cancellationToken))
                    {
                        context.SetSectionCompleted(erasableName);
                        return;
                    }
                }
                context.UpdateSubsectionLine($"Erasing subsector {context.CurrentSubsection + 1} of {context.SubsectionCount}", programmableBlocks.Length + 4, 1);
                await EraseSectionAsync(context.Connection, erasableBlock, cancellationToken);
                
                for (int i = 0; i < programmableBlocks.Length; i++)
                {
                    ImageBlock block = programmableBlocks[i];

                    context.UpdateSubsectionLine($"Programming subsector {context.CurrentSubsection + 1} of {context.SubsectionCount} line {i + 1} of {programmableBlocks.Length}", programmableBlocks.Length + 4, i + 2);
                    await ProgramSubsectionAsync(context.Connection, block, supportsChecksumming, cancellationToken);
                }

                if (supportsChecksumming)
                {
                    // Validate
                    actualChecksum = await GetActualChecksum(context.Connection, erasableBlock, cancellationToken);
                    // A mismatch is thrown as ValidationException, caught below, and leads to
                    // another attempt.
                    if (actualChecksum != erasableBlock.GetCRC16())
                        throw new ValidationException(erasableBlock.StartAddress, erasableBlock.Count, erasableBlock.GetCRC16(), actualChecksum);
                }
                context.SetSectionCompleted(erasableName);
                context.UpdateSubsectionLine($"Finished subsector {context.CurrentSubsection + 1} of {context.SubsectionCount}", programmableBlocks.Length + 4, programmableBlocks.Length + 4);
                return;
            }
            catch (ProgrammingException error)
            {
                // Device-reported programming, erase and validation failures are only recorded;
                // the connection is not cleaned before retrying.
                errors.Add(error);
            }
            catch (EraseException error)
            {
                errors.Add(error);
            }
            catch (ValidationException error)
            {
                errors.Add(error);
            }
            catch (AggregateException error)
            {
                // Inner exceptions are flattened into the list so the final aggregate stays one
                // level deep.
                errors.AddRange(error.InnerExceptions);
                await context.Connection.CleanConnectionAsync(false, cancellationToken);
            }
            catch (TimeoutException error)
            {
                errors.Add(error);
                // Timeouts clean the connection with true, unlike the other communication errors,
                // which pass false.
                await context.Connection.CleanConnectionAsync(true, cancellationToken);
            }
            catch (Exception error)
            {
                errors.Add(error);
                await context.Connection.CleanConnectionAsync(false, cancellationToken);
            }
        }
        // Reached only after every attempt failed: a single error is rethrown as is, otherwise all
        // are wrapped. With a retryCount of zero the list is empty and an AggregateException with
        // no inner exceptions is thrown.
        throw errors.Count == 1 ? errors.Single() : new AggregateException("Unable to program a section of external memory.", errors);
    }

    private static async Task EraseSectionAsync(IATConnection connection, ImageBlock erasableBlock, CancellationToken cancellationToken)
    {
        // Converts the absolute word address into a subsector index relative to the chip start,
        // e.g. (1050624 - 1048576) / 2048 = 1.
        int subsector = (erasableBlock.StartAddress - CHIP_START_ADDRESS) / SUBSECTOR_SIZE;
        string eraseCommand = $":MEM:FLASH:ERASE:EXT:SECT {subsector}";
        int response = await connection.QueryAsAsync<int>(eraseCommand, cancellationToken);
        // Any reply other than 1 counts as a failed erase and reports the block's start address.
        if (response != 1)
            throw new EraseException(erasableBlock.StartAddress);
    }

    private static async Task ProgramSubsectionAsync(IATConnection connection, ImageBlock subsection, bool supportsChecksumming, CancellationToken cancellationToken)
    {
        string hex = subsection.AsHex();
        // The command carries the word count, the absolute start address and the data as hex, in
        // that order.
        string progCommand = $":MEM:FLA {subsection.Count}, {subsection.StartAddress}, {hex}";

        uint count = await connection.QueryAsAsync<uint>(progCommand, cancellationToken);
        // A reply of 0 means failure only on firmware that supports checksumming; otherwise the
        // reply is ignored.
        if (supportsChecksumming && count == 0)
        {
            throw new ProgrammingException(subsection.StartAddress, subsection.Count, subsection.AsHex());
        }
    }
}
