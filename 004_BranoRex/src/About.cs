using System;
using System.Reflection;
using System.Windows.Forms;

namespace BranoRex
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lblName.Text = Application.ProductName;
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// The unlock of the hidden tests and Auto Program. No key is issued with this build, so
        /// nothing passes and the hidden tests stay hidden.
        /// </summary>
        public bool Pass()
        {
            return false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
