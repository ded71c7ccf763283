/*
 * Lets the user edit a program's options in a dialog. The constructor copies each option into its
 * control, and OK copies the controls back into the same options object, then publishes it through
 * GlobalVariableService. Cancel closes without writing anything. Combo boxes hold positions, not
 * enum values, so the two arrays translate between them in both directions. EnableAql keeps the
 * AQL controls usable only when their checkboxes allow it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.ProgramOption;
using Service;

namespace BranoRex.Menu.Program
{
    public partial class frmProgramOption : Form
    {
        /// <summary>
        /// Results printing and Kelvin pre-check in the order of their combo box items.
        /// </summary>
        private readonly EnumResultsPrinting[] _resultsPrinting = { EnumResultsPrinting.Off, EnumResultsPrinting.LOG, EnumResultsPrinting.GLP };
        /// <summary>
        /// Item i of cmbKelvinPreCheckUp stands for entry i here, so the items and this array must
        /// stay in the same order.
        /// </summary>
        private readonly EnumKelvinPreCheckUp[] _kelvinPreCheckUp = { EnumKelvinPreCheckUp.KelvinDisableAll, EnumKelvinPreCheckUp.KelvinShortFailOpenPass, EnumKelvinPreCheckUp.KelvinShortPassOpenFail };

        /// <summary>
        /// Kept from construction so OK writes into the object that filled the controls.
        /// </summary>
        private readonly ProgramOption _programOption;

        /// <summary>
        /// Without options, the dialog starts from a new ProgramOption, so OK publishes fresh
        /// options filled in from the controls.
        /// </summary>
        public frmProgramOption() : this(new ProgramOption())
        {
        }

        /// <summary>
        /// The controls show the given options; they are written back only by OK.
        /// </summary>
        public frmProgramOption(ProgramOption programOption)
        {
            InitializeComponent();
            _programOption = programOption;

            HeaderOption header = programOption.HeaderOption;
            chkOperatorNumbering.Checked = header.OperatorNumbering;
            chkBatchNumbering.Checked = header.BatchNumbering;
            chkSerialNumbering.Checked = header.SerialNumbering;
            chkStopOnFail.Checked = header.StopOnFail;
            chkDateAndTime.Checked = header.DateAndTimeOnReports;
            chkSendResults.Checked = header.SendResultsToServer;
            chkSendRetryResults.Checked = header.SendRetryResultsToServer;
            chkALCError.Checked = header.ALCError;
            // IndexOf gives -1 for a value not in the array, and Math.Max turns that into the
            // first item. For example, an unlisted ResultsPrinting shows as Off.
            cmbResultsPrinting.SelectedIndex = Math.Max(0, Array.IndexOf(_resultsPrinting, header.ResultsPrinting));
            cmbKelvinPreCheckUp.SelectedIndex = Math.Max(0, Array.IndexOf(_kelvinPreCheckUp, header.KelvinPreCheckUp));

            chkAqlEnable.Checked = header.Aql.Enable;
            chkAqlNumber.Checked = header.Aql.NumberPartsEnable;
            // Setting NumericUpDown.Value above Maximum throws, so larger stored counts are
            // clipped to Maximum.
            nudAqlNumber.Value = Math.Min(nudAqlNumber.Maximum, Convert.ToDecimal(header.Aql.NumberOfParts));
            chkAqlPercent.Checked = header.Aql.PercentPartsEnable;
            nudAqlPercent.Value = Math.Min(nudAqlPercent.Maximum, Convert.ToDecimal(header.Aql.PercentOfParts));

            txtFixtureId.Text = programOption.FixtureId;
            nudRunAuditEvery.Value = Math.Min(nudRunAuditEvery.Maximum, programOption.RunAuditTestEvery);

            chkDisplayTextOnAT.Checked = programOption.CustomTextOption.DisplayTextOnAT;
            // Null entries become empty lines, and OK turns those back into "*".
            txtCustomText.Lines = programOption.CustomTextOption.Values.Select(x => x ?? "").ToArray();
            // Runs once after every checkbox is loaded, so the enabled state matches the stored
            // options.
            EnableAql();
        }

        private void EnableAql()
        {
            chkAqlNumber.Enabled = chkAqlEnable.Checked;
            chkAqlPercent.Enabled = chkAqlEnable.Checked;
            // The number box needs both checkboxes. With AQL on and the number option off, it is
            // disabled but keeps its value, and OK still saves that value.
            nudAqlNumber.Enabled = chkAqlEnable.Checked && chkAqlNumber.Checked;
            nudAqlPercent.Enabled = chkAqlEnable.Checked && chkAqlPercent.Checked;
        }

        private void chkAql_CheckedChanged(object sender, EventArgs e)
        {
            EnableAql();
        }

        /// <summary>
        /// Stores the options in GlobalVariableService.ProgramOption, where the next Save reads
        /// them. The custom text keeps as many lines as the option holds; an empty or missing line
        /// is "*", the file's placeholder, as the file keeps the lines only when all are filled.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            HeaderOption header = _programOption.HeaderOption;
            header.OperatorNumbering = chkOperatorNumbering.Checked;
            header.BatchNumbering = chkBatchNumbering.Checked;
            header.SerialNumbering = chkSerialNumbering.Checked;
            header.StopOnFail = chkStopOnFail.Checked;
            header.DateAndTimeOnReports = chkDateAndTime.Checked;
            header.SendResultsToServer = chkSendResults.Checked;
            header.SendRetryResultsToServer = chkSendRetryResults.Checked;
            header.ALCError = chkALCError.Checked;
            // The selected position indexes the array, so item 2 becomes GLP.
            header.ResultsPrinting = _resultsPrinting[cmbResultsPrinting.SelectedIndex];
            header.KelvinPreCheckUp = _kelvinPreCheckUp[cmbKelvinPreCheckUp.SelectedIndex];

            header.Aql.Enable = chkAqlEnable.Checked;
            header.Aql.NumberPartsEnable = chkAqlNumber.Checked;
            // The decimal-to-int cast drops any fraction, so 12.7 is saved as 12.
            header.Aql.NumberOfParts = (int)nudAqlNumber.Value;
            header.Aql.PercentPartsEnable = chkAqlPercent.Checked;
            header.Aql.PercentOfParts = (double)nudAqlPercent.Value;

            _programOption.FixtureId = txtFixtureId.Text;
            _programOption.RunAuditTestEvery = (int)nudRunAuditEvery.Value;

            _programOption.CustomTextOption.DisplayTextOnAT = chkDisplayTextOnAT.Checked;
            string[] values = _programOption.CustomTextOption.Values;
            for (int i = 0; i < values.Length; i++)
            {
                // With three values and text lines "A" and "", the result is "A", "*", "*". Text
                // lines beyond the array's length are dropped.
                values[i] = i < txtCustomText.Lines.Length && txtCustomText.Lines[i] != "" ? txtCustomText.Lines[i] : "*";
            }

            // Assigned only here, so Cancel or closing the window leaves the global options as
            // they were.
            GlobalVariableService.ProgramOption = _programOption;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
