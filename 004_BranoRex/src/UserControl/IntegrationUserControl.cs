/*
 * Shows an IIntegration as radio buttons, one per EnumIntegration value, and writes the checked
 * one back into the same object. Initialize_IIntegration must run first, because it sets
 * Integration and adds the buttons that GetIIntegration reads.
 */
using Model.Enums;
using Model.TestType.Interface;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BranoRex.UserControl
{
    /// <summary>
    /// The integration of the measurement, one radio button per EnumIntegration value.
    /// </summary>
    public partial class IntegrationUserControl : System.Windows.Forms.UserControl
    {
        public IIntegration Integration { get; set; }

        public IntegrationUserControl()
        {
            InitializeComponent();
        }

        public void Initialize_IIntegration(IIntegration integration)
        {
            Integration = integration;
            gbIntegration.Text = integration.Label;
            foreach (EnumIntegration value in Enum.GetValues(typeof(EnumIntegration)))
            {
                // Each button keeps its enum value in Tag. Its x is 15 plus 100 per step of the
                // value's number, so a value of 2 lands at 215.
                gbIntegration.Controls.Add(new RadioButton
                {
                    AutoSize = true,
                    Text = value.ToString(),
                    Tag = value,
                    Location = new Point(15 + (int)value * 100, 18),
                    Checked = value == integration.IntegrationValue,
                });
            }
        }

        public IIntegration GetIIntegration()
        {
            // The buttons share one group box, so at most one is checked. First throws
            // InvalidOperationException when none is, as when the stored value matched no enum
            // value.
            Integration.IntegrationValue = (EnumIntegration)gbIntegration.Controls.OfType<RadioButton>().First(r => r.Checked).Tag;
            return Integration;
        }
    }
}
