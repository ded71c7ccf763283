/*
 * Shows an impedance as two fixed rows, real then imaginary, each with a label, a text box and an
 * "Ohm" label, and writes them back. Initialize_IReferenceImpedance must run first: it keeps the
 * model object and the two text boxes that GetReferenceImpedance later parses into it, and it sets
 * the height to fit both rows.
 */
using Model.TestType.Interface;
using Service;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The reference impedance: its real and imaginary parts in Ohm.
    /// </summary>
    public partial class ReferenceImpedanceUserControl : System.Windows.Forms.UserControl
    {
        public IReferenceImpedance ReferenceImpedance { get; set; }
        private TextBox _real;
        private TextBox _imaginary;

        public ReferenceImpedanceUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IReferenceImpedance(IReferenceImpedance referenceImpedance)
        {
            ReferenceImpedance = referenceImpedance;
            gbReferenceImpedance.Text = referenceImpedance.Label;
            _real = Row("Real", referenceImpedance.Real, 0);
            _imaginary = Row("Imaginary", referenceImpedance.Imaginary, 1);
            // Two rows take FirstRow plus two RowHeights, with 5 pixels below the second.
            Height = UserControlRows.FirstRow + 2 * UserControlRows.RowHeight + 5;
        }

        /// <summary>
        /// Both parts are held in Ohm and checked against their ranges.
        /// </summary>
        public IReferenceImpedance GetReferenceImpedance()
        {
            // float.Parse throws on text that is not a number. Real is already written when
            // Imaginary fails to parse, and no range is checked then.
            ReferenceImpedance.Real = float.Parse(_real.Text);
            ReferenceImpedance.RealOptionValue.OptionValue = "Ohm";
            ReferenceImpedance.Imaginary = float.Parse(_imaginary.Text);
            ReferenceImpedance.ImaginaryOptionValue.OptionValue = "Ohm";
            Validate("Real", ReferenceImpedance.Real, ReferenceImpedance.RealOptionValue.Range1);
            Validate("Imaginary", ReferenceImpedance.Imaginary, ReferenceImpedance.ImaginaryOptionValue.Range1);
            return ReferenceImpedance;
        }

        /// <summary>
        /// Row 0 sits at FirstRow and row 1 one RowHeight below it. The columns match the parameter
        /// rows (15, 200, 285).
        /// </summary>
        private TextBox Row(string label, float value, int row)
        {
            int y = UserControlRows.FirstRow + row * UserControlRows.RowHeight;
            UserControlRows.AddLabel(gbReferenceImpedance, label, 15, y);
            TextBox textBox = UserControlRows.AddTextBox(gbReferenceImpedance, value.ToString(), 200, y, label: label);
            UserControlRows.AddLabel(gbReferenceImpedance, "Ohm", 285, y);
            return textBox;
        }

        /// <summary>
        /// A part whose option has no Range1 is accepted as it is.
        /// </summary>
        private static void Validate(string label, float value, Range range)
        {
            if (range != null)
            {
                InputValidationService.ValidateInputRange(label, range, "Ohm", value);
            }
        }
    }
}
