using System;
using System.Windows.Forms;

namespace Service.Compensation
{
    /// <summary>
    /// Covers frmMeasurementDialogue while a measurement runs: a progress bar, or one of the
    /// compensation prompts with one or two buttons. The dialogue's worker thread shows a prompt
    /// through Invoke and then polls the answer, so the poll methods read only a field and never
    /// touch a control.
    /// </summary>
    public partial class ProgressBarOverlay : UserControl
    {
        /// <summary>
        /// -1 while the shown prompt is unanswered, otherwise the value of the button pressed.
        /// </summary>
        private volatile int _answer = -1;
        private int _firstButtonAnswer;
        private int _secondButtonAnswer;

        public ProgressBarOverlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text shown above the progress bar.
        /// </summary>
        public string ActionText
        {
            get => lblAction.Text;
            set => lblAction.Text = value;
        }

        /// <summary>
        /// The bar's value, 0 to 100, also shown as a percentage.
        /// </summary>
        public int ProgressValue
        {
            set
            {
                progressBar.Value = value;
                lblPercent.Text = $"{value}%";
            }
        }

        public void ShowProgressBar()
        {
            progressBar.Visible = true;
            lblPercent.Visible = true;
            lblAction.Visible = true;
            lblMessage.Visible = false;
            btnFirst.Visible = false;
            btnSecond.Visible = false;
        }

        public void ShowShortCircuit()
        {
            ShowPrompt("Short circuit the fixture terminals, then press OK to run the short circuit compensation.", "OK", 1, "Cancel", 0);
        }

        public void ShowShortCircuitFailed()
        {
            ShowPrompt("Short circuit compensation failed.", "Retry", 0, "Cancel", 1);
        }

        public void ShowOpenCircuit()
        {
            ShowPrompt("Open the fixture terminals, then press OK to run the open circuit compensation.", "OK", 1, "Cancel", 0);
        }

        public void ShowOpenCircuitFailed()
        {
            ShowPrompt("Open circuit compensation failed.", "Retry", 0, "Cancel", 1);
        }

        public void ShowNone()
        {
            ShowPrompt("The tester has no compensation to run for this test.", "OK", 1, null, 0);
        }

        public void ShowNoComp()
        {
            ShowPrompt(Properties.Resources.CompensationNotPerform, "OK", 1, null, 0);
        }

        public void ShowPass()
        {
            ShowPrompt("Compensation completed.", "OK", 1, null, 0);
        }

        /// <summary>
        /// 1 when OK was pressed, 0 for Cancel, -1 while unanswered.
        /// </summary>
        public int OkCancelSc() => _answer;

        public int OkCancelOc() => _answer;

        /// <summary>
        /// 1 when Cancel was pressed, which ends the step as failed; 0 for Retry; -1 while
        /// unanswered.
        /// </summary>
        public int RetrySc() => _answer;

        public int RetryOc() => _answer;

        /// <summary>
        /// True once the operator has acknowledged the shown message.
        /// </summary>
        public bool None() => _answer == 1;

        public bool NoComp() => _answer == 1;

        public bool Pass() => _answer == 1;

        /// <summary>
        /// Shows a message with its buttons and clears the previous answer. A null second text
        /// leaves a single button.
        /// </summary>
        private void ShowPrompt(string message, string firstText, int firstAnswer, string secondText, int secondAnswer)
        {
            _answer = -1;
            lblMessage.Text = message;
            btnFirst.Text = firstText;
            _firstButtonAnswer = firstAnswer;
            btnSecond.Text = secondText ?? "";
            _secondButtonAnswer = secondAnswer;

            progressBar.Visible = false;
            lblPercent.Visible = false;
            lblAction.Visible = false;
            lblMessage.Visible = true;
            btnFirst.Visible = true;
            btnSecond.Visible = secondText != null;
            Show();
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            _answer = _firstButtonAnswer;
        }

        private void btnSecond_Click(object sender, EventArgs e)
        {
            _answer = _secondButtonAnswer;
        }
    }
}
