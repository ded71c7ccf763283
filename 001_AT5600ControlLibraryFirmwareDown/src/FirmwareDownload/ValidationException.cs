using System;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// An exception that is thrown when the checksum the device answers for a programmed block differs from the image's.
/// </summary>
public class ValidationException : Exception
{
    /// <summary>
    /// Gets the address of the first word of the block.
    /// </summary>
    public int StartAddress { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ValidationException"/> class.
    /// </summary>
    /// <param name="startAddress">The address of the first word of the block.</param>
    /// <param name="count">The number of words in the block.</param>
    /// <param name="expectedChecksum">The checksum of the image.</param>
    /// <param name="actualChecksum">The checksum the device answered.</param>
    public ValidationException(int startAddress, int count, int expectedChecksum, int actualChecksum)
        : base($"The {count} words at {startAddress} have checksum {actualChecksum} instead of {expectedChecksum}.")
        => StartAddress = startAddress;
}
