/*
 * Gathers the terminal names used by the tests of the general, audit and diagnostic lists.
 * GetTerminals reads four terminal properties from each test object by reflection and passes each
 * value to AddTerminals. AddTerminals works through lists and compound terminal shapes until it
 * reaches single names for AddTerminal. Names collect in the shared lsTerminals field.
 */
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.TestType.Interface;
using Service;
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
    /// <summary>
    /// The name of every terminal the tests of the three lists use, each once: the high, low and
    /// common terminal of each pair, the optional terminal, and the ';'-separated used terminals
    /// of a terminal list. frmMain checks each against the schematic's node numbers.
    /// </summary>
    public List<string> GetTerminals()
    {
      // The list is replaced on every call, so a repeated call does not append to an earlier
      // result.
      lsTerminals = new List<string>();
      var tests = GlobalVariableService.TestTakenListGeneral.Select(x => (object)x.Test)
        .Concat(GlobalVariableService.TestTakenListAudit.Select(x => (object)x.Test))
        .Concat(GlobalVariableService.TestTakenListDiagnostic.Select(x => (object)x.Test));
      foreach (object test in tests)
        foreach (string part in new[] { "Terminals", "TerminalAvailableAndUsed", "InputTerminalWithCommon", "OutputTerminal" })
          AddTerminals(test?.GetType().GetProperty(part)?.GetValue(test));
      return lsTerminals;
    }

    private void AddTerminals(object terminal)
    {
      switch (terminal)
      {
        case IEnumerable<ITerminal> terminals:
          foreach (ITerminal item in terminals)
            AddTerminals(item);
          break;
        // This must stay before ITerminalHighAndLow, which would also match it and leave
        // CommonTerminal out.
        case ITerminalHighAndLowWithCommon withCommon:
          AddTerminal(withCommon.HighTerminal);
          AddTerminal(withCommon.LowTerminal);
          AddTerminal(withCommon.CommonTerminal);
          break;
        case ITerminalHighAndLow highAndLow:
          AddTerminal(highAndLow.HighTerminal);
          AddTerminal(highAndLow.LowTerminal);
          break;
        case ITerminal2HighAndLowWithOptional twoPairs:
          // Each pair is a high/low terminal, so the recursion ends in one of the two cases above.
          AddTerminals(twoPairs.Terminal1);
          AddTerminals(twoPairs.Terminal2);
          AddTerminal(twoPairs.OptionalTerminal?.Value);
          break;
        case ITerminalAvailableAndUsed availableAndUsed:
          // A Used value of "A;B" adds "A" then "B".
          foreach (string name in (availableAndUsed.Used ?? "").Split(';'))
            AddTerminal(name);
          break;
      }
    }
  }
}
