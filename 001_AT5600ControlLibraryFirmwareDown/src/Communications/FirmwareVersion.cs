using System;

namespace AT5600ControlLibrary.Communications;

/// <summary>
/// A firmware version <c>major.minor.build</c> of either the main code or the bootloader.
/// Versions compare by their numbers only.
/// </summary>
public sealed class FirmwareVersion : IComparable<FirmwareVersion>
{
    public int Major { get; }
    public int Minor { get; }
    public int Build { get; }
    /// <summary>
    /// Indicates whether this is the version of the bootloader rather than of the main code.
    /// </summary>
    public bool IsBootloader { get; }

    public FirmwareVersion(int major, int minor, int build, bool isBootloader)
    {
        Major = major;
        Minor = minor;
        Build = build;
        IsBootloader = isBootloader;
    }

    public int CompareTo(FirmwareVersion other) =>
        Major != other.Major ? Major.CompareTo(other.Major) : Minor != other.Minor ? Minor.CompareTo(other.Minor) : Build.CompareTo(other.Build);

    public static bool operator >=(FirmwareVersion left, FirmwareVersion right) => left.CompareTo(right) >= 0;
    public static bool operator <=(FirmwareVersion left, FirmwareVersion right) => left.CompareTo(right) <= 0;
}
