using Model.TestType.Interface;
using Service.Helper;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The rows the test user controls build from the parts of a test, as
    /// CompensationAnyUserControl does: a label, a value box and, when the option offers choices,
    /// a unit box, one row every 25 px.
    /// </summary>
    internal static class UserControlRows
    {
        public const int RowHeight = 25;
        public const int FirstRow = 20;

        public static Label AddLabel(Control parent, string text, int x, int y)
        {
            var label = new Label { AutoSize = true, Text = text, Location = new Point(x, y + 3) };
            parent.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// The box is named "txt" and the letters and digits of its label.
        /// </summary>
        public static TextBox AddTextBox(Control parent, string text, int x, int y, int width = 80, string label = "")
        {
            var textBox = new TextBox { Name = "txt" + new string(label.Where(char.IsLetterOrDigit).ToArray()), Text = text, Location = new Point(x, y), Size = new Size(width, 20) };
            parent.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// A drop-down list of the option's choices with its value selected, or null when the
        /// option offers fewer than two choices (its unit is then shown as a label).
        /// </summary>
        public static ComboBox AddChoices(Control parent, IOption option, int x, int y, int width = 65)
        {
            string[] choices = (option?.OptionChoices ?? "").Split(';').Where(c => c != "").ToArray();
            if (choices.Length < 2)
            {
                AddLabel(parent, choices.Length == 1 ? choices[0] : option?.OptionValue, x, y);
                return null;
            }

            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x, y), Size = new Size(width, 21) };
            comboBox.Items.AddRange(choices);
            comboBox.SelectedItem = option.OptionValue;
            parent.Controls.Add(comboBox);
            return comboBox;
        }

        /// <summary>
        /// The value shown in the unit of its option, for values held in base units.
        /// </summary>
        public static string InUnit(float baseValue, string unit) => Conversion.ToUnit(baseValue, Output.GetUnitPrefix(unit)).ToString();

        public static float ToBase(string text, string unit) => Conversion.ToBase(float.Parse(text), Output.GetUnitPrefix(unit));
    }
}
