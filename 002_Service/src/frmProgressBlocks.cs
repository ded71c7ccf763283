/*
 * A progress form: setting ProgressValue writes a percentage label and then the bar, whose Value
 * throws outside its range. Cancel copies the Canceled delegate before raising it, so an
 * unsubscribe in between cannot null it.
 */
using System;
using System.Windows.Forms;

namespace Service
{
    public partial class frmProgress : Form
    {
        public frmProgress()
        {
            InitializeComponent();
        }

        public event EventHandler<EventArgs> Canceled;
        public int ProgressValue
        {
            set
            {
                lblPercent.Text = $"{value}%";
                this.progressBar1.Value = value;
            }
        }
        private void Cancel(object sender, EventArgs e)
        {
            var localCanceled = Canceled;
            localCanceled?.Invoke(this, e);
        }
    }
}
