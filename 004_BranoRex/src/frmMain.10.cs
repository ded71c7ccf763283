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
        /// Adds to lsTerminalsHighVoltageTest and lsTerminalsXTest without clearing them, so
        /// terminals from earlier calls stay. Each list keeps a terminal once. An empty lsAud adds
        /// nothing.
        /// </summary>
        private void CheckACIFDCAud(List<TestTakenAudit> lsAud)
        {
            for (int i = 0; i < lsAud.Count; i++)
            {
                if (lsAud[i].EnmTestType == EnumTestType.CONT_IR_CONNECTION_IR_TEST)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        // Used lists several terminals separated by ';', so "H1;H2" adds H1 and
                        // H2. An empty Used splits into one empty string, which is added too.
                        foreach (var v in lsAud[i].Test.Terminals[k].Used.Split(';'))
                        {
                            // The Contains check keeps the list free of duplicates. It scans the
                            // whole list each time.
                            if (lsTerminalsHighVoltageTest.Contains(v) == false)
                                lsTerminalsHighVoltageTest.Add(v);
                        }
                    }
                }

                else if (lsAud[i].EnmTestType == EnumTestType.CONT_DCR_CONNECTION_DCR_TEST)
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

                else if (lsAud[i].EnmTestType == EnumTestType.CONT_HV_CONNECTION_HV_TEST)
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

                else if (lsAud[i].EnmTestType == EnumTestType.X_TEST
                    || lsAud[i].EnmTestType == EnumTestType.X_IR_TEST
                    || lsAud[i].EnmTestType == EnumTestType.X_DCR_TEST
                    || lsAud[i].EnmTestType == EnumTestType.X_HV_TEST
                    || lsAud[i].EnmTestType == EnumTestType.X_LV_TEST
                    || lsAud[i].EnmTestType == EnumTestType.ISO_TEST) // Exclude exclusion test in continuity pad(from exclusion test pad only).
                {
                    // These tests take one high/low pair from the Terminals collection itself, not
                    // from each entry.
                    string strTo = lsAud[i].Test.Terminals.HighTerminal;
                    string strFrom = lsAud[i].Test.Terminals.LowTerminal;

                    // Both ends are recorded. If the high and low terminal are equal, it is added
                    // once.
                    if (lsTerminalsXTest.Contains(strTo) == false)
                        lsTerminalsXTest.Add(strTo);

                    if (lsTerminalsXTest.Contains(strFrom) == false)
                        lsTerminalsXTest.Add(strFrom);
                }

                else if (lsAud[i].EnmTestType == EnumTestType.CONT_LV_CONNECTION_LV_TEST)
                {
                    for (int k = 0; k < lsAud[i].Test.Terminals.Count; k++)
                    {
                        // Each entry's terminal pair goes into the exclusion list, the same list
                        // the exclusion tests fill.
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
