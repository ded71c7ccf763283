/*
 * Builds rows of terminal drop-down lists (High, Low and, for the extended terminal kinds, Common
 * and a value box), then copies the choices back into the model and checks them.
 * Initialize_ITerminal must come first: it stores the model and the windings that AddTerminal and
 * GetTerminalHighAndLow use. Whether _common and _value exist depends on the model's type.
 * GetTerminalHighAndLow tests the same type, so it touches those fields only when they were
 * created.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// A high and a low terminal chosen among the schematic's terminals. A terminal with a
    /// common (ITerminalHighAndLowWithCommon) gets a third choice, one with a resistance
    /// (ITerminalInputAndOutput) a value in the unit of its option.
    /// </summary>
    public partial class TerminalHighAndLowUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalHighAndLow TerminalHighAndLow { get; set; }
        public List<Winding> Windings { get; set; }
        private ComboBox _high;
        private ComboBox _low;
        private ComboBox _common;
        private TextBox _value;

        public TerminalHighAndLowUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caption, when given, replaces the terminal's label as the box title.
        /// </summary>
        public void Initialize_ITerminal(ITerminalHighAndLow terminal, List<Winding> windings, string caption = null)
        {
            TerminalHighAndLow = terminal;
            // A null list becomes empty, so the drop-downs come up with no items instead of
            // failing.
            Windings = windings ?? new List<Winding>();
            gbTerminal.Text = caption ?? terminal.Label;
            _high = AddTerminal("High", terminal.HighTerminal, 0);
            _low = AddTerminal("Low", terminal.LowTerminal, 1);
            // rows counts the rows used so far, and each optional row takes the next index. A
            // terminal with both a common and a value ends at rows = 4, giving a height of
            // FirstRow + 4 RowHeights + 5.
            int rows = 2;
            if (terminal is ITerminalHighAndLowWithCommon withCommon)
            {
                _common = AddTerminal("Common", withCommon.CommonTerminal, rows++);
            }

            if (terminal is ITerminalInputAndOutput inputAndOutput)
            {
                int y = UserControlRows.FirstRow + rows++ * UserControlRows.RowHeight;
                UserControlRows.AddLabel(gbTerminal, inputAndOutput.TextValue.Label, 10, y);
                // The value box shows the stored value passed through InUnit with the option's
                // unit, and the unit's name is shown to its right.
                _value = UserControlRows.AddTextBox(gbTerminal, UserControlRows.InUnit(inputAndOutput.TextValue.Value, inputAndOutput.OptionUnitValue.OptionValue), 120, y, 70);
                UserControlRows.AddLabel(gbTerminal, inputAndOutput.OptionUnitValue.OptionValue, 195, y);
            }

            Height = UserControlRows.FirstRow + rows * UserControlRows.RowHeight + 5;
        }

        /// <summary>
        /// isError is set when the high and low terminals are refused (empty, the same, or left
        /// on different windings after the warning); InputValidationService shows why.
        /// </summary>
        public ITerminalHighAndLow GetTerminalHighAndLow(out bool isError, EnumTestType testType)
        {
            // The model is written before validation, so it holds the new choices even when
            // isError comes back true.
            TerminalHighAndLow.HighTerminal = _high.Text;
            TerminalHighAndLow.LowTerminal = _low.Text;
            if (TerminalHighAndLow is ITerminalHighAndLowWithCommon withCommon)
            {
                withCommon.CommonTerminal = _common.Text;
            }

            if (TerminalHighAndLow is ITerminalInputAndOutput inputAndOutput)
            {
                inputAndOutput.TextValue.Value = UserControlRows.ToBase(_value.Text, inputAndOutput.OptionUnitValue.OptionValue);
                if (inputAndOutput.OptionUnitValue.Range1 != null)
                {
                    // The range check gets an empty unit and the value as stored after ToBase.
                    InputValidationService.ValidateInputRange(inputAndOutput.TextValue.Label, inputAndOutput.OptionUnitValue.Range1, "", inputAndOutput.TextValue.Value);
                }
            }

            // Only High and Low are passed to this check; Common and the value are not part of it.
            InputValidationService.ValidateTerminalValues(Windings, _high.Text, _low.Text, out isError, testType, out bool _);
            return TerminalHighAndLow;
        }

        public List<string> TerminalNames() => new List<string> { _high.Text, _low.Text };

        private ComboBox AddTerminal(string label, string value, int row)
        {
            int y = UserControlRows.FirstRow + row * UserControlRows.RowHeight;
            UserControlRows.AddLabel(gbTerminal, label, 10, y);
            var comboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Location = new System.Drawing.Point(70, y),
                Size = new System.Drawing.Size(120, 21),
                Name = "cbo" + label,
            };
            comboBox.Items.AddRange(Windings.Select(w => w.Value).Distinct().ToArray());
            // A stored name that is not among the winding values leaves no item selected, and the
            // list's Text is then empty.
            comboBox.SelectedItem = value;
            gbTerminal.Controls.Add(comboBox);
            return comboBox;
        }
    }
}
