/*
 * Lays out one control per terminal part of a test, flowing left to right and wrapping when a part
 * would pass the group box's width, and keeps the controls in _parts in that order. GetTerminals
 * walks _parts in the same order, writes each control back into its model and stops at the first
 * refused part. It then takes the terminal lists two at a time, checks each pair against each
 * other and gives both a shared Available. OptionalGroup nests two pair controls and one more
 * drop-down for parts that combine them.
 */
using Model.Enums;
using Model.Schematic;
using Model.TestType.Interface;
using Service;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The terminal parts of a test with several of them, two to a row: high/low pairs,
    /// terminals chosen from a list, and GBAL's groups of two pairs with an optional 2nd energised
    /// high terminal.
    /// </summary>
    public partial class TerminalListUserControl : System.Windows.Forms.UserControl
    {
        public List<Winding> Windings { get; set; }
        /// <summary>
        /// Holds the created parts in layout order; GetTerminals relies on this order to pair the
        /// terminal lists.
        /// </summary>
        private readonly List<Control> _parts = new List<Control>();

        public TerminalListUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_ITerminals(IEnumerable<object> terminals, List<Winding> windings)
        {
            Windings = windings ?? new List<Winding>();
            int x = 5, y = 18, rowHeight = 0;
            foreach (object terminal in terminals)
            {
                Control part = Create(terminal);
                if (!(part is OptionalGroup))
                {
                    // Pairs and lists take half the inner width. At the designer width of 526 that
                    // is (526 - 15) / 2 = 255, so two fit side by side, while an OptionalGroup
                    // keeps its fixed width of 515.
                    part.Width = (gbTerminals.Width - 15) / 2;
                }

                // At width 526 the first part sits at x = 5 and the second at 265 (265 + 255 = 520
                // fits). A third would reach 780, so it moves to x = 5 one row lower, down by the
                // tallest height in the row just closed.
                if (x + part.Width > gbTerminals.Width)
                {
                    x = 5;
                    y += rowHeight;
                    rowHeight = 0;
                }

                part.Location = new Point(x, y);
                gbTerminals.Controls.Add(part);
                _parts.Add(part);
                x += part.Width + 5;
                rowHeight = Math.Max(rowHeight, part.Height);
            }

            Height = y + rowHeight + 5;
        }

        /// <summary>
        /// Writes the controls into the terminal parts. isError is set, and the parts after it are
        /// left as they were, when a pair is refused; terminals chosen from lists go in pairs
        /// (high, low), whose windings must differ, and each pair's Available is what neither
        /// list uses.
        /// </summary>
        public void GetTerminals(out bool isError, EnumTestType testType)
        {
            isError = false;
            var lists = new List<ITerminalAvailableAndUsed>();
            foreach (Control part in _parts)
            {
                if (part is TerminalHighAndLowUserControl pair)
                {
                    pair.GetTerminalHighAndLow(out isError, testType);
                }
                else if (part is TerminalAvailableAndUsedUserControl list)
                {
                    // Lists are only read here; their cross-checks run after the loop, once every
                    // part has been accepted.
                    lists.Add(list.GetTerminalAvailableAndUsed());
                }
                else
                {
                    isError = ((OptionalGroup)part).Get(testType);
                }

                if (isError)
                {
                    return;
                }
            }

            // With an odd number of lists, the last one has no partner and is skipped.
            for (int i = 0; i + 1 < lists.Count; i += 2)
            {
                List<string> high = Split(lists[i].Used), low = Split(lists[i + 1].Used);
                InputValidationService.ValidateTerminalUsedIntersection(Windings, high, low, testType);
                // Both lists of a pair get the same Available: windings A, B, C, D with high using
                // A and low using B give "C;D".
                lists[i].Available = lists[i + 1].Available = string.Join(";", Windings.Select(w => w.Value).Distinct().Except(high).Except(low));
            }
        }

        private Control Create(object terminal)
        {
            switch (terminal)
            {
                case ITerminalHighAndLow pair:
                    var pairControl = new TerminalHighAndLowUserControl();
                    pairControl.Initialize_ITerminal(pair, Windings);
                    return pairControl;
                case ITerminalAvailableAndUsed list:
                    var listControl = new TerminalAvailableAndUsedUserControl();
                    listControl.Initialize_ITerminal(list, Windings);
                    return listControl;
                default:
                    // A part that is neither a pair nor a list must be an
                    // ITerminal2HighAndLowWithOptional, or the cast throws. A pair is tested
                    // first, so an object that is both gets the pair control.
                    return new OptionalGroup((ITerminal2HighAndLowWithOptional)terminal, Windings);
            }
        }

        private static List<string> Split(string names) => (names ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();

        /// <summary>
        /// Two pairs side by side and the optional terminal below them.
        /// </summary>
        private class OptionalGroup : Panel
        {
            private readonly ITerminal2HighAndLowWithOptional _terminal;
            private readonly TerminalHighAndLowUserControl _pair1 = new TerminalHighAndLowUserControl();
            private readonly TerminalHighAndLowUserControl _pair2 = new TerminalHighAndLowUserControl { Left = 260 };
            private readonly ComboBox _optional;

            public OptionalGroup(ITerminal2HighAndLowWithOptional terminal, List<Winding> windings)
            {
                _terminal = terminal;
                // Each pair's box title joins the group's label and the pair's own label.
                _pair1.Initialize_ITerminal(terminal.Terminal1, windings, $"{terminal.Label} {terminal.Terminal1.Label}");
                _pair2.Initialize_ITerminal(terminal.Terminal2, windings, $"{terminal.Label} {terminal.Terminal2.Label}");
                // The widths are set after initialising, which sizes only the height. _pair2
                // starts at Left 260, leaving a 5-pixel gap, and the optional row goes just below
                // _pair1.
                _pair1.Width = _pair2.Width = 255;
                int y = _pair1.Height + 3;
                UserControlRows.AddLabel(this, terminal.OptionalTerminal.Label, 10, y);
                _optional = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(180, y), Size = new Size(120, 21), Name = "cboOptional" };
                // The empty first item means no optional terminal, and a null stored value selects
                // it.
                _optional.Items.Add("");
                _optional.Items.AddRange(windings.Select(w => w.Value).Distinct().ToArray());
                _optional.SelectedItem = terminal.OptionalTerminal.Value ?? "";
                Controls.AddRange(new Control[] { _pair1, _pair2, _optional });
                Size = new Size(515, y + 28);
            }

            /// <summary>
            /// True when a pair, or an optional terminal that is one of the pairs', is refused.
            /// </summary>
            public bool Get(EnumTestType testType)
            {
                _pair1.GetTerminalHighAndLow(out bool isError, testType);
                if (!isError)
                {
                    _pair2.GetTerminalHighAndLow(out isError, testType);
                }

                // The optional choice is written even when a pair was refused. It is checked only
                // when both pairs passed and a terminal was chosen, and then against the four high
                // and low names.
                _terminal.OptionalTerminal.Value = _optional.Text;
                if (!isError && _optional.Text != "")
                {
                    InputValidationService.ValidateOptionalTerminalValue(_pair1.TerminalNames().Concat(_pair2.TerminalNames()).ToList(), _optional.Text, out isError);
                }

                return isError;
            }
        }
    }
}
