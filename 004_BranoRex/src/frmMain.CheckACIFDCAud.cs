/*
 * Collects the terminal names used by a run's audited tests into two de-duplicated lists, one for
 * the IR, HPDC and HPAC tests and one for the X-type tests. High-voltage tests contribute every
 * name in each terminal entry's semicolon-separated Used string. X tests contribute their high and
 * low terminal names. Audits of any other test type are skipped. Both lists are fields shared with
 * the rest of the form, and this method only appends to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Model;
using Model.Enums;
using Model.TestProgram;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// A name already in a list is not added again, so repeated calls keep each list free of
        /// duplicates and in first-seen order. Each Contains check is a linear scan of the list.
        /// </summary>
        private void CheckACIFDCAud(List<TestTakenAudit> lsAud)
        {
            for (int i = 0; i < lsAud.Count; i++)
            {
                if (lsAud[i].EnmTestType == EnumTestType.IR)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        // Split keeps empty pieces, so "A;B;" yields A, B and an empty string, and
                        // the empty string is collected too.
                        foreach (var v in lsAud[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (lsTerminalsHighVoltageTest.Contains(v) == false)
                                lsTerminalsHighVoltageTest.Add(v);
                        }
                    }
                }

                else if (lsAud[i].EnmTestType == EnumTestType.HPDC)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        foreach (var v in lsAud[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (lsTerminalsHighVoltageTest.Contains(v) == false)
                                lsTerminalsHighVoltageTest.Add(v);
                        }
                    }
                }

                else if (lsAud[i].EnmTestType == EnumTestType.HPAC)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        foreach (var v in lsAud[i].Test.Terminals[k].Used.Split(';'))
                        {
                            if (lsTerminalsHighVoltageTest.Contains(v) == false)
                                lsTerminalsHighVoltageTest.Add(v);
                        }
                    }
                }

                else if (lsAud[i].EnmTestType == EnumTestType.LSBX
                    || lsAud[i].EnmTestType == EnumTestType.LPBX
                    || lsAud[i].EnmTestType == EnumTestType.ZBX
                    || lsAud[i].EnmTestType == EnumTestType.MAGX
                    || lsAud[i].EnmTestType == EnumTestType.WATX
                    || lsAud[i].EnmTestType == EnumTestType.STRX)
                {
                    // For these six types the pair is read from the Terminals collection itself
                    // rather than from each entry, so each audit adds at most two names.
                    string strTo = lsAud[i].Test.Terminals.HighTerminal;
                    string strFrom = lsAud[i].Test.Terminals.LowTerminal;

                    // The high and low names are checked separately, so a test whose two terminals
                    // share a name adds it once.
                    if (lsTerminalsXTest.Contains(strTo) == false)
                        lsTerminalsXTest.Add(strTo);

                    if (lsTerminalsXTest.Contains(strFrom) == false)
                        lsTerminalsXTest.Add(strFrom);
                }

                else if (lsAud[i].EnmTestType == EnumTestType.VOCX)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        // Each entry's terminal pair goes into the X-test list, the same list
                        // the other X tests fill.
                        string strTo = lsAud[i].Test.Terminals[k].HighTerminal;
                        string strFrom = lsAud[i].Test.Terminals[k].LowTerminal;

                        if (lsTerminalsXTest.Contains(strTo) == false)
                            lsTerminalsXTest.Add(strTo);

                        if (lsTerminalsXTest.Contains(strFrom) == false)
                            lsTerminalsXTest.Add(strFrom);
                    }
                }
            }
        }
    }
}
