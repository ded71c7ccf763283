/*
 * Builds one row per limit object of an ILimitAny: a text box for its value and, where offered, a
 * choice of unit. It then writes the edited rows back into the same objects. _values and _units
 * are filled by Initialize_ILimit in step with the indices of LimitsObjects. GetLimitAny and
 * SetMeasureValues therefore need it to run first, and need that list unchanged in between.
 */
using Model.Enums;
using Model.TestType.Interface;
using Service;
using System;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Limits of any kind: one row per limit object with its value and unit.
    /// </summary>
    public partial class LimitAnyUserControl : System.Windows.Forms.UserControl
    {
        public ILimitAny LimitAny { get; set; }
        private TextBox[] _values;
        /// <summary>
        /// An entry here may be null. GetLimitAny then keeps the option's stored OptionValue, and
        /// SetMeasureValues uses that value instead.
        /// </summary>
        private ComboBox[] _units;

        public LimitAnyUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ILimit(ILimitAny limit, string testType)
        {
            LimitAny = limit;
            gbLimit.Text = limit.Label;
            int count = limit.LimitsObjects.Count;
            _values = new TextBox[count];
            _units = new ComboBox[count];
            for (int i = 0; i < count; i++)
            {
                ILimitObject limitObject = limit.LimitsObjects[i];
                int y = UserControlRows.FirstRow + i * UserControlRows.RowHeight;
                UserControlRows.AddLabel(gbLimit, limitObject.LimitLabel, 15, y);
                _values[i] = UserControlRows.AddTextBox(gbLimit, limitObject.LimitValue.ToString(), 200, y, label: limitObject.LimitLabel);
                _units[i] = UserControlRows.AddChoices(gbLimit, limitObject.Option, 285, y);
            }

            // Fits the control to its rows plus 5 pixels. With no limit objects, only FirstRow + 5
            // is left.
            Height = UserControlRows.FirstRow + count * UserControlRows.RowHeight + 5;
        }

        /// <summary>
        /// Out of measurement mode each value is checked against the range of its limit.
        /// </summary>
        public ILimitAny GetLimitAny(bool measurementMode)
        {
            for (int i = 0; i < _values.Length; i++)
            {
                ILimitObject limitObject = LimitAny.LimitsObjects[i];
                // float.Parse throws FormatException on text that is not a number, and the rows
                // before it have already been written back by then.
                limitObject.LimitValue = float.Parse(_values[i].Text);
                if (_units[i] != null)
                {
                    limitObject.Option.OptionValue = _units[i].Text;
                }

                if (!measurementMode && limitObject.Option.Range1 != null)
                {
                    InputValidationService.ValidateInputRange(limitObject.LimitLabel, limitObject.Option.Range1, limitObject.Option.OptionValue, limitObject.LimitValue);
                }
            }

            return LimitAny;
        }

        /// <summary>
        /// A minimum or lower limit is set 10% below a trial reading (base units), any other
        /// limit 10% above it.
        /// </summary>
        public void SetMeasureValues(string measureValue, EnumTestType testType)
        {
            float reading = float.Parse(measureValue);
            for (int i = 0; i < _values.Length; i++)
            {
                string label = LimitAny.LimitsObjects[i].LimitLabel ?? "";
                // A null label counts as an upper limit.
                bool lower = label.StartsWith("Minimum") || label.StartsWith("Lower");
                // Min and Max keep a lower limit below the reading even when the reading is
                // negative. For 10, a lower limit gets 9 and an upper one 11; for -10 they get -11
                // and -9.
                float value = lower ? Math.Min(reading * 0.9f, reading * 1.1f) : Math.Max(reading * 0.9f, reading * 1.1f);
                _values[i].Text = UserControlRows.InUnit(value, _units[i]?.Text ?? LimitAny.LimitsObjects[i].Option.OptionValue);
            }
        }
    }
}
