namespace BranoRex.TestType
{
    /// <summary>
    /// Never shown: its auto-sized label gives the width a text takes on screen.
    /// </summary>
    public partial class frmSizeEstimate : System.Windows.Forms.Form
    {
        public frmSizeEstimate()
        {
            InitializeComponent();
        }
    }
}
