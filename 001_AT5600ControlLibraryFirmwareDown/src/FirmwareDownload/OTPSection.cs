using AT5600ControlLibrary.Communications;
using System.Threading;
using System.Threading.Tasks;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// The <c>OTP</c> section, the one-time programmable internal memory written from the bootloader.
/// It is programmed like <see cref="MainSection"/>, but it cannot be erased: the words are only written.
/// </summary>
internal class OTPSection : MainSection
{
    public OTPSection(ImageBlock data) : base(data) { }

    public override string Name => "OTP";

    protected override Task EraseAsync(IATConnection connection, ImageBlock page, CancellationToken cancellationToken) => Task.CompletedTask;
}
