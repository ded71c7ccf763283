namespace Model.TestType.Interface
{
    /// <summary>
    /// Any terminal part of a test; a test with no terminals (CTY) is typed with this alone.
    /// </summary>
    public interface ITerminal
    {
    }

    public interface ITerminalHighAndLow : ITerminal
    {
        string Label { get; set; }
        string HighTerminal { get; set; }
        string LowTerminal { get; set; }
        string Note { get; set; }
    }

    /// <summary>
    /// A high/low pair that also carries a value (source or load resistance) with its unit.
    /// </summary>
    public interface ITerminalInputAndOutput : ITerminalHighAndLow
    {
        TextValue TextValue { get; set; }
        IOption OptionUnitValue { get; set; }
    }

    public interface ITerminalHighAndLowWithCommon : ITerminalHighAndLow
    {
        string CommonTerminal { get; set; }
    }

    public interface ITerminal2HighAndLowWithOptional : ITerminal
    {
        string Label { get; set; }
        ITerminalHighAndLow Terminal1 { get; set; }
        ITerminalHighAndLow Terminal2 { get; set; }
        TextStringValue OptionalTerminal { get; set; }
        string Note { get; set; }
    }

    /// <summary>
    /// Terminals chosen from a list: Available and Used hold node names separated by ';'.
    /// </summary>
    public interface ITerminalAvailableAndUsed : ITerminal
    {
        string Label { get; set; }
        string Available { get; set; }
        string Used { get; set; }
        string Note { get; set; }
    }
}
