using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.Communications;

/// <summary>
/// An <see cref="IATConnection"/> over a serial port: 9600 baud, 8N1, lines sent with "\n"; answers end in "\r\n".
/// </summary>
internal sealed class SerialATConnection : IATConnection
{
    private readonly SerialPort _port;

    public SerialATConnection(string portName) => _port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { NewLine = "\n" };

    public bool IsOpen => _port.IsOpen;

    public TimeSpan ReadTimeout
    {
        get => TimeSpan.FromMilliseconds(_port.ReadTimeout);
        set => _port.ReadTimeout = (int)value.TotalMilliseconds;
    }

    public TimeSpan WriteTimeout
    {
        get => TimeSpan.FromMilliseconds(_port.WriteTimeout);
        set => _port.WriteTimeout = (int)value.TotalMilliseconds;
    }

    public Task OpenAsync(CancellationToken cancellationToken = default) => Task.Run(_port.Open, cancellationToken);

    public Task CloseAsync(CancellationToken cancellationToken = default) => Task.Run(_port.Close, cancellationToken);

    public Task CleanConnectionAsync(bool waitForQuiet, CancellationToken cancellationToken = default) => Task.Run(() =>
    {
        // Only received data is discarded: a command written just before a reopen must still reach the tester.
        // The line counts as quiet once nothing has arrived for 200 ms.
        do
        {
            _port.DiscardInBuffer();
            if (waitForQuiet)
                Thread.Sleep(200);
        } while (waitForQuiet && _port.BytesToRead > 0);
    }, cancellationToken);

    public Task WriteLineAsync(string line, CancellationToken cancellationToken = default) => Task.Run(() => _port.WriteLine(line), cancellationToken);

    public Task<T> QueryAsAsync<T>(string command, CancellationToken cancellationToken = default) => Task.Run(() =>
    {
        _port.WriteLine(command);
        string answer = _port.ReadLine().Trim();
        return (T)Convert.ChangeType(answer, typeof(T), CultureInfo.InvariantCulture);
    }, cancellationToken);

    public void Dispose() => _port.Dispose();
}
