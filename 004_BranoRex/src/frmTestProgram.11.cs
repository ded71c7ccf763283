using System.Windows.Forms;
using Model;
using Model.Const;
using Model.Enums;
using Model.TestType.Interface;
using Service;
using Service.Channel;
using Service.Helper;
using BranoRex.TestType;
using Common = Service.Helper.Common;

#pragma warning disable CS0168 // Variable is declared but never used
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
#pragma warning disable CS8604 // Possible null reference argument.
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
#pragma warning disable CS8602 // Dereference of a possibly null reference.

namespace BranoRex
{
  public partial class frmTestProgram : Form
  {
  }
}
