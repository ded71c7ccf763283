using System;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.Communications;

/// <summary>
/// A line-based connection to an AudioTest tester: each command is one line, each answer is one line.
/// </summary>
public interface IATConnection : IDisposable
{
    /// <summary>
    /// Creates a connection to the tester on the serial port named <paramref name="portName"/>; the port is not opened.
    /// </summary>
    static IATConnection Create(string portName) => new SerialATConnection(portName);

    /// <summary>
    /// Indicates whether the connection is open.
    /// </summary>
    bool IsOpen { get; }
    /// <summary>
    /// The time to wait for an answer line.
    /// </summary>
    TimeSpan ReadTimeout { get; set; }
    /// <summary>
    /// The time to wait for a command line to be sent.
    /// </summary>
    TimeSpan WriteTimeout { get; set; }

    /// <summary>
    /// Opens the connection.
    /// </summary>
    Task OpenAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Closes the connection; it can be opened again.
    /// </summary>
    Task CloseAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// Discards all received data that was not read. With <paramref name="waitForQuiet"/> it also waits until the tester has stopped sending,
    /// so that late answers are discarded too.
    /// </summary>
    Task CleanConnectionAsync(bool waitForQuiet, CancellationToken cancellationToken = default);
    /// <summary>
    /// Sends one command line that has no answer.
    /// </summary>
    Task WriteLineAsync(string line, CancellationToken cancellationToken = default);
    /// <summary>
    /// Sends one command line and converts its answer line to <typeparamref name="T"/>.
    /// </summary>
    /// <exception cref="TimeoutException">If no answer came within <see cref="ReadTimeout"/>.</exception>
    Task<T> QueryAsAsync<T>(string command, CancellationToken cancellationToken = default);
}
