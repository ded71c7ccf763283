/*
 * Modal prompt that stores the typed part name in PartName only when OK is pressed; Cancel closes
 * and leaves PartName unchanged.
 */
using System;
using System.Windows.Forms;

namespace BranoRex
{
  public partial class ServerUploadEnterPartName : Form
  {
    public string PartName { get; set; } = "";
    public ServerUploadEnterPartName()
    {
      InitializeComponent();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      PartName = txtPartName.Text;

      this.DialogResult = DialogResult.OK;
      Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}
