/*
 * Gathers terminal names from a list of diagnostic test results into two form-level lists:
 * terminals used by high-voltage tests (IR, HPDC, HPAC) go into lsTerminalsHighVoltageTest, and
 * high/low terminals of the X-type tests go into lsTerminalsXTest. Nothing is cleared here, so
 * repeated calls add to what earlier calls collected. Tests of any other type are skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Model.Enums;
using Model.TestProgram;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Walks every diagnostic once and picks the target list from its EnmTestType. A name
        /// already in a list is not added again.
        /// </summary>
        private void CheckACIFDCDiag(List<TestTakenDiagnostic> lsDiag)
        {
            for (int i = 0; i < lsDiag.Count; i++)
            {
                // The IR, HPDC and HPAC branches do identical work and differ only in which test
                // type they match.
                if (lsDiag[i].EnmTestType == EnumTestType.IR)
                {
                    for (int k = 0; k < lsDiag[i].Test.Terminals.Count; k++)
                    {
                        // Used holds several terminal names separated by semicolons. For example,
                        // "T1;T3" yields T1 and T3.
                        var used = lsDiag[i].Test.Terminals[k].Used.Split(';');

                        foreach (var terminal in used)
                        {
                            // Contains is a linear search, so each add costs time in proportion to
                            // the list's current length.
                            if (!(lsTerminalsHighVoltageTest.Contains(terminal)))
                                lsTerminalsHighVoltageTest.Add(terminal);
                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.HPDC)
                {
                    for (int k = 0; k < lsDiag[i].Test.Terminals.Count; k++)
                    {
                        var used = lsDiag[i].Test.Terminals[k].Used.Split(';');

                        foreach (var terminal in used)
                        {
                            if (!(lsTerminalsHighVoltageTest.Contains(terminal)))
                                lsTerminalsHighVoltageTest.Add(terminal);
                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.HPAC)
                {
                    for (int k = 0; k < lsDiag[i].Test.Terminals.Count; k++)
                    {
                        var used = lsDiag[i].Test.Terminals[k].Used.Split(';');

                        foreach (var terminal in used)
                        {
                            if (!(lsTerminalsHighVoltageTest.Contains(terminal)))
                                lsTerminalsHighVoltageTest.Add(terminal);
                        }
                    }
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.LSBX ||
                         lsDiag[i].EnmTestType == EnumTestType.LPBX ||
                         lsDiag[i].EnmTestType == EnumTestType.ZBX ||
                         lsDiag[i].EnmTestType == EnumTestType.MAGX ||
                         lsDiag[i].EnmTestType == EnumTestType.WATX ||
                         lsDiag[i].EnmTestType == EnumTestType.STRX)
                {
                    // For these six types, the high and low terminals are read from the Terminals
                    // collection as a whole, so each test adds at most one pair.
                    string highTerminal = lsDiag[i].Test.Terminals.HighTerminal;
                    string lowTerminal = lsDiag[i].Test.Terminals.LowTerminal;

                    if (!(lsTerminalsXTest.Contains(highTerminal)))
                        lsTerminalsXTest.Add(highTerminal);

                    if (!(lsTerminalsXTest.Contains(lowTerminal)))
                        lsTerminalsXTest.Add(lowTerminal);
                }
                else if (lsDiag[i].EnmTestType == EnumTestType.VOCX)
                {
                    // VOCX instead reads a high/low pair from every entry in Terminals.
                    for (int k = 0; k < lsDiag[i].Test.Terminals.Count; k++)
                    {
                        string highTerminal = lsDiag[i].Test.Terminals[k].HighTerminal;
                        string lowTerminal = lsDiag[i].Test.Terminals[k].LowTerminal;

                        // High and low are checked separately, so a terminal that serves as both
                        // is stored only once.
                        if (!(lsTerminalsXTest.Contains(highTerminal)))
                            lsTerminalsXTest.Add(highTerminal);

                        if (!(lsTerminalsXTest.Contains(lowTerminal)))
                            lsTerminalsXTest.Add(lowTerminal);
                    }
                }
            }
        }

    }
}
