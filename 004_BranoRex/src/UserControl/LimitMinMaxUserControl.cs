/*
 * Edits an ILimitMinMax as a mode selector over five rows (nominal, negative error, positive
 * error, minimum, maximum), of which only the rows for the chosen mode are shown.
 * Initialize_ILimit builds every row once and hooks ShowRows to the mode and nominal unit boxes,
 * so changing either relays the rows without rebuilding them. GetLimitMinMax reads back only the
 * rows of the current mode. SetMeasureValues fills nominal, minimum and maximum together.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Minimum/maximum limits. The limit mode picks the rows shown: "%" and "+/-" a nominal value
    /// with its negative and positive error, "&gt;&lt;" a minimum and a maximum, "&gt;" a minimum,
    /// "&lt;" a maximum.
    /// </summary>
    public partial class LimitMinMaxUserControl : System.Windows.Forms.UserControl
    {
        public ILimitMinMax LimitMinMax { get; set; }
        private ComboBox _mode;
        private TextBox _nominal, _negative, _positive, _minimum, _maximum;
        private ComboBox _nominalUnit, _minimumUnit, _maximumUnit;
        private Label _negativeUnit, _positiveUnit;
        /// <summary>
        /// Each inner array holds one row's label, text box and unit control. The rows go 0
        /// nominal, 1 negative, 2 positive, 3 minimum, 4 maximum, and ShowRows relies on that
        /// order.
        /// </summary>
        private Control[][] _rows;

        public LimitMinMaxUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ILimit(ILimitMinMax limit, string testType)
        {
            LimitMinMax = limit;
            gbLimit.Text = limit.Label;
            UserControlRows.AddLabel(gbLimit, "Limit", 15, UserControlRows.FirstRow);
            // When no choice box comes back, a ComboBox never added to gbLimit keeps the stored
            // mode. _mode.Text then still works in ShowRows and GetLimitMinMax.
            _mode = UserControlRows.AddChoices(gbLimit, limit.LimitOptionValue, 200, UserControlRows.FirstRow, 80)
                ?? new ComboBox { Text = limit.LimitOptionValue.OptionValue };
            // The error rows get no unit box; Row gives each an empty label in the unit column
            // instead.
            _rows = new[]
            {
                Row("Nominal Value", limit.Nominal, limit.NominalUnit, out _nominal, out _nominalUnit),
                Row("Negative Error", limit.Negative, null, out _negative, out _),
                Row("Positive Error", limit.Positive, null, out _positive, out _),
                Row("Minimum Value", limit.Minimum, limit.MinimumUnit, out _minimum, out _minimumUnit),
                Row("Maximum Value", limit.Maximum, limit.MaximumUnit, out _maximum, out _maximumUnit),
            };
            // These are those empty labels; ShowRows writes the error unit into them.
            _negativeUnit = (Label)_rows[1].Last();
            _positiveUnit = (Label)_rows[2].Last();
            _mode.SelectedIndexChanged += (sender, e) => ShowRows();
            if (_nominalUnit != null)
            {
                // Under "+/-" the errors are shown in the nominal unit, so a change of that unit
                // must relabel them.
                _nominalUnit.SelectedIndexChanged += (sender, e) => ShowRows();
            }

            ShowRows();
            // Leaves room for the mode row and at most three shown rows, plus 5 pixels.
            Height = UserControlRows.FirstRow + 4 * UserControlRows.RowHeight + 5;
        }

        /// <summary>
        /// Writes the rows of the chosen mode into the limit. Out of measurement mode each value
        /// is checked: against the range of its unit, the errors of "%" between 0 and 99.99, those
        /// of "+/-" not negative, and a minimum below its maximum.
        /// </summary>
        public ILimitMinMax GetLimitMinMax(bool measurementMode)
        {
            string mode = _mode.Text;
            LimitMinMax.LimitOptionValue.OptionValue = mode;
            // These two modes return here and leave the stored minimum and maximum untouched.
            if (mode == "%" || mode == "+/-")
            {
                LimitMinMax.Nominal = float.Parse(_nominal.Text);
                LimitMinMax.NominalUnit.OptionValue = _nominalUnit?.Text ?? LimitMinMax.NominalUnit.OptionValue;
                LimitMinMax.Negative = float.Parse(_negative.Text);
                LimitMinMax.Positive = float.Parse(_positive.Text);
                if (!measurementMode)
                {
                    Validate("Nominal Value", LimitMinMax.Nominal, LimitMinMax.NominalUnit);
                    if (mode == "%")
                    {
                        // The negative error goes through Math.Abs, so it may be typed with or
                        // without a minus sign; the positive one gets no such allowance.
                        InputValidationService.ValidateInput_GtE0_Lt100("Negative Error", Math.Abs(LimitMinMax.Negative));
                        InputValidationService.ValidateInput_GtE0_Lt100("Positive Error", LimitMinMax.Positive);
                    }
                    else
                    {
                        InputValidationService.ValidatePositiveInput("Negative Error", Math.Abs(LimitMinMax.Negative));
                        InputValidationService.ValidatePositiveInput("Positive Error", LimitMinMax.Positive);
                    }
                }

                return LimitMinMax;
            }

            // ">" reads only the minimum and "<" only the maximum; "><" or any other text reads
            // both.
            if (mode != "<")
            {
                LimitMinMax.Minimum = float.Parse(_minimum.Text);
                LimitMinMax.MinimumUnit.OptionValue = _minimumUnit?.Text ?? LimitMinMax.MinimumUnit.OptionValue;
                if (!measurementMode)
                {
                    Validate("Minimum Value", LimitMinMax.Minimum, LimitMinMax.MinimumUnit);
                }
            }

            if (mode != ">")
            {
                LimitMinMax.Maximum = float.Parse(_maximum.Text);
                LimitMinMax.MaximumUnit.OptionValue = _maximumUnit?.Text ?? LimitMinMax.MaximumUnit.OptionValue;
                if (!measurementMode)
                {
                    Validate("Maximum Value", LimitMinMax.Maximum, LimitMinMax.MaximumUnit);
                }
            }

            // Compares the two bounds, each with its own unit, only under "><".
            if (mode == "><" && !measurementMode)
            {
                InputValidationService.ValidateInputIfMinIsLessThanMax(LimitMinMax.Label, LimitMinMax.Minimum, LimitMinMax.MinimumUnit.OptionValue,
                    LimitMinMax.Maximum, LimitMinMax.MaximumUnit.OptionValue);
            }

            return LimitMinMax;
        }

        /// <summary>
        /// Fills the limits from a trial reading in base units: the nominal value for "%" and
        /// "+/-", otherwise a band of 10% about the reading.
        /// </summary>
        public void SetMeasureValues(string measureValue, EnumTestType testType)
        {
            float reading = float.Parse(measureValue);
            // Min and Max keep low below high for negative readings too: -5 gives low -5.5 and
            // high -4.5.
            float low = Math.Min(reading * 0.9f, reading * 1.1f), high = Math.Max(reading * 0.9f, reading * 1.1f);
            // All three are written whatever the mode, so switching mode later finds values
            // already in place.
            _nominal.Text = UserControlRows.InUnit(reading, _nominalUnit?.Text ?? LimitMinMax.NominalUnit.OptionValue);
            _minimum.Text = UserControlRows.InUnit(low, _minimumUnit?.Text ?? LimitMinMax.MinimumUnit.OptionValue);
            _maximum.Text = UserControlRows.InUnit(high, _maximumUnit?.Text ?? LimitMinMax.MaximumUnit.OptionValue);
        }

        /// <summary>
        /// Adds the row at y 0, since ShowRows sets every row's Top, and returns its label, text
        /// box and unit control.
        /// </summary>
        private Control[] Row(string label, float value, IOption unit, out TextBox textBox, out ComboBox unitBox)
        {
            Label labelControl = UserControlRows.AddLabel(gbLimit, label, 15, 0);
            textBox = UserControlRows.AddTextBox(gbLimit, value.ToString(), 200, 0, label: label);
            unitBox = unit == null ? null : UserControlRows.AddChoices(gbLimit, unit, 285, 0);
            if (unit == null)
            {
                UserControlRows.AddLabel(gbLimit, "", 285, 0);
            }

            // Without a unit box the unit is the label just added.
            return new[] { labelControl, textBox, unitBox ?? gbLimit.Controls[gbLimit.Controls.Count - 1] };
        }

        /// <summary>
        /// Shows the rows of the chosen mode one under another; the errors are in % for "%" and in
        /// the nominal unit for "+/-".
        /// </summary>
        private void ShowRows()
        {
            string mode = _mode.Text;
            // Holds one flag per entry of _rows. "%" and "+/-" show rows 0-2, ">" row 3, "<" row
            // 4, and "><" or anything else rows 3 and 4.
            bool[] shown = mode == "%" || mode == "+/-" ? new[] { true, true, true, false, false }
                : new[] { false, false, false, mode != "<", mode != ">" };
            // Slot 0 holds the mode selector, so shown rows start at 1. A hidden row takes the
            // next free slot without advancing it. Under "><" the minimum is placed at FirstRow +
            // RowHeight and the maximum at FirstRow + 2 * RowHeight.
            int row = 1;
            for (int i = 0; i < _rows.Length; i++)
            {
                foreach (Control control in _rows[i])
                {
                    control.Visible = shown[i];
                    // Labels are set 3 pixels lower than the other controls of their row.
                    control.Top = UserControlRows.FirstRow + row * UserControlRows.RowHeight + (control is Label ? 3 : 0);
                }

                row += shown[i] ? 1 : 0;
            }

            _negativeUnit.Text = _positiveUnit.Text = mode == "%" ? "%" : (_nominalUnit?.Text ?? LimitMinMax.NominalUnit.OptionValue);
        }

        private static void Validate(string label, float value, IOption unit)
        {
            // Values whose unit has no range are not checked.
            if (unit.Range1 != null)
            {
                InputValidationService.ValidateInputRange(label, unit.Range1, unit.OptionValue, value);
            }
        }
    }
}
