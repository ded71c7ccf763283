/*
 * Builds one row per wait object inside a group box. An object whose option has no choices becomes
 * a check box; any other becomes a label, a value box and a unit list. The three dictionaries key
 * each control by the wait object it came from, so GetWait can write edits back into those same
 * objects. Any checked box zeroes and disables every duration: ShowDuration applies this on screen
 * and GetWait applies it to the data.
 */
using Model.TestType.Interface;
using Service;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The wait: a wait object with unit choices (the duration) is a value, one without (wait
    /// for user) a check box; waiting for the user turns the duration off.
    /// </summary>
    public partial class WaitUserControl : System.Windows.Forms.UserControl
    {
        public IWait Wait { get; set; }
        private readonly Dictionary<IWaitObject, TextBox> _values = new Dictionary<IWaitObject, TextBox>();
        private readonly Dictionary<IWaitObject, ComboBox> _units = new Dictionary<IWaitObject, ComboBox>();
        private readonly Dictionary<IWaitObject, CheckBox> _flags = new Dictionary<IWaitObject, CheckBox>();

        public WaitUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IWait(IWait wait)
        {
            Wait = wait;
            gbWait.Text = wait.Label;
            int y = UserControlRows.FirstRow;
            foreach (IWaitObject waitObject in wait.WaitObjects)
            {
                if (string.IsNullOrEmpty(waitObject.Option.OptionChoices))
                {
                    // A nonzero Value shows as checked, and GetWait writes it back as 1 or 0.
                    var checkBox = new CheckBox { Text = waitObject.Label, AutoSize = true, Location = new System.Drawing.Point(15, y + 2), Checked = waitObject.Value != 0 };
                    checkBox.CheckedChanged += (sender, e) => ShowDuration();
                    gbWait.Controls.Add(checkBox);
                    _flags.Add(waitObject, checkBox);
                }
                else
                {
                    UserControlRows.AddLabel(gbWait, waitObject.Label, 15, y);
                    _values.Add(waitObject, UserControlRows.AddTextBox(gbWait, waitObject.Value.ToString(), 200, y, label: waitObject.Label));
                    // AddChoices returns null when the option has fewer than two choices, so a
                    // null entry here is expected.
                    _units.Add(waitObject, UserControlRows.AddChoices(gbWait, waitObject.Option, 285, y));
                }

                y += UserControlRows.RowHeight;
            }

            // Rows start at 20 and step 25, so two wait objects end at y = 70 and a height of 75.
            Height = y + 5;
            ShowDuration();
        }

        /// <summary>
        /// A duration is checked against its range unless it is off.
        /// </summary>
        public IWait GetWait()
        {
            bool waitForUser = _flags.Values.Any(c => c.Checked);
            foreach (var flag in _flags)
            {
                flag.Key.Value = flag.Value.Checked ? 1 : 0;
            }

            foreach (var value in _values)
            {
                IWaitObject waitObject = value.Key;
                // A null unit list keeps the option's existing value. It is set before validation
                // so that the range check sees the chosen unit.
                waitObject.Option.OptionValue = _units[waitObject]?.Text ?? waitObject.Option.OptionValue;
                waitObject.DisableDuration = waitForUser ? "DisableDuration" : "";
                // Parsing throws FormatException on non-numeric text, and it is skipped while
                // waiting for the user.
                waitObject.Value = waitForUser ? 0 : float.Parse(value.Value.Text);
                if (!waitForUser && waitObject.Option.Range1 != null)
                {
                    InputValidationService.ValidateInputRangeWait(waitObject.Label, waitObject.Option.Range1, waitObject.Option.OptionValue, waitObject.Value);
                }
            }

            return Wait;
        }

        private void ShowDuration()
        {
            bool waitForUser = _flags.Values.Any(c => c.Checked);
            foreach (TextBox textBox in _values.Values)
            {
                textBox.Enabled = !waitForUser;
            }
        }
    }
}
