/*
 * Holds the terminal choices of a test as property bags. TerminalInputAndOutput and
 * TerminalHighAndLowWithCommon inherit the label, high and low terminals and note from
 * TerminalHighAndLow and add their own fields.
 */
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    public class TerminalHighAndLow : ITerminalHighAndLow
    {
        public string Label { get; set; }
        public string HighTerminal { get; set; }
        public string LowTerminal { get; set; }
        public string Note { get; set; }
    }

    public class TerminalInputAndOutput : TerminalHighAndLow, ITerminalInputAndOutput
    {
        public TextValue TextValue { get; set; }
        public IOption OptionUnitValue { get; set; }
    }

    public class TerminalHighAndLowWithCommon : TerminalHighAndLow, ITerminalHighAndLowWithCommon
    {
        public string CommonTerminal { get; set; }
    }

    /// <summary>
    /// Two separate high/low pairs behind the interface, both null until assigned, plus an optional
    /// terminal.
    /// </summary>
    public class Terminal2HighAndLowWithOptional : ITerminal2HighAndLowWithOptional
    {
        public string Label { get; set; }
        public ITerminalHighAndLow Terminal1 { get; set; }
        public ITerminalHighAndLow Terminal2 { get; set; }
        public TextStringValue OptionalTerminal { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Available and Used are plain strings, and nothing here checks one against the other.
    /// </summary>
    public class TerminalAvailableAndUsed : ITerminalAvailableAndUsed
    {
        public string Label { get; set; }
        public string Available { get; set; }
        public string Used { get; set; }
        public string Note { get; set; }
    }
}
