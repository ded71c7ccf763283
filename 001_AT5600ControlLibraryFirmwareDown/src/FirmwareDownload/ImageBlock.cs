using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace AT5600ControlLibrary.FirmwareDownload;

/// <summary>
/// A run of 16-bit words of a firmware image that starts at a word address of the device.
/// </summary>
internal sealed class ImageBlock
{
    /// <summary>
    /// The value of a word of erased flash memory.
    /// </summary>
    public const ushort ERASED = 0xFFFF;

    private readonly ushort[] _words;

    public ImageBlock(int startAddress, ushort[] words)
    {
        StartAddress = startAddress;
        _words = words;
    }

    /// <summary>
    /// The word address of the first word.
    /// </summary>
    public int StartAddress { get; }
    /// <summary>
    /// The number of words.
    /// </summary>
    public int Count => _words.Length;

    /// <summary>
    /// Reads the words from <paramref name="startAddress"/> to <paramref name="endAddress"/> (inclusive, at most
    /// <paramref name="count"/>) out of the data lines of a firmware file. A data line is an eight-digit hexadecimal
    /// word address, a <c>:</c>, and four hexadecimal digits per word; words no line gives stay <see cref="ERASED"/>.
    /// </summary>
    public static ImageBlock ReadImageBlock(string[] lines, int count, int endAddress, int startAddress)
    {
        ushort[] words = Enumerable.Repeat(ERASED, count).ToArray();
        foreach (string line in lines)
        {
            if (line.Length < 9 || line[8] != ':' || !int.TryParse(line.Substring(0, 8), NumberStyles.AllowHexSpecifier, null, out int address))
                continue;
            for (int i = 9; i + 4 <= line.Length; i += 4, address++)
            {
                if (address >= startAddress && address <= endAddress && address - startAddress < count)
                    words[address - startAddress] = Convert.ToUInt16(line.Substring(i, 4), 16);
            }
        }
        return new(startAddress, words);
    }

    /// <summary>
    /// The CRC-16/CCITT-FALSE (polynomial 0x1021, initial 0xFFFF) of the words, high byte first; the tester answers
    /// <c>:MEM:FLA:CHK?</c> with the same.
    /// </summary>
    public int GetCRC16()
    {
        int crc = 0xFFFF;
        foreach (ushort word in _words)
            for (int bit = 15; bit >= 0; bit--)
                crc = (crc >> 15 ^ word >> bit & 1) != 0 ? (crc << 1 ^ 0x1021) & 0xFFFF : crc << 1 & 0xFFFF;
        return crc;
    }

    /// <summary>
    /// The words as four hexadecimal digits each, as <c>:MEM:FLA</c> sends them.
    /// </summary>
    public string AsHex()
    {
        StringBuilder hex = new(Count * 4);
        foreach (ushort word in _words)
            hex.Append(word.ToString("X4"));
        return hex.ToString();
    }

    /// <summary>
    /// Cuts this block at every address that is a multiple of <paramref name="size"/>, so no piece crosses such a boundary.
    /// </summary>
    public IEnumerable<ImageBlock> DivideBlock(int size)
    {
        for (int start = 0; start < Count;)
        {
            int length = Math.Min(Count - start, size - (StartAddress + start) % size);
            yield return Slice(start, length);
            start += length;
        }
    }

    /// <summary>
    /// Leaves out every run of at least <paramref name="minimumGap"/> <see cref="ERASED"/> words, which an erased
    /// memory already holds, and returns the pieces in between.
    /// </summary>
    public IEnumerable<ImageBlock> Prune(int minimumGap)
    {
        int start = 0;
        while (start < Count)
        {
            int end = start, erased = 0;
            // Extend the piece until a long enough run of erased words (or the end) follows it.
            while (end + erased < Count && erased < minimumGap)
            {
                if (_words[end + erased] == ERASED)
                    erased++;
                else
                {
                    end += erased + 1;
                    erased = 0;
                }
            }
            if (end > start)
                yield return Slice(start, end - start);
            start = end + erased;
            while (start < Count && _words[start] == ERASED)
                start++;
        }
    }

    private ImageBlock Slice(int start, int length) => new(StartAddress + start, _words.Skip(start).Take(length).ToArray());
}
