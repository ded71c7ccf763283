/*
 * Edits a test's frequency list, which IFrequency holds as one semicolon-separated string.
 * Initialize_IFrequency splits that string into list entries and fills the unit choices. Add
 * parses the typed number, checks it against Range1 when one is set, and appends the number and
 * unit as one text entry. GetFrequency joins the entries back into the string and writes the
 * chosen unit into the same Frequency object it returns.
 */
using Model.TestType.Interface;
using Service;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The list of test frequencies: a frequency is added with its unit once it lies within the
    /// range, and removed by selecting it.
    /// </summary>
    public partial class FrequencyUserControl : System.Windows.Forms.UserControl
    {
        public IFrequency Frequency { get; set; }
        private readonly TextBox _value = new TextBox { Name = "txtFrequency", Location = new Point(15, 20), Size = new Size(80, 20) };
        private readonly ComboBox _unit = new ComboBox { Name = "cboUnit", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 20), Size = new Size(65, 21) };
        private readonly ListBox _frequencies = new ListBox { Name = "lstFrequencies", Location = new Point(285, 18), Size = new Size(120, 82) };

        public FrequencyUserControl()
        {
            InitializeComponent();
            var add = new Button { Name = "btnAdd", Text = "Add", Location = new Point(180, 18), Size = new Size(70, 23) };
            var remove = new Button { Name = "btnRemove", Text = "Remove", Location = new Point(180, 48), Size = new Size(70, 23) };
            add.Click += btnAdd_Click;
            remove.Click += (sender, e) => _frequencies.Items.Remove(_frequencies.SelectedItem);
            gbFrequency.Controls.AddRange(new Control[] { _value, _unit, add, remove, _frequencies });
        }

        public void Initialize_IFrequency(IFrequency frequency)
        {
            Frequency = frequency;
            gbFrequency.Text = frequency.Label;
            // Unit choices are appended to any already in the box, one per semicolon-separated
            // part.
            _unit.Items.AddRange(frequency.NewFrequencyOptionValue.OptionChoices.Split(';'));
            _unit.SelectedItem = frequency.NewFrequencyOptionValue.OptionValue;
            // A null list counts as empty, and empty parts are dropped, so "a;;b" gives the two
            // entries "a" and "b".
            _frequencies.Items.AddRange((frequency.FrequencyList ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public IFrequency GetFrequency()
        {
            // Every entry is added as a string, so the cast holds. An empty list stores an empty
            // string.
            Frequency.FrequencyList = string.Join(";", _frequencies.Items.Cast<string>());
            Frequency.NewFrequencyOptionValue.OptionValue = _unit.Text;
            return Frequency;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-numeric text makes Parse throw, which lands in the catch below, so nothing
                // is added.
                float value = float.Parse(_value.Text);
                if (Frequency.NewFrequencyOptionValue.Range1 != null)
                {
                    InputValidationService.ValidateInputRange(Frequency.Label, Frequency.NewFrequencyOptionValue.Range1, _unit.Text, value);
                }

                // The entry is the number followed directly by the unit text, so 2.5 with unit
                // text "x" becomes "2.5x". Duplicates are not checked, so the same entry can be
                // added more than once.
                _frequencies.Items.Add(value + _unit.Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
