/*
 * Builds one check box per relay object in the group box. GetRelay writes each box's state back as
 * "On" or "Off" into the relay object at the same position.
 */
using Model.TestType.Interface;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The user port relays: one check box per relay, checked for "On".
    /// </summary>
    public partial class RelayUserControl : System.Windows.Forms.UserControl
    {
        public IRelay Relay { get; set; }

        public RelayUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IRelay(IRelay relay)
        {
            Relay = relay;
            gbRelay.Text = relay.Label;
            for (int i = 0; i < relay.RelayObjects.Count; i++)
            {
                // Boxes go six to a row, 80 pixels apart: relay i = 7 goes to x = 15 + 1 * 80 =
                // 95, one RowHeight below the first row.
                gbRelay.Controls.Add(new CheckBox
                {
                    Text = relay.RelayObjects[i].Label,
                    Location = new Point(15 + i % 6 * 80, 20 + i / 6 * UserControlRows.RowHeight),
                    Size = new Size(75, 20),
                    Checked = relay.RelayObjects[i].Option.OptionValue == "On",
                });
            }
        }

        public IRelay GetRelay()
        {
            // Boxes are matched to RelayObjects by position, so gbRelay must hold only these
            // boxes, in the order they were added.
            CheckBox[] checkBoxes = gbRelay.Controls.OfType<CheckBox>().ToArray();
            for (int i = 0; i < checkBoxes.Length; i++)
            {
                Relay.RelayObjects[i].Option.OptionValue = checkBoxes[i].Checked ? "On" : "Off";
            }

            return Relay;
        }
    }
}
