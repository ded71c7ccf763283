using System;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex.ErrorCode
{
    /// <summary>
    /// Set Error Code: the colour and the code the tester shows when the selected test fails.
    /// HexColor is the colour as six hex digits (RRGGBB). Clearing Enable and closing drops the
    /// test's error code.
    /// </summary>
    public partial class frmErrorCode : Form
    {
        public string HexColor { get; set; }
        public string ErrorCode { get; set; }
        public bool Enable { get; set; }

        /// <summary>
        /// A test with no error code yet: red, no code.
        /// </summary>
        public frmErrorCode(bool enable) : this("FF0000", "", enable)
        {
        }

        public frmErrorCode(string hexColor, string errorCode, bool enable)
        {
            InitializeComponent();
            HexColor = hexColor;
            ErrorCode = errorCode;
            Enable = enable;
            chkEnable.Checked = enable;
            txtErrorCode.Text = errorCode;
            pnlColor.BackColor = ColorTranslator.FromHtml("#" + hexColor);
            ShowEnable();
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            Enable = chkEnable.Checked;
            ShowEnable();
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            using (var colorDialog = new ColorDialog { Color = pnlColor.BackColor })
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    pnlColor.BackColor = colorDialog.Color;
                }
            }
        }

        /// <summary>
        /// With Enable set, the code must be given and hold no comma (the [Error Codes] line is
        /// comma separated); without it the dialog closes as cancelled.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Enable)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            string errorCode = txtErrorCode.Text.Trim();
            if (errorCode == "" || errorCode.Contains(","))
            {
                MessageBox.Show(@"Enter an error code without commas.", @"Error Code", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            ErrorCode = errorCode;
            Color color = pnlColor.BackColor;
            HexColor = $"{color.R:X2}{color.G:X2}{color.B:X2}";
            DialogResult = DialogResult.OK;
        }

        private void ShowEnable()
        {
            txtErrorCode.Enabled = btnColor.Enabled = Enable;
        }
    }
}
