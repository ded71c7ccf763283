/*
 * Lets the user move terminal names between two multi-select lists with the > and < buttons, then
 * writes both lists back as ';'-joined strings. Initialize_ITerminal fills Used from the model and
 * fills Available from the winding values not already used; it does not read the model's own
 * Available. GetTerminalAvailableAndUsed reads both lists in their current order.
 */
using Model.Schematic;
using Model.TestType.Interface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// Terminals moved from the schematic's terminals (Available) into the list the test uses
    /// (Used). Both are held as names separated by ';'.
    /// </summary>
    public partial class TerminalAvailableAndUsedUserControl : System.Windows.Forms.UserControl
    {
        public ITerminalAvailableAndUsed TerminalAvailableAndUsed { get; set; }
        private readonly ListBox _available = new ListBox { Location = new Point(10, 35), Size = new Size(95, 82), SelectionMode = SelectionMode.MultiExtended, Name = "lstAvailable" };
        private readonly ListBox _used = new ListBox { Location = new Point(150, 35), Size = new Size(95, 82), SelectionMode = SelectionMode.MultiExtended, Name = "lstUsed" };

        public TerminalAvailableAndUsedUserControl()
        {
            InitializeComponent();
            UserControlRows.AddLabel(gbTerminal, "Available", 10, 14);
            UserControlRows.AddLabel(gbTerminal, "Used", 150, 14);
            var add = new Button { Name = "btnAdd", Text = ">", Location = new Point(112, 45), Size = new Size(30, 23) };
            var remove = new Button { Name = "btnRemove", Text = "<", Location = new Point(112, 75), Size = new Size(30, 23) };
            add.Click += (sender, e) => Move(_available, _used);
            remove.Click += (sender, e) => Move(_used, _available);
            gbTerminal.Controls.AddRange(new Control[] { _available, _used, add, remove });
        }

        public void Initialize_ITerminal(ITerminalAvailableAndUsed terminal, List<Winding> windings)
        {
            TerminalAvailableAndUsed = terminal;
            gbTerminal.Text = terminal.Label;
            string[] used = Split(terminal.Used);
            _used.Items.AddRange(used);
            // Windings with values A, A, B, C and Used "C;" give Used = [C] and Available = [A,
            // B]. Duplicates are dropped, used names are left out, and null windings give an empty
            // list.
            _available.Items.AddRange((windings ?? new List<Winding>()).Select(w => w.Value).Distinct().Except(used).ToArray());
        }

        public ITerminalAvailableAndUsed GetTerminalAvailableAndUsed()
        {
            TerminalAvailableAndUsed.Used = string.Join(";", _used.Items.Cast<string>());
            TerminalAvailableAndUsed.Available = string.Join(";", _available.Items.Cast<string>());
            return TerminalAvailableAndUsed;
        }

        private static void Move(ListBox from, ListBox to)
        {
            // The selection is copied first because removing items from the source list changes
            // SelectedItems while it is being walked. Moved names go to the end of the target
            // list.
            foreach (string item in from.SelectedItems.Cast<string>().ToList())
            {
                from.Items.Remove(item);
                to.Items.Add(item);
            }
        }

        /// <summary>
        /// Null gives no names, and empty entries are dropped, so "A;;B;" yields [A, B].
        /// </summary>
        private static string[] Split(string names) => (names ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
