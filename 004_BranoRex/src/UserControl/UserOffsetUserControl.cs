/*
 * Shows one user offset in a group box as an enable check box, a value box and a unit label; the
 * fields create these controls and the constructor adds them to the box. Initialize_UserOffset
 * must run before GetUserOffset, which writes the check box state and the parsed value back into
 * the same IUserOffset object it was given. The value is shown and read as typed, without the unit
 * conversion UserControlRows offers.
 */
using Model.TestType.Interface;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The user offset: on or off, and its value in the offset's unit.
    /// </summary>
    public partial class UserOffsetUserControl : System.Windows.Forms.UserControl
    {
        public IUserOffset UserOffset { get; set; }
        private readonly CheckBox _enable = new CheckBox { Name = "chkEnable", Text = "Enable", AutoSize = true, Location = new Point(15, 22) };
        private readonly TextBox _value = new TextBox { Name = "txtUserOffset", Location = new Point(200, 20), Size = new Size(80, 20) };
        private readonly Label _unit = new Label { AutoSize = true, Location = new Point(285, 23) };

        public UserOffsetUserControl()
        {
            InitializeComponent();
            _enable.CheckedChanged += (sender, e) => _value.Enabled = _enable.Checked;
            gbUserOffset.Controls.AddRange(new Control[] { _enable, _value, _unit });
        }

        public void Initialize_UserOffset(IUserOffset userOffset)
        {
            UserOffset = userOffset;
            gbUserOffset.Text = userOffset.Label;
            _value.Text = userOffset.UserOffsetValue?.ToString() ?? "0";
            _unit.Text = userOffset.UserOffsetValueUnit;
            _enable.Checked = userOffset.UserOffsetEnable;
            // Set directly because assigning an unchanged Checked value raises no CheckedChanged,
            // so an offset that starts off would otherwise leave the box enabled.
            _value.Enabled = _enable.Checked;
            Height = 55;
        }

        /// <summary>
        /// A user offset that is off has no value.
        /// </summary>
        public IUserOffset GetUserOffset()
        {
            UserOffset.UserOffsetEnable = _enable.Checked;
            // float.Parse throws FormatException on text that is not a number, but only when the
            // offset is on.
            UserOffset.UserOffsetValue = _enable.Checked ? float.Parse(_value.Text) : (float?)null;
            return UserOffset;
        }
    }
}
