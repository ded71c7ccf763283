using System;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// An exception that is thrown when the device did not store a line of words that was sent to it.
/// </summary>
public class ProgrammingException : Exception
{
    /// <summary>
    /// Gets the address of the first word that was sent.
    /// </summary>
    public int StartAddress { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ProgrammingException"/> class.
    /// </summary>
    /// <param name="startAddress">The address of the first word that was sent.</param>
    /// <param name="count">The number of words that were sent.</param>
    /// <param name="hex">The words that were sent, as hexadecimal.</param>
    public ProgrammingException(int startAddress, int count, string hex) : base($"An error occured while programming {count} words at {startAddress}: {hex}")
        => StartAddress = startAddress;
}
