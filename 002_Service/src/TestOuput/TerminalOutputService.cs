using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Collections.Generic;
using System.Text;

namespace Service.TestOuput
{
    /// <summary>
    /// Terminal text for the editor's lists; a high/low pair is two columns joined by
    /// GlobalVariableService.ColumnSeparator.
    /// </summary>
    public class TerminalOutputService
    {
        /// <summary>
        /// The resistance of each terminal pair in list order (input, then output), one field
        /// each. The value is held in base units, so 2000 is written "2.0000k".
        /// </summary>
        public static string ITerminalInputAndOutputMeasureOutput(List<ITerminalInputAndOutput> terminals)
        {
            StringBuilder builder = new StringBuilder();
            foreach (ITerminalInputAndOutput terminal in terminals)
            {
                builder.Append($", {terminal.TextValue.Value.ToString().ToBetween1And999()}");
            }

            return builder.ToString();
        }

        public static string TerminalHighAndLowUIOutput(ITerminalHighAndLow terminal)
        {
            return $"{Environment.NewLine}\t{terminal.Label} High: {terminal.HighTerminal}{GlobalVariableService.ColumnSeparator}{terminal.Label} Low: {terminal.LowTerminal}";
        }

        public static string TerminalHighAndLowWithCommonUIOutput(ITerminalHighAndLowWithCommon terminal)
        {
            return TerminalHighAndLowUIOutput(terminal) + $"{Environment.NewLine}\t{terminal.Label} Common: {terminal.CommonTerminal}";
        }

        /// <summary>
        /// The pair, then its resistance with the unit of its option, for example "Source
        /// resistance: 600Ohm".
        /// </summary>
        public static string TerminalInputAndOutputUIOutput(ITerminalInputAndOutput terminal)
        {
            return TerminalHighAndLowUIOutput(terminal) + $"{Environment.NewLine}\t{terminal.TextValue.Label}: {terminal.TextValue.Value.ToString().ToBetween1And999UI()}{terminal.OptionUnitValue.OptionValue}";
        }

        /// <summary>
        /// The group's label, its two pairs and, when set, the optional terminal.
        /// </summary>
        public static string Terminal2HighAndLowWithOptionalUIOutput(ITerminal2HighAndLowWithOptional terminal)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append($"{Environment.NewLine}\t{terminal.Label}:");
            builder.Append(TerminalHighAndLowUIOutput(terminal.Terminal1));
            builder.Append(TerminalHighAndLowUIOutput(terminal.Terminal2));
            if (!string.IsNullOrWhiteSpace(terminal.OptionalTerminal.Value))
            {
                builder.Append($"{Environment.NewLine}\t{terminal.OptionalTerminal.Label}: {terminal.OptionalTerminal.Value}");
            }

            return builder.ToString();
        }

        /// <summary>
        /// The used terminals, which are held separated by ';', listed with ", ".
        /// </summary>
        public static string TerminalAvailableAndUsedUIOutput(ITerminalAvailableAndUsed terminal)
        {
            return $"{Environment.NewLine}\t{terminal.Label}: {(terminal.Used ?? "").Replace(";", ", ")}";
        }
    }
}
