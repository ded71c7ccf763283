using Model.TestType.Interface;
using Service;
using System;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The test parameters: one row per parameter object with its value and, when it offers
    /// several units, its unit. Choosing "Auto" leaves the value to the tester.
    /// </summary>
    public partial class ParameterUserControl : System.Windows.Forms.UserControl
    {
        public IParameter Parameter { get; set; }
        private TextBox[] _values;
        private ComboBox[] _units;

        public ParameterUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A note given here replaces the parameter's own note.
        /// </summary>
        public void Initialize_Parameters(IParameter parameter, string note, string testType)
        {
            Parameter = parameter;
            gbParameter.Text = parameter.Label;
            int count = parameter.ParametersObjects.Count;
            _values = new TextBox[count];
            _units = new ComboBox[count];
            for (int i = 0; i < count; i++)
            {
                IParameterObject parameterObject = parameter.ParametersObjects[i];
                int y = UserControlRows.FirstRow + i * UserControlRows.RowHeight;
                UserControlRows.AddLabel(gbParameter, parameterObject.ParameterLabel, 15, y);
                _values[i] = UserControlRows.AddTextBox(gbParameter, parameterObject.ParameterValue.ToString(), 200, y, label: parameterObject.ParameterLabel);
                _units[i] = UserControlRows.AddChoices(gbParameter, parameterObject.Option, 285, y);
                if (_units[i] != null)
                {
                    int row = i;
                    _units[i].SelectedIndexChanged += (sender, e) => ShowAuto(row);
                    ShowAuto(row);
                }
            }

            lblNote.Text = string.IsNullOrEmpty(note) ? parameter.Note : note;
            lblNote.Top = UserControlRows.FirstRow + count * UserControlRows.RowHeight + 3;
            Height = lblNote.Top + (string.IsNullOrEmpty(lblNote.Text) ? 5 : 20);
        }

        /// <summary>
        /// Writes the rows into the parameter objects and checks each value against the range of
        /// its unit: Range2, where there is one, bounds a signal given as a current.
        /// </summary>
        public IParameter GetParameter()
        {
            for (int i = 0; i < _values.Length; i++)
            {
                IParameterObject parameterObject = Parameter.ParametersObjects[i];
                if (_units[i] != null)
                {
                    parameterObject.Option.OptionValue = _units[i].Text;
                }

                if (IsAuto(parameterObject.Option.OptionValue))
                {
                    parameterObject.ParameterValue = 0;
                    continue;
                }

                parameterObject.ParameterValue = float.Parse(_values[i].Text);
                Range range = parameterObject.Option.Range2 != null && InputValidationService.GetUnit(parameterObject.Option.OptionValue) == "A"
                    ? parameterObject.Option.Range2 : parameterObject.Option.Range1;
                if (range != null)
                {
                    InputValidationService.ValidateInputRange(parameterObject.ParameterLabel, range, parameterObject.Option.OptionValue, parameterObject.ParameterValue);
                }
            }

            return Parameter;
        }

        private void ShowAuto(int row)
        {
            bool auto = IsAuto(_units[row].Text);
            _values[row].Enabled = !auto;
            if (auto)
            {
                _values[row].Text = "";
            }
        }

        private static bool IsAuto(string unit) => string.Equals(unit, "Auto", StringComparison.OrdinalIgnoreCase);
    }
}
