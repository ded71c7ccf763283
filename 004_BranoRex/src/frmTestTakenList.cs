/*
 * Form that only runs its designer layout, exposing a public docked list box for callers to fill.
 */
using System.Windows.Forms;

#pragma warning disable CS0169
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'ListBox.ListBox()' is unsupported on: 'tvos', 'maccatalyst'

namespace BranoRex
{
  public partial class frmTestTakenList : Form
  {
    public frmTestTakenList()
    {
      InitializeComponent();
    }
  }
}
