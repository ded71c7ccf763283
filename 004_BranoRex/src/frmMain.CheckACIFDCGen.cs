/*
 * Collects the distinct terminal names used by a list of general tests into two form-level lists.
 * The IR, HPDC and HPAC tests feed lsTerminalsHighVoltageTest, and the X-type tests feed
 * lsTerminalsXTest. Neither list is cleared here, so repeated calls accumulate, and the Contains
 * checks keep each name once across calls. Test types not matched by any branch are skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Model.Enums;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        private void CheckACIFDCGen(List<Model.TestProgram.TestTakenGeneral> lsGen)
        {          
            for (int i = 0; i < lsGen.Count; i++)
            {
                // The IR, HPDC and HPAC branches below run the same split-and-add loop; only the
                // test type differs.
                if (lsGen[i].EnmTestType == EnumTestType.IR)
                {
                    for (int k = 0; k < lsGen[i].Test.Terminals.Count; k++)
                    {
                        // Used holds several names joined by ';', so for "T1;T2" both names are
                        // added. An empty segment, such as the one after a trailing ';', yields ""
                        // and is added like any other name.
                        foreach (var item in lsGen[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(item))
                            {
                                lsTerminalsHighVoltageTest.Add(item);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.HPDC)
                {                
                    for (int k = 0; k < lsGen[i].Test.Terminals.Count; k++)
                    {
                        foreach (var item in lsGen[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(item))
                            {
                                lsTerminalsHighVoltageTest.Add(item);
                            }
                        }
                    } 
                }
                else if (lsGen[i].EnmTestType == EnumTestType.HPAC)
                {                   
                    // HPAC feeds the high-voltage list, as IR and HPDC do.
                    for (int k = 0; k < lsGen[i].Test.Terminals.Count; k++)
                    {
                        foreach (var item in lsGen[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (!lsTerminalsHighVoltageTest.Contains(item))
                            {
                                lsTerminalsHighVoltageTest.Add(item);
                            }
                        }
                    }
                }
                else if (lsGen[i].EnmTestType==EnumTestType.LSBX||
                lsGen[i].EnmTestType==EnumTestType.LPBX||
                lsGen[i].EnmTestType==EnumTestType.ZBX||
                lsGen[i].EnmTestType==EnumTestType.MAGX||
                lsGen[i].EnmTestType==EnumTestType.WATX||
                lsGen[i].EnmTestType==EnumTestType.STRX)
                {
                    // These six types read one high/low pair from the Terminals collection itself
                    // rather than from each element, so only that pair is recorded per test.
                    string highTerminal = lsGen[i].Test.Terminals.HighTerminal;
                    string lowTerminal = lsGen[i].Test.Terminals.LowTerminal;
                    // The high and low checks are separate, so a pair whose two names are equal
                    // adds that name only once.
                    if (!lsTerminalsXTest.Contains(highTerminal))                    
                    {
                        lsTerminalsXTest.Add(highTerminal);
                    }
                    if (!lsTerminalsXTest.Contains(lowTerminal))
                    {
                        lsTerminalsXTest.Add(lowTerminal);
                    }
                }
                else if (lsGen[i].EnmTestType == EnumTestType.VOCX)
                {
                    // VOCX instead records the high and low terminal of every element. For
                    // example, two elements (A,B) and (A,C) add A, B and C once each.
                    for (int k = 0; k < lsGen[i].Test.Terminals.Count; k++)
                    {
                        string highTerminal = lsGen[i].Test.Terminals[k].HighTerminal;
                        string lowTerminal = lsGen[i].Test.Terminals[k].LowTerminal;
                        if (!lsTerminalsXTest.Contains(highTerminal))
                        {
                            lsTerminalsXTest.Add(highTerminal);
                        }
                        if (!lsTerminalsXTest.Contains(lowTerminal))
                        {
                            lsTerminalsXTest.Add(lowTerminal);
                        }
                    }
                }
            }

        }
    }
}
