/*
 * Edits one of three ratio limits as stacked rows. Each Initialize_ILimit overload appends rows in
 * a fixed order, and the matching get method reads them back by index, so a get method works only
 * after its own overload has run. The XY overload gives 0 X, 1 Y and 2-3 errors; the nominal ratio
 * one gives 0 ratio and 1-2 errors; the turns one gives 0 primary, 1 secondary, 2-3 errors, then
 * 4-7 the turns and their tolerances. Only the turns overload adds a mode selector, and ShowRows
 * then puts rows 0-3 or 4-7 into the same four slots.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Ratio limits: X and Y resistances (ILimitMatchingXYResistance), a nominal ratio
    /// (ILimitMatchingNominalRatio), or a turns ratio given as primary:secondary or as the turns of
    /// each side (ILimitPrimarySecondaryRatioAndTurns); each with its errors.
    /// </summary>
    public partial class LimitRatioUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds whichever limit was initialized. Each get method casts it to its own interface and
        /// throws InvalidCastException on another kind.
        /// </summary>
        public ILimit Limit { get; set; }
        /// <summary>
        /// _values, _units and _rows are parallel lists with one entry per Row call. A _units entry
        /// is null where the row has no unit box.
        /// </summary>
        private readonly List<TextBox> _values = new List<TextBox>();
        private readonly List<ComboBox> _units = new List<ComboBox>();
        private readonly List<Control[]> _rows = new List<Control[]>();
        /// <summary>
        /// Stays null unless the turns overload ran; Row and SetMeasureValues test it to tell.
        /// </summary>
        private ComboBox _mode;

        public LimitRatioUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ILimit(ILimitMatchingXYResistance limit)
        {
            Limit = limit;
            gbLimit.Text = limit.Label;
            Row("X Resistance", limit.XResistance, limit.XResistanceUnit);
            Row("Y Resistance", limit.YResistance, limit.YResistanceUnit);
            Errors(limit.NegativeErrorPercent, limit.PositiveErrorPercent);
        }

        public void Initialize_ILimit(ILimitMatchingNominalRatio limit)
        {
            Limit = limit;
            gbLimit.Text = limit.Label;
            Row("Nominal Ratio(X/Y)", limit.NominalRatio, null);
            Errors(limit.NegativeError, limit.PositiveError);
        }

        /// <summary>
        /// "%" shows the ratio primary:secondary and its errors, "#" the turns of each side with
        /// their tolerance.
        /// </summary>
        public void Initialize_ILimit(ILimitPrimarySecondaryRatioAndTurns limit)
        {
            Limit = limit;
            gbLimit.Text = limit.Label;
            UserControlRows.AddLabel(gbLimit, "Limit", 15, UserControlRows.FirstRow);
            // The selector takes slot 0, so Row places every following row one slot lower.
            _mode = UserControlRows.AddChoices(gbLimit, limit.LimitOptionValue, 200, UserControlRows.FirstRow, 80);
            Row("Primary", limit.Primary, null);
            Row("Secondary", limit.Secondary, null);
            Errors(limit.NegativeErrorPercent, limit.PositiveErrorPercent);
            Row("Primary Turns", limit.PrimaryTurns, null);
            Row("Primary Turns +/-", limit.PrimaryTurnsPosNeg, null);
            Row("Secondary Turns", limit.SecondaryTurns, null);
            Row("Secondary Turns +/-", limit.SecondaryTurnsPosNeg, null);
            // Row first lays the eight rows out in sequence; ShowRows then stacks the two groups
            // into the same four slots.
            _mode.SelectedIndexChanged += (sender, e) => ShowRows();
            ShowRows();
        }

        /// <summary>
        /// Out of measurement mode: each resistance within its range, X/Y between 0.001 and
        /// 1000, the errors between 0 and 99.99.
        /// </summary>
        public ILimitMatchingXYResistance GetLimitMatchingXYResistance(bool measurementMode)
        {
            var limit = (ILimitMatchingXYResistance)Limit;
            limit.XResistance = Value(0);
            // Without a unit box the stored unit stays.
            limit.XResistanceUnit.OptionValue = _units[0]?.Text ?? limit.XResistanceUnit.OptionValue;
            limit.YResistance = Value(1);
            limit.YResistanceUnit.OptionValue = _units[1]?.Text ?? limit.YResistanceUnit.OptionValue;
            limit.NegativeErrorPercent = Value(2);
            limit.PositiveErrorPercent = Value(3);
            if (!measurementMode)
            {
                Validate("X Resistance", limit.XResistance, limit.XResistanceUnit);
                Validate("Y Resistance", limit.YResistance, limit.YResistanceUnit);
                // The X/Y check receives each resistance with its unit, after each was checked
                // against its own range.
                InputValidationService.XYResultsValidate(limit.Label, limit.XResistance, limit.XResistanceUnit.OptionValue, limit.YResistance, limit.YResistanceUnit.OptionValue);
                ValidateErrors(limit.NegativeErrorPercent, limit.PositiveErrorPercent);
            }

            return limit;
        }

        /// <summary>
        /// C2's nominal ratio lies between 0.001 and 1000, the others' between 0.0001 and 10000.
        /// </summary>
        public ILimitMatchingNominalRatio GetLimitMatchingNominalRatio(bool measurementMode, EnumTestType testType)
        {
            var limit = (ILimitMatchingNominalRatio)Limit;
            limit.NominalRatio = Value(0);
            limit.NegativeError = Value(1);
            limit.PositiveError = Value(2);
            if (!measurementMode)
            {
                if (testType == EnumTestType.C2)
                {
                    InputValidationService.NominalRatioValidateC2(limit.Label, limit.NominalRatio);
                }
                else
                {
                    InputValidationService.NominalRatioValidate(limit.Label, limit.NominalRatio);
                }

                ValidateErrors(limit.NegativeError, limit.PositiveError);
            }

            return limit;
        }

        public ILimitPrimarySecondaryRatioAndTurns GetLimitPrimarySecondaryRatioAndTurns(bool measurementMode)
        {
            var limit = (ILimitPrimarySecondaryRatioAndTurns)Limit;
            limit.LimitOptionValue.OptionValue = _mode.Text;
            // "#" reads rows 4-7 and leaves the ratio and errors as stored. Any other text reads
            // rows 0-3 and leaves the turns as stored.
            if (_mode.Text == "#")
            {
                limit.PrimaryTurns = Value(4);
                limit.PrimaryTurnsPosNeg = Value(5);
                limit.SecondaryTurns = Value(6);
                limit.SecondaryTurnsPosNeg = Value(7);
                if (!measurementMode)
                {
                    InputValidationService.ValidatePositiveInput("Primary Turns", limit.PrimaryTurns);
                    InputValidationService.ValidatePositiveInput("Primary Turns +/-", limit.PrimaryTurnsPosNeg);
                    InputValidationService.ValidatePositiveInput("Secondary Turns", limit.SecondaryTurns);
                    InputValidationService.ValidatePositiveInput("Secondary Turns +/-", limit.SecondaryTurnsPosNeg);
                }
            }
            else
            {
                limit.Primary = Value(0);
                limit.Secondary = Value(1);
                limit.NegativeErrorPercent = Value(2);
                limit.PositiveErrorPercent = Value(3);
                if (!measurementMode)
                {
                    InputValidationService.ValidatePositiveInput("Primary", limit.Primary);
                    InputValidationService.ValidatePositiveInput("Secondary", limit.Secondary);
                    ValidateErrors(limit.NegativeErrorPercent, limit.PositiveErrorPercent);
                }
            }

            return limit;
        }

        /// <summary>
        /// A trial reading (base units) fills the first value shown: the X resistance, the
        /// nominal ratio, the primary of the ratio or the primary turns.
        /// </summary>
        public void SetMeasureValues(string measureValue, EnumTestType testType)
        {
            // Under "#", row 4 holds the primary turns; otherwise row 0 is the first value of
            // every kind. A row without a unit box passes an empty unit text.
            int first = _mode != null && _mode.Text == "#" ? 4 : 0;
            _values[first].Text = UserControlRows.InUnit(float.Parse(measureValue), _units[first]?.Text ?? "");
        }

        private void Row(string label, float value, IOption unit, string unitText = "")
        {
            // Rows stack by count, one slot lower when a mode selector exists. For example, the
            // third row of the turns limit lands at FirstRow + 3 * RowHeight.
            int y = UserControlRows.FirstRow + (_rows.Count + (_mode == null ? 0 : 1)) * UserControlRows.RowHeight;
            Label labelControl = UserControlRows.AddLabel(gbLimit, label, 15, y);
            // The label passed for the text box drops "(X/Y)" and turns "+/-" into "Tolerance", so
            // "Primary Turns +/-" becomes "Primary Turns Tolerance".
            TextBox textBox = UserControlRows.AddTextBox(gbLimit, value.ToString(), 200, y, label: label.Replace("+/-", "Tolerance").Replace("(X/Y)", ""));
            ComboBox unitBox = unit == null ? null : UserControlRows.AddChoices(gbLimit, unit, 285, y);
            // A row without unit shows unitText in the unit column: "%" for errors, empty
            // otherwise.
            Label unitLabel = unitBox == null && unit == null ? UserControlRows.AddLabel(gbLimit, unitText, 285, y) : null;
            _values.Add(textBox);
            _units.Add(unitBox);
            // The third control is null only if a unit was given but no choice box came back;
            // ShowRows skips it.
            _rows.Add(new Control[] { labelControl, textBox, (Control)unitBox ?? unitLabel });
            // Grows the control with each row; ShowRows later sets a fixed height.
            Height = y + UserControlRows.RowHeight + 5;
        }

        private void Errors(float negative, float positive)
        {
            Row("Negative Error", negative, null, "%");
            Row("Positive Error", positive, null, "%");
        }

        /// <summary>
        /// The rows of the chosen mode (0-3 for "%", 4-7 for "#") one under another.
        /// </summary>
        private void ShowRows()
        {
            bool turns = _mode.Text == "#";
            for (int i = 0; i < _rows.Count; i++)
            {
                // Rows 4 and up show only under "#", the rest only otherwise. i % 4 puts both
                // groups into slots 1-4, so row 5 (primary turns +/-) lands in slot 2, like row 1.
                bool shown = (i >= 4) == turns;
                int row = 1 + (i % 4);
                foreach (Control control in _rows[i])
                {
                    if (control == null)
                    {
                        continue;
                    }

                    control.Visible = shown;
                    control.Top = UserControlRows.FirstRow + row * UserControlRows.RowHeight + (control is Label ? 3 : 0);
                }
            }

            // Leaves room for the mode row and four rows, plus 5 pixels.
            Height = UserControlRows.FirstRow + 5 * UserControlRows.RowHeight + 5;
        }

        /// <summary>
        /// float.Parse throws FormatException on non-numeric text, and the values read before it
        /// are already stored in the limit.
        /// </summary>
        private float Value(int row) => float.Parse(_values[row].Text);

        private static void Validate(string label, float value, IOption unit)
        {
            if (unit.Range1 != null)
            {
                InputValidationService.ValidateInputRange(label, unit.Range1, unit.OptionValue, value);
            }
        }

        /// <summary>
        /// The negative error is checked by its absolute value, so it may carry a minus sign.
        /// </summary>
        private static void ValidateErrors(float negative, float positive)
        {
            InputValidationService.ValidateInput_GtE0_Lt100("Negative Error", System.Math.Abs(negative));
            InputValidationService.ValidateInput_GtE0_Lt100("Positive Error", positive);
        }
    }
}
