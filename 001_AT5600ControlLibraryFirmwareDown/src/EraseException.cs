using System;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// An exception that is thrown when an error occurs in erasing a memory location.
/// </summary>
public class EraseException : Exception
{
    /// <summary>
    /// Gets the address in external memory of the memory block that was being erased.
    /// </summary>
    /// <remarks>
    /// The address is relative to the start of external memory, and isn't the "physical" absolute address.
    /// </remarks>
    public int StartAddress { get; }

    ///<inheritdoc cref="EraseException(int, Exception)"/>
    public EraseException(int startAddress) : base("An error occured while erasing a block for programming.")
        => StartAddress = startAddress;

    /// <summary>
    /// Initializes a new instance of the <see cref="EraseException"/> class.
    /// </summary>
    /// <param name="startAddress">The address in external memory of the memory block that was being erased.</param>
    /// <param name="innerException">An <see cref="Exception"/> that describes the error that occured.</param>
    public EraseException(int startAddress, Exception innerException) : base("An error occured while erasing a block for programming.", innerException)
        => StartAddress = startAddress;
}
