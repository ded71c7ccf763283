using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace BranoRex
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      // Both cultures are pinned to en-US so that number parsing, such as float.Parse in the
      // compensation control, does not depend on the machine's locale.
      Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en-US");
      Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
      // Worker threads take the default cultures, so they are pinned too.
      CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("en-US");

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Service.GlobalVariableService.Initialize();

      if (args != null && args.Length > 0)
      {
        Application.Run(new frmMain(args[0]));
      }
      else
      {
        Application.Run(new frmMain(""));
      }
    }
  }
}
