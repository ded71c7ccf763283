using System;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// An exception that is thrown when the device did not restart into the code it was told to.
/// </summary>
public class ResetException : Exception
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ResetException"/> class.
    /// </summary>
    public ResetException(string message) : base(message) { }
}
