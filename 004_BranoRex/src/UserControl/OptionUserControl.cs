/*
 * Shows an option's ';'-separated choices as radio buttons in one line and writes the checked one
 * back into the same IOption. Initialize_IOption must run first, since GetOption reads Option and
 * the buttons it adds.
 */
using Model.TestType.Interface;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// One choice among an option's choices, as radio buttons: the polarity (IPolarity) or the
    /// measurement (IMeasurement) of a test.
    /// </summary>
    public partial class OptionUserControl : System.Windows.Forms.UserControl
    {
        public IOption Option { get; set; }

        public OptionUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IOption(string label, IOption option)
        {
            Option = option;
            gbOption.Text = label;
            int x = 15;
            foreach (string choice in option.OptionChoices.Split(';'))
            {
                var radioButton = new RadioButton { Text = choice, Location = new Point(x, 18), Checked = choice == option.OptionValue };
                // Each button is as wide as its measured text plus 25 pixels, and the next one
                // starts 10 pixels past its right edge.
                radioButton.Size = new Size(TextRenderer.MeasureText(choice, Font).Width + 25, 20);
                gbOption.Controls.Add(radioButton);
                x = radioButton.Right + 10;
            }
        }

        public IOption GetOption()
        {
            RadioButton chosen = gbOption.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            // If no button is checked, as when OptionValue matched no choice, the stored value
            // stays.
            Option.OptionValue = chosen?.Text ?? Option.OptionValue;
            return Option;
        }
    }
}
