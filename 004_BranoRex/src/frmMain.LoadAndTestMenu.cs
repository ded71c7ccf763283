/*
 * Loads a test program into the editor's shared state and handles the menu commands that change
 * it. LoadResults builds a TestProgramService from the FileOut string. It copies the fixture,
 * custom text, external source, header flags and audit interval into GlobalVariableService,
 * imports the schematic into the schematic editor, replaces the general, audit and diagnostic test
 * lists, and then initialises the test program form. The edit, insert and delete handlers work on
 * whichever list matches the test program form's selected tab. Delete then renumbers error codes
 * across all three lists as one sequence. UnsaveChanges compares the form's Output() with the
 * FileOutput that LoadResults stores, so LoadResults must run before UnsaveChanges.
 */
using SchematicDraw;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SchematicDefinition;
using Service;
using BranoRex.Schematics;
using BranoRex.Schematics.Setup;
using Model.Enums;
using Model.TestProgram;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Rebuilds the global program state from FileOut. Each section of the service is applied
        /// only when it is non-null, so a missing section leaves the earlier global value in place.
        /// The three test lists are the exception: a missing listing replaces its list with an
        /// empty one.
        /// </summary>
        public void LoadResults(string FileOut)
        {
            // Set create new XML file for external source
            CreateXMLFile createXML = new CreateXMLFile();

            string fileOut = FileOut;
            TestProgramService testProgramService = new TestProgramService(fileOut);

            if (testProgramService.Fixture != null)
            {
                GlobalVariableService.ProgramOption.FixtureId = testProgramService.Fixture.Value;
            }
            if (testProgramService.CustomTextOption != null)
            {
                GlobalVariableService.ProgramOption.CustomTextOption.Values = testProgramService.CustomTextOption.Values;
                GlobalVariableService.ProgramOption.CustomTextOption.DisplayTextOnAT = testProgramService.CustomTextOption.DisplayTextOnAT;
            }
            if (testProgramService.ExternalSource != null)
            {
                // The global ExternalSource object is updated field by field rather than replaced.
                GlobalVariableService.ExternalSource.SourceType = testProgramService.ExternalSource.SourceType;
                GlobalVariableService.ExternalSource.Type = testProgramService.ExternalSource.Type;
                GlobalVariableService.ExternalSource.AmplifierVoltageGain = testProgramService.ExternalSource.AmplifierVoltageGain;
                GlobalVariableService.ExternalSource.TransformerPrimary = testProgramService.ExternalSource.TransformerPrimary;
                GlobalVariableService.ExternalSource.TransformerSecondary = testProgramService.ExternalSource.TransformerSecondary;
                GlobalVariableService.ExternalSource.ManualTrimTolerance = testProgramService.ExternalSource.ManualTrimTolerance;
                GlobalVariableService.ExternalSource.CurrentTransformer = testProgramService.ExternalSource.CurrentTransformer;
                GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio = testProgramService.ExternalSource.CurrentTransformerTurnsRatio;
                GlobalVariableService.ExternalSource.AmplifierDCCoupled = testProgramService.ExternalSource.AmplifierDCCoupled;

                // A null or empty SourceType skips the XML store, so an unnamed source lives only
                // in the global settings.
                if (GlobalVariableService.ExternalSource.SourceType != null && GlobalVariableService.ExternalSource.SourceType != "")
                {
                    // A source type that the XML store already knows is edited; an unknown one is
                    // saved as a new entry.
                    if (createXML.CheckIfExistSourceType(GlobalVariableService.ExternalSource.SourceType))
                    {
                        // Edit and Save receive the source type plus six of the copied values.
                        // ManualTrimTolerance and CurrentTransformer are kept only in the global
                        // settings.
                        createXML.Edit(GlobalVariableService.ExternalSource.SourceType,
                            GlobalVariableService.ExternalSource.Type,
                            GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                            GlobalVariableService.ExternalSource.TransformerPrimary,
                            GlobalVariableService.ExternalSource.TransformerSecondary,
                            GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                            GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                    }
                    else
                    {
                        createXML.Save(GlobalVariableService.ExternalSource.SourceType,
                            GlobalVariableService.ExternalSource.Type,
                            GlobalVariableService.ExternalSource.AmplifierVoltageGain,
                           GlobalVariableService.ExternalSource.TransformerPrimary,
                           GlobalVariableService.ExternalSource.TransformerSecondary,
                           GlobalVariableService.ExternalSource.CurrentTransformerTurnsRatio,
                           GlobalVariableService.ExternalSource.AmplifierDCCoupled);
                    }
                }
            }

            //Header Line
            int intIndex = 0;
            // blEnable is declared outside the loop, and only '0' and '1' change it. A '3', 'D',
            // 'F' or any other character therefore reuses the flag of the nearest earlier '0' or
            // '1', or false if there was none.
            bool blEnable = false;
            if (testProgramService.Header != null)
            {
                string strHeaderValue = testProgramService.Header.Value;
                // Each header character is one option, chosen by its position intIndex. For
                // example, a header starting "1011" turns on operator numbering, turns off batch
                // numbering, and turns on serial numbering and stop on fail. Positions 9, 10 and
                // 12, and any position past 13, are read but change nothing.
                for (int i = 0; i < strHeaderValue.Length; i++)
                {
                    char chrValues = strHeaderValue[i];
                    // These two are reset for every character. So only the character at position 4
                    // sets ResultsPrinting ('1' gives Yes, '3' gives PartsFailed, anything else
                    // gives No). Only position 13 sets KelvinPreCheckUp ('D' gives Diagnostic, 'F'
                    // gives Full, anything else gives None).
                    EnumResultsPrinting recordPartsPass = EnumResultsPrinting.No;
                    EnumKelvinPreCheckUp kelvinPrecheckUp = EnumKelvinPreCheckUp.None;
                    switch (chrValues)
                    {
                        case '0':
                            blEnable = false;
                            recordPartsPass = EnumResultsPrinting.No;
                            kelvinPrecheckUp = EnumKelvinPreCheckUp.None;
                            break;
                        case '1':
                            blEnable = true;
                            recordPartsPass = EnumResultsPrinting.Yes;
                            break;
                        case '3':
                            recordPartsPass = EnumResultsPrinting.PartsFailed;
                            break;
                        case 'D':
                            kelvinPrecheckUp = EnumKelvinPreCheckUp.Diagnostic;
                            break;
                        case 'F':
                            kelvinPrecheckUp = EnumKelvinPreCheckUp.Full;
                            break;
                        default:
                            break;
                    }
                    // The AQL string is split again for each header character, but only position 8
                    // uses the result. Its fields are comma separated: fields 0 and 2 are flags
                    // where "0" means off and any other text means on, field 1 is the part count
                    // and field 3 the percentage.
                    bool isAQLPartRecord = false, isInspectLevelRecord = false;
                    string[] strList = new string[0];
                    if (testProgramService.Header.AqlValue != null)
                        if (testProgramService.Header.AqlValue != "")
                        {
                            // TrimEnd removes trailing whitespace, so the last field reaches the
                            // number parsing without a trailing newline or spaces.
                            strList = testProgramService.Header.AqlValue.TrimEnd().Split(',');
                            if (strList[0] == "0")
                            {
                                isAQLPartRecord = false;
                            }
                            else
                            {
                                isAQLPartRecord = true;
                            }

                            if (strList[2] == "0")
                            {
                                isInspectLevelRecord = false;
                            }
                            else
                            {
                                isInspectLevelRecord = true;
                            }
                        }
                    switch (intIndex)
                    {
                        case 0:
                            GlobalVariableService.ProgramOption.HeaderOption.OperatorNumbering = blEnable;
                            break;
                        case 1:
                            GlobalVariableService.ProgramOption.HeaderOption.BatchNumbering = blEnable;
                            break;
                        case 2:
                            GlobalVariableService.ProgramOption.HeaderOption.SerialNumbering = blEnable;
                            break;
                        case 3:
                            GlobalVariableService.ProgramOption.HeaderOption.StopOnFail = blEnable;
                            break;
                        case 4:
                            GlobalVariableService.ProgramOption.HeaderOption.ResultsPrinting = recordPartsPass;
                            break;
                        case 5:
                            GlobalVariableService.ProgramOption.HeaderOption.DateAndTimeOnReports = blEnable;
                            break;
                        case 6:
                            GlobalVariableService.ProgramOption.HeaderOption.SendResultsToServer = blEnable;
                            break;
                        case 7:
                            GlobalVariableService.ProgramOption.HeaderOption.SendRetryResultsToServer = blEnable;
                            break;
                        case 8:
                            GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable = blEnable;
                            // The AQL details apply only when position 8 is enabled. When it is
                            // off, NumberPartsEnable, NumberOfParts, PercentOfParts and
                            // PercentPartsEnable keep their previous values.
                            if (GlobalVariableService.ProgramOption.HeaderOption.Aql.Enable)
                            {
                                GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberPartsEnable = isAQLPartRecord;
                                // strList stays empty only when AqlValue was null or empty; the
                                // two counts are then left unchanged.
                                if (strList.Length != 0)
                                {
                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.NumberOfParts = Convert.ToInt32(strList[1]);
                                    // Field 3 is parsed with the invariant culture, so a '.'
                                    // decimal point works under any system locale. Math.Round's
                                    // default round-half-to-even then makes it whole: "2.5" gives
                                    // 2 and "3.5" gives 4, stored as a double.
                                    GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentOfParts = (double)Convert.ToInt32(Math.Round(Convert.ToDouble(strList[3], System.Globalization.CultureInfo.InvariantCulture), 0));
                                }
                                GlobalVariableService.ProgramOption.HeaderOption.Aql.PercentPartsEnable = isInspectLevelRecord;
                            }
                            break;
                        case 9:
                            break;
                        case 10:
                            break;
                        case 11:
                            GlobalVariableService.ProgramOption.HeaderOption.ALCError = blEnable;
                            break;
                        case 13:
                            GlobalVariableService.ProgramOption.HeaderOption.KelvinPreCheckUp = kelvinPrecheckUp;
                            break;
                        default:
                            break;
                    }
                    intIndex += 1;
                }
            }

            // Part Name On Title Bar

            if (testProgramService.Part != null)
            {
                // An empty part name is replaced with UNTITLED on the service's Part object as
                // well as in the title bar.
                if (testProgramService.Part.Value == "")
                {
                    testProgramService.Part.Value = "UNTITLED";
                    this.Text = testProgramService.Part.Value + " - Mellato Test Program Editor";
                }
                else
                {
                    this.Text = testProgramService.Part.Value + " - Mellato Test Program Editor";
                }
                // PartName is kept on the form because UnsaveChanges rebuilds the title from it.
                PartName = testProgramService.Part.Value;
            }

            //Listing Audit Number Value
            if (testProgramService.ListingAudit != null)
            {
                // Only the audit interval is read here; the audit tests themselves are built from
                // the same ListingAudit further down.
                GlobalVariableService.ProgramOption.RunAuditTestEvery = Convert.ToInt32(testProgramService.ListingAudit.RunAuditTest);
            }

            // This becomes the baseline that UnsaveChanges compares against to detect edits.
            GlobalVariableService.FileOutput = fileOut;

            //Schematic
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            // mSchemaEditor is first reassigned from ShowOrActiveForm, so the import goes to the
            // instance that call returned.
            mSchemaEditor.Action(MasterCanvas.Tool.Import, testProgramService.Schematic, false);

            //Listing General
            if (testProgramService.ListingGeneral != null)
            {
                // Each listing's Value is turned into a typed list of test records. A missing
                // listing gives an empty list rather than null, so the handlers below can index
                // and call RemoveAt on it directly.
                GlobalVariableService.TestTakenListGeneral = testProgramService.GetTestTakenListGeneral(testProgramService.ListingGeneral.Value);

            }
            else
            {
                GlobalVariableService.TestTakenListGeneral = new List<TestTakenGeneral>();
            }

            //Listing Audit
            if (testProgramService.ListingAudit != null)
            {
                GlobalVariableService.TestTakenListAudit = testProgramService.GetTestTakenListAudit(testProgramService.ListingAudit.Value);
            }
            else
            {
                GlobalVariableService.TestTakenListAudit = new List<TestTakenAudit>();
            }

            //Listing Diagnostic
            if (testProgramService.ListingDiagnostic != null)
            {
                GlobalVariableService.TestTakenListDiagnostic = testProgramService.GetTestTakenListDiagnostic(testProgramService.ListingDiagnostic.Value);
            }
            else
            {
                GlobalVariableService.TestTakenListDiagnostic = new List<TestTakenDiagnostic>();
            }

            // Gives all nodes that share a Name one common node number. For each node the whole
            // array is scanned for nodes with the same name. If the current node's number is
            // non-zero it is copied to them; otherwise the first non-zero number found is copied
            // back to it. SchematicNode has to be a reference type for the foreach variable to be
            // assigned, so these writes change the array entries themselves. Example: three nodes
            // named A numbered 0, 7 and 9 all end as 7. A zero survives only when every node with
            // that name is zero.
            foreach (SchematicNode rSchematicNode in GlobalVariableService.Schematic.Nodes)
            {
                for (int index = 0; index < GlobalVariableService.Schematic.Nodes.Length; index++)
                {
                    if (GlobalVariableService.Schematic.Nodes[index].Name == rSchematicNode.Name)
                    {
                        if (rSchematicNode.Node != 0)
                        {
                            GlobalVariableService.Schematic.Nodes[index].Node = rSchematicNode.Node;
                        }
                        else
                        {
                            if (GlobalVariableService.Schematic.Nodes[index].Node != 0)
                            {
                                rSchematicNode.Node = GlobalVariableService.Schematic.Nodes[index].Node;
                            }
                        }
                    }
                }
            }

            // Init runs last, after the schematic and all three global test lists have been
            // replaced.
            mfrmTestProgram.Init();
        }

        /// <summary>
        /// Forwards to the test program form and returns its list unchanged.
        /// </summary>
        public List<bool> IsLoadCompEnableForBatchLoad()
        {
            return mfrmTestProgram.IsLoadCompEnableForBatchLoad();
        }

        /// <summary>
        /// Opens the edit dialog for the selected test of the current tab. Each branch does the
        /// same steps on its own list box and global list: return if nothing is selected, read the
        /// test type from the stored record, warn about a missing external source, then edit that
        /// row. The list box row index is used directly as the index into the global list.
        /// </summary>
        private void mnuProgramEditTest_Click(object sender, EventArgs e)
        {
            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                if (mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex < 0) return;
                int TestIndex = mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex;

                // The stored type is turned into an int for the AddOrEdit call and back into an
                // enum for the name checks below.
                int intIndex = (int)GlobalVariableService.TestTakenListGeneral[TestIndex].EnmTestType;
                EnumTestType enmTestType = (EnumTestType)intIndex;

                // Test types named MAGX, VOCX, WATX or STRX warn when no external SourceType is
                // set. The warning is informational only: the edit dialog still opens once it is
                // dismissed.
                if (enmTestType.ToString() == "MAGX" || enmTestType.ToString() == "VOCX" || enmTestType.ToString() == "WATX" || enmTestType.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" +
                                        Properties.Resources.NoExternalSource2 + "\n" +
                                        Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // MAGP, VOCP, WATP and STRP warn only when SourceType is null or empty and Type is
                // not "3". With Type "3" no warning appears, even without a SourceType.
                if (enmTestType.ToString() == "MAGP" || enmTestType.ToString() == "VOCP" || enmTestType.ToString() == "WATP" || enmTestType.ToString() == "STRP")
                {
                    if ((GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3") || (GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3"))
                    {
                        MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" +
                                        Properties.Resources.NoExternalProgACSource2 + "\n" +
                                        Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // TestIndex tells the dialog which existing row is being edited.
                mfrmTestProgram.AddOrEditTestGeneral(EnumTestAction.Edit, intIndex, GlobalVariableService.TestTakenListGeneral[TestIndex], TestIndex);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                if (mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex < 0) return;
                int TestIndex = mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex;

                int intIndex = (int)GlobalVariableService.TestTakenListAudit[TestIndex].EnmTestType;
                EnumTestType enmTestType = (EnumTestType)intIndex;

                if (enmTestType.ToString() == "MAGX" || enmTestType.ToString() == "VOCX" || enmTestType.ToString() == "WATX" || enmTestType.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" +
                                        Properties.Resources.NoExternalSource2 + "\n" +
                                        Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (enmTestType.ToString() == "MAGP" || enmTestType.ToString() == "VOCP" || enmTestType.ToString() == "WATP" || enmTestType.ToString() == "STRP")
                {
                    if ((GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3") || (GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3"))
                    {
                        MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" +
                                        Properties.Resources.NoExternalProgACSource2 + "\n" +
                                        Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                mfrmTestProgram.AddOrEditTestAudit(EnumTestAction.Edit, intIndex, GlobalVariableService.TestTakenListAudit[TestIndex], TestIndex);
            }
            else
            {
                if (mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex < 0) return;
                int TestIndex = mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex;

                int intIndex = (int)GlobalVariableService.TestTakenListDiagnostic[TestIndex].EnmTestType;
                EnumTestType enmTestType = (EnumTestType)intIndex;

                if (enmTestType.ToString() == "MAGX" || enmTestType.ToString() == "VOCX" || enmTestType.ToString() == "WATX" || enmTestType.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" +
                                        Properties.Resources.NoExternalSource2 + "\n" +
                                        Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (enmTestType.ToString() == "MAGP" || enmTestType.ToString() == "VOCP" || enmTestType.ToString() == "WATP" || enmTestType.ToString() == "STRP")
                {
                    if ((GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3") || (GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3"))
                    {
                        MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" +
                                        Properties.Resources.NoExternalProgACSource2 + "\n" +
                                        Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                mfrmTestProgram.AddOrEditTestDiagnostic(EnumTestAction.Edit, intIndex, GlobalVariableService.TestTakenListDiagnostic[TestIndex], TestIndex);
            }
        }

        /// <summary>
        /// Adds a new test of the type selected in lbxTestList. The selected row number is cast
        /// straight to EnumTestType, so row order must match the enum values: row 0 becomes the
        /// member with value 0, and so on.
        /// </summary>
        private void mnuProgramInsertTest_Click(object sender, EventArgs e)
        {
            int intIndex = mfrmTestProgram.lbxTestList.SelectedIndex;
            // With no selection SelectedIndex is -1. The cast still succeeds and ToString gives
            // "-1", so neither warning matches and -1 is passed on as the type.
            EnumTestType enmTestType = (EnumTestType)intIndex;

            if (enmTestType.ToString() == "MAGX" || enmTestType.ToString() == "VOCX" || enmTestType.ToString() == "WATX" || enmTestType.ToString() == "STRX")
            {
                if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                {
                    MessageBox.Show(Properties.Resources.NoExternalSource1 + "\n" +
                                    Properties.Resources.NoExternalSource2 + "\n" +
                                    Properties.Resources.NoExternalSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (enmTestType.ToString() == "MAGP" || enmTestType.ToString() == "VOCP" || enmTestType.ToString() == "WATP" || enmTestType.ToString() == "STRP")
            {
                if ((GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3") || (GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3"))
                {
                    MessageBox.Show(Properties.Resources.NoExternalProgACSource1 + "\n" +
                                        Properties.Resources.NoExternalProgACSource2 + "\n" +
                                        Properties.Resources.NoExternalProgACSource3, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                // null and -1 mark an add: there is no existing record or row yet.
                mfrmTestProgram.AddOrEditTestGeneral(EnumTestAction.Add, intIndex, null, -1);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                mfrmTestProgram.AddOrEditTestAudit(EnumTestAction.Add, intIndex, null, -1);
            }
            else
            {
                mfrmTestProgram.AddOrEditTestDiagnostic(EnumTestAction.Add, intIndex, null, -1);
            }
        }

        /// <summary>
        /// Deletes the selected test on the active tab, keeping the global list and the list box in
        /// step, then renumbers error codes.
        /// </summary>
        private void mnuProgramDeleteTest_Click(object sender, EventArgs e)
        {
            if (mfrmTestProgram.SelectedTab == "GeneralTests")
            {
                if (mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex < 0) return;

                // The row is captured before removal, because SelectedIndex no longer points at it
                // once the item is gone.
                int index = mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex;
                GlobalVariableService.TestTakenListGeneral.RemoveAt(mfrmTestProgram.lbxTestsTakenGeneral.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenGeneral.Items.Remove(mfrmTestProgram.lbxTestsTakenGeneral.SelectedItem);
                // Updating TE/ATE/ATS
                mfrmTestProgram.RemoveErrorCodeFromGenAndRefreshTestNumber(index);
            }
            else if (mfrmTestProgram.SelectedTab == "AuditTests")
            {
                if (mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex < 0) return;

                int index = mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex;
                GlobalVariableService.TestTakenListAudit.RemoveAt(mfrmTestProgram.lbxTestsTakenAudit.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenAudit.Items.Remove(mfrmTestProgram.lbxTestsTakenAudit.SelectedItem);
                // The renumbering calls take a position across all three lists treated as one
                // sequence: general first, then audit, then diagnostic. Deleting audit row 2 with
                // 5 general tests gives 7.
                int cIndex = mfrmTestProgram.lbxTestsTakenGeneral.Items.Count + index;
                // Updating TE/ATE/ATS
                mfrmTestProgram.RemoveErrorCodeFromAudAndRefreshTestNumber(cIndex);
            }
            else
            {
                if (mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex < 0) return;

                int index = mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex;
                GlobalVariableService.TestTakenListDiagnostic.RemoveAt(mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedIndex);
                mfrmTestProgram.lbxTestsTakenDiagnostic.Items.Remove(mfrmTestProgram.lbxTestsTakenDiagnostic.SelectedItem);
                // For example, with 4 general and 3 remaining audit tests, deleting diagnostic row
                // 1 gives 8.
                int dIndex = mfrmTestProgram.lbxTestsTakenGeneral.Items.Count + mfrmTestProgram.lbxTestsTakenAudit.Items.Count + index;
                // Updating TE/ATE/ATS
                mfrmTestProgram.RemoveErrorCodeFromDiagAndRefreshTestNumber(dIndex);
            }

            // Reached only after a deletion, since each branch returns early when nothing is
            // selected.
            UnsaveChanges();
            RefreshListBox();
        }

        /// <summary>
        /// Reshows or activates the test program form and reassigns mfrmTestProgram from the
        /// result. It then runs Init and then UpdateControls on that instance, in that order.
        /// </summary>
        private void RefreshListBox()
        {
            mfrmTestProgram = ShowOrActiveForm(mfrmTestProgram, typeof(frmTestProgram)) as frmTestProgram;
            mfrmTestProgram.Init();
            mfrmTestProgram.UpdateControls();
        }

        /// <summary>
        /// Deletes the schematic part stored in
        /// GlobalVariableService.SchematicPartForDeletionOrRename after a Yes/No warning specific
        /// to its type. Windings, cores and screens each get their own message. A part of any other
        /// type is cleared without a prompt or removal.
        /// </summary>
        public void SchematicDeleteWinCorScr()
        {
            // The schematic editor is shown or activated before any prompt, even when no part is
            // pending.
            mSchemaEditor = ShowOrActiveForm(mSchemaEditor, typeof(frmSchematicEditor)) as frmSchematicEditor;
            DialogResult DeleteCoreMessage;
            SchematicPart SchematicPartForDeletion = GlobalVariableService.SchematicPartForDeletionOrRename;
            if (SchematicPartForDeletion == null)
            {
                MessageBox.Show(Properties.Resources.NoItemSelectedDelete);
            }
            else
            {
                // The three type checks are separate ifs, and Remove runs only when the user
                // answers Yes.
                if (SchematicPartForDeletion is SchematicWinding)
                {
                    DeleteCoreMessage = MessageBox.Show(Properties.Resources.DeleteWindingWarning + System.Environment.NewLine + Properties.Resources.WishToContinue, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DeleteCoreMessage == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Remove, (SchematicWinding)SchematicPartForDeletion, false);
                    }
                }
                if (SchematicPartForDeletion is SchematicCore)
                {
                    DeleteCoreMessage = MessageBox.Show(Properties.Resources.DeleteCoreWarning + System.Environment.NewLine + Properties.Resources.WishToContinue, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DeleteCoreMessage == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Remove, (SchematicCore)SchematicPartForDeletion, false);
                    }
                }
                if (SchematicPartForDeletion is SchematicScreen)
                {
                    DeleteCoreMessage = MessageBox.Show(Properties.Resources.DeleteScreenWarning + System.Environment.NewLine + Properties.Resources.WishToContinue, Properties.Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DeleteCoreMessage == DialogResult.Yes)
                    {
                        mSchemaEditor.Action<SchematicPart>(MasterCanvas.Tool.Remove, (SchematicScreen)SchematicPartForDeletion, false);
                    }
                }
                // The pending part is cleared whatever the answer or part type, so each pending
                // part is offered for deletion once.
                GlobalVariableService.SchematicPartForDeletionOrRename = null;
            }
        }

        /// <summary>
        /// Asks for a folder and opens a non-modal BatchView on it; cancelling the folder dialog
        /// does nothing. The folder dialog is disposed when the using block ends, after the viewer
        /// has been shown.
        /// </summary>
        private void mnuBatchView_Click(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog())
            {
                DialogResult result = fbd.ShowDialog();
                if (result == DialogResult.OK)
                {
                    BranoRex.Menu.Part.BatchView frmBatchView = new BranoRex.Menu.Part.BatchView();
                    // The viewer gets the font from SetFont before its data is loaded.
                    frmBatchView.Font = SetFont();
                    frmBatchView.ShowData(fbd.SelectedPath);
                    frmBatchView.Show();
                    // Columns are sized after Show, once the data is in the visible form.
                    frmBatchView.AutoResizeCol();
                }
            }
        }

        private void partToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void partToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Puts a leading "*" on the title when the test program form's Output() differs from the
        /// loaded program. FileOutput has every CRLF pair and every space removed first, so "AB
        /// C\r\nD" matches an Output() of "ABCD". A lone '\n' or a tab is not removed, and Output()
        /// is compared exactly as returned.
        /// </summary>
        public void UnsaveChanges()
        {
            var loadFile = Service.GlobalVariableService.FileOutput.Replace("\r\n", "").Replace(" ", "");

            if (mfrmTestProgram.Output() == loadFile)
                this.Text = PartName + " - Mellato Test Program Editor";
            else
                this.Text = "*" + PartName + " - Mellato Test Program Editor";
        }

        /// <summary>
        /// Builds a modal start-up dialog at run time, with part and fixture name boxes pre-filled
        /// from the ref arguments. OK returns DialogResult.OK and Open returns Cancel. Enter and
        /// Escape act as those same two buttons through AcceptButton and CancelButton.
        /// </summary>
        private DialogResult InputBoxOnLaunch(ref string Partname, ref string Fixturename)
        {
            Form form = new Form();
            Label labelFixtureType = new Label();
            Label labelPart = new Label();
            Label labelFixture = new Label();
            TextBox textBoxPart = new TextBox();
            TextBox textBoxFixture = new TextBox();
            Button button = new Button();
            Button button2 = new Button();

            form.Text = "Editor";
            labelPart.Text = "Part Name: ";
            labelFixture.Text = "Fixture Name: ";
            textBoxPart.Text = Partname;
            textBoxFixture.Text = Fixturename;
            button.Text = "OK";
            button.DialogResult = DialogResult.OK;
            button2.Text = "Open";
            button2.DialogResult = DialogResult.Cancel;



            // Layout is in client pixels. Both text boxes span x 90 to 285, and the Open and OK
            // buttons sit side by side at y 108, with OK ending at x 285.
            labelPart.SetBounds(12, 37, 80, 13);
            labelFixture.SetBounds(12, 73, 80, 13);
            textBoxPart.SetBounds(90, 36, 195, 20);
            textBoxFixture.SetBounds(90, 72, 195, 20);
            button2.SetBounds(130, 108, 75, 23);
            button.SetBounds(210, 108, 75, 23);

            labelPart.AutoSize = true;
            labelFixture.AutoSize = true;
            // The text boxes keep their existing anchors plus Right. The fixed dialog border set
            // below stops the user from resizing the form anyway.
            textBoxPart.Anchor = textBoxPart.Anchor | AnchorStyles.Right;
            textBoxFixture.Anchor = textBoxFixture.Anchor | AnchorStyles.Right;
            button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;


            form.ClientSize = new Size(396, 150);
            form.Controls.AddRange(new Control[] { labelPart, labelFixture, textBoxPart, textBoxFixture, button, button2 });
            // The width is replaced by Math.Max(300, 10), so the final client size is 300 by 150.
            // That leaves 15 pixels to the right of the boxes and the OK button.
            form.ClientSize = new Size(Math.Max(300, 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = button;
            form.CancelButton = button2;

            DialogResult dialogResult = form.ShowDialog();
            // Both ref arguments are overwritten with the box contents whichever button closed the
            // dialog, so the caller must check the returned result.
            Partname = textBoxPart.Text;
            Fixturename = textBoxFixture.Text;
            return dialogResult;
        }
    }
}
