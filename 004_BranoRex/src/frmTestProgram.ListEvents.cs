/*
 * Event handlers for a test program editor form that keeps three list boxes of chosen tests
 * (general, audit, diagnostic) in step with parallel lists in GlobalVariableService. Tests are
 * numbered as one continuous sequence: general first, then audit, then diagnostic. The error/color
 * code lists store that shared 1-based number, so deleting a test removes its entry and renumbers
 * every later one. Double-clicks open the add or edit dialog for the active tab, after showing
 * warnings for test types that depend on an external source. Saving regenerates the program text
 * from the service returned by Map() and either writes it to a chosen .atp file or only refreshes
 * GlobalVariableService.FileOutput.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Model;
using Model.Enums;
using Model.TestProgram;
using System.Windows.Forms.VisualStyles;
using Service;
using BranoRex.Properties;
using System.Xml.Linq;
using System.Net.Security;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        #region Event Handlers

        /// <summary>
        /// The selected row index of the available-test list is cast straight to EnumTestType, so
        /// the list's order must match the enum's numeric values. The same index is passed on as
        /// the test type to the add method.
        /// </summary>
        private void lbxTestList_DoubleClick(object sender, EventArgs e)
        {
            var selectedTest = lbxTestList.SelectedIndex;
            EnumTestType enumTestType = (EnumTestType)selectedTest;
            
            // These checks only warn. Execution continues to the add dialog whether or not an
            // external source is configured.
            if (enumTestType.ToString() == "MAGX" || enumTestType.ToString() == "VOCX" || enumTestType.ToString() == "WATX" || enumTestType.ToString() == "STRX")
            {
                if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                {
                    MessageBox.Show($"{Properties.Resources.NoExternalSource1}\n{Properties.Resources.NoExternalSource2}\n{Properties.Resources.NoExternalSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }

            if (enumTestType.ToString() == "MAGP" || enumTestType.ToString() == "VOCP" || enumTestType.ToString() == "WATP" || enumTestType.ToString() == "STRP")
            {
                // Because && binds tighter than ||, this reads as (SourceType empty and Type not
                // "3") or (SourceType null and Type not "3"). So a Type of "3" suppresses the
                // warning even when no SourceType is set.
                if (GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3" || GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3")
                {
                    MessageBox.Show($"{Properties.Resources.NoExternalProgACSource1}\n{Properties.Resources.NoExternalProgACSource2}\n{Properties.Resources.NoExternalProgACSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // SelectedTab is kept current by tcTests_SelectedIndexChanged. Any value other than
            // the two names checked here falls through to the diagnostic add.
            if (SelectedTab == "GeneralTests")
            {
                // Adding passes no existing test (null) and no list position (-1). The edit
                // handlers pass the stored test and its index instead.
                AddOrEditTestGeneral(EnumTestAction.Add, selectedTest, null, -1);
            }
            else if (SelectedTab == "AuditTests")
            {
                AddOrEditTestAudit(EnumTestAction.Add, selectedTest, null, -1);
            }
            else // If SelectedTab == "DiagnosticTests"
            {
                AddOrEditTestDiagnostic(EnumTestAction.Add, selectedTest, null, -1);
            }
        }

        /// <summary>
        /// Opens the edit dialog for the chosen general test. The list box index is used directly
        /// on TestTakenListGeneral, so both lists must hold the same tests in the same order.
        /// </summary>
        private void lbxTestsTaken_DoubleClick(object sender, EventArgs e)
        {
            // Prevent double click event if nothing is selected on the listbox.
            if (lbxTestsTakenGeneral.SelectedIndex >= 0)
            {
                var index = lbxTestsTakenGeneral.SelectedIndex;
                // The test type comes from the stored test, not from the list box text. Its
                // integer value is what gets passed on as the type to edit.
                Int32 enmTestType = (int)GlobalVariableService.TestTakenListGeneral[index].EnmTestType;
                EnumTestType testT = (EnumTestType)enmTestType;
                var num = enmTestType;

                if (testT.ToString() == "MAGX" || testT.ToString() == "VOCX" || testT.ToString() == "WATX" || testT.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalSource1}\n{Properties.Resources.NoExternalSource2}\n{Properties.Resources.NoExternalSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

                if (testT.ToString() == "MAGP" || testT.ToString() == "VOCP" || testT.ToString() == "WATP" || testT.ToString() == "STRP")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3" || GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3")
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalProgACSource1}\n{Properties.Resources.NoExternalProgACSource2}\n{Properties.Resources.NoExternalProgACSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Editing passes the stored test object and its position so the dialog can update
                // it in place.
                AddOrEditTestGeneral(EnumTestAction.Edit, num, GlobalVariableService.TestTakenListGeneral[index], index);
            }
        }

        /// <summary>
        /// Update and Refresh TestNumber of Error Code List
        /// </summary>
        private void RefreshAuditAndDiagnosticTestNumber()
        {
            //Refresh Audit Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                // Every audit entry moves up by one with no threshold. This matches one test being
                // placed ahead of all audit and diagnostic tests in the shared numbering. Example:
                // an audit entry numbered 5 becomes 6.
                GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) + 1;

                // FileOutput embeds the number, so it must be rebuilt after the number changes.
                // For the example above it becomes "6, <color>, <code>".
                string strFileOutput_Aud = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);
                
                GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = strFileOutput_Aud;
            }

            //Refresh Diagnostic Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                // Diagnostic numbers come after both general and audit numbers, so they shift by
                // one as well.
                GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;

                string strFileOutput_Diag = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = strFileOutput_Diag;
            }
        }

        /// <summary>
        /// Shifts only the diagnostic entries up by one. This fits a test inserted after all
        /// general and audit tests but ahead of every diagnostic test; FileOutput is rebuilt to
        /// carry the new number.
        /// </summary>
        private void RefreshDiagnosticTestNumber()
        {
            //Refresh Diagnostic Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;

                string strFileOutput_Diag = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = strFileOutput_Diag;
            }
        }

        /// <summary>
        /// Get the Error Code and Color text of a test
        /// </summary>
        /// <param name="TestNum"></param>
        private string RefreshEditGenTestNumber(Int32 TestNum)
        {
            // Returns a text block with the error code and color for the general test at 0-based
            // position TestNum, or an empty string when that test has no entry.
            string rtnStrOuput = String.Empty;

            Int32 Test = 0;
            string HexColor = String.Empty;
            string ErrorCode = String.Empty;
            // Set to true once a matching entry is found, and only then is the text block built.
            Boolean Element_Is_Not_In_List = false;

            Int32 nTestNumberRowIndex = 0;
            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
            {
                Int32 TestNumPlusOne = TestNum + 1;
                // Stored numbers are 1-based, so position 2 is matched against TestNumber 3. The
                // loop stops at the first match.
                if (TestNumPlusOne == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                {
                    Test = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                    HexColor = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                    ErrorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                    nTestNumberRowIndex = i;
                    Element_Is_Not_In_List = true;
                    break;
                }
            }

            if (Element_Is_Not_In_List)
            {
                // Example result: a tab, "Error Code: " and the code, CRLF, a tab, "Color: " and
                // the color, then a blank line.
                rtnStrOuput = "\tError Code: " + ErrorCode + "\r\n\tColor: " + HexColor + "\r\n\r\n";
            }
            return rtnStrOuput;
        }


        /// <summary>
        /// Audit version of the lookup. TestNum is a 0-based position within the audit list and is
        /// converted to the shared numbering before matching.
        /// </summary>
        private string RefreshEditAudTestNumber(Int32 TestNum)
        {
            string rtnStrOuput = String.Empty;

            Int32 Test = 0;
            string HexColor = String.Empty;
            string ErrorCode = String.Empty;
            Boolean Element_Is_Not_In_List = false;

            Int32 nTestNumberRowIndex = 0;
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                Int32 TestNumPlusOne;
                // Audit numbers follow all general tests. With 4 general tests, audit position 0
                // maps to number 5.
                TestNumPlusOne = GlobalVariableService.TestTakenListGeneral.Count + TestNum + 1;
                if (TestNumPlusOne == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                {
                    Test = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                    HexColor = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                    ErrorCode = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                    nTestNumberRowIndex = i;
                    Element_Is_Not_In_List = true;
                    break;
                }
            }

            if (Element_Is_Not_In_List)
            {
                rtnStrOuput = "\tError Code: " + ErrorCode + "\r\n\tColor: " + HexColor + "\r\n\r\n";
            }
            return rtnStrOuput;
        }


        /// <summary>
        /// Diagnostic version of the lookup. TestNum is a 0-based position within the diagnostic
        /// list.
        /// </summary>
        private string RefreshEditDiagTestNumber(Int32 TestNum)
        {
            string rtnStrOuput = String.Empty;

            Int32 Test = 0;
            string HexColor = String.Empty;
            string ErrorCode = String.Empty;
            Boolean Element_Is_Not_In_List = false;

            Int32 nTestNumberRowIndex = 0;
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                Int32 TestNumPlusOne;
                // Diagnostic numbers follow the general and audit tests. With 4 general and 2
                // audit tests, diagnostic position 1 maps to number 8.
                TestNumPlusOne = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + TestNum + 1;
                if (TestNumPlusOne == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                {
                    Test = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                    HexColor = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                    ErrorCode = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                    nTestNumberRowIndex = i;
                    Element_Is_Not_In_List = true;
                    break;
                }
            }

            if (Element_Is_Not_In_List)
            {
                rtnStrOuput = "\tError Code: " + ErrorCode + "\r\n\tColor: " + HexColor + "\r\n\r\n";
            }
            return rtnStrOuput;
        }

        /// <summary>
        /// Gives each general item 13 pixels per text line so that multi-line entries fit. WinForms
        /// raises MeasureItem only when the list box uses variable owner-draw mode.
        /// </summary>
        private void lbxTestsTaken_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // The newline count plus one is the line count. Text containing two
            // Environment.NewLine sequences gives 3 × 13 = 39. The pattern holds no regex
            // metacharacters, so it matches literally. The result is also kept in the form's
            // itemHeight field.
            itemHeight = 13 * (Regex.Matches(lbxTestsTakenGeneral.Items[e.Index].ToString(), Environment.NewLine).Count + 1);
            e.ItemHeight = itemHeight;
        }

        private void lbxTestsTaken_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1, for example when the list is empty. Returning
            // early avoids indexing Items out of range.
            if (e.Index < 0) return;

            // Get the text.
            string txt = (e.Index + 1) + ".\t" + lbxTestsTakenGeneral.Items[e.Index];

            // Draw the background.
            e.DrawBackground();
            // Draw the text.
            e.Graphics.DrawString(txt, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }

        /// <summary>
        /// The Delete key removes the selected general test from the global list and the list box,
        /// marks the program as unsaved, and then drops its error code entry and renumbers the
        /// later ones.
        /// </summary>
        private void lbxTestsTaken_KeyDown(object sender, KeyEventArgs e)
        {
            // Prevent key down event if nothing is selected on the listbox.
            if (e.KeyCode == Keys.Delete && lbxTestsTakenGeneral.SelectedIndex >= 0)
            {
                // The position is captured before anything is removed, because removing the item
                // changes SelectedIndex and SelectedItem.
                var testNum = lbxTestsTakenGeneral.SelectedIndex;

                // Remove TestNum from TestList GE [RERERENCE:GlobalVariables]
                GlobalVariableService.TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);

                // Remove the TestNum from TestTakenList [Listbox]
                this.lbxTestsTakenGeneral.Items.Remove(lbxTestsTakenGeneral.SelectedItem);

                // Update Display Text
                OwnerObjectTestProgram.UnsaveChanges();

                // Remove Color/ErrorCode from TestTakenListErrorColorCode (and all other associated colors/error codes.
                RemoveErrorCodeFromGenAndRefreshTestNumber(testNum);
            }
        }

        /// <summary>
        /// TestNum is the deleted test's 0-based position in the shared numbering. Its error code
        /// entry (number TestNum+1) is removed from the general list, and every higher number in
        /// all three lists drops by one. Example: deleting position 2 removes entry 3, general
        /// entries 4 and 5 become 3 and 4, and an audit entry 7 becomes 6.
        /// </summary>
        public void RemoveErrorCodeFromGenAndRefreshTestNumber(int TestNum)
        {
            // Remove AND Refresh at the same time.
            string htmlcolor = string.Empty;
            string errorcode = string.Empty;
            // If no entry matches, nothing is removed, but the renumbering below still runs. The
            // gap left by the deleted test is closed either way.
            bool found = false;
            int RowPositionRemoved = 0;

            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
            {
                var TestNumPlus = TestNum + 1;
                // Only the first entry with the matching number is taken, because the loop breaks
                // on it.
                if (TestNumPlus == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                {
                    htmlcolor = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                    errorcode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                    RowPositionRemoved = i;
                    found = true;
                    break;
                }
            }

            if (found)
            {
                GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(RowPositionRemoved);
            }


            //Refresh DataRows in List - refer to table.
            for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
            {
                // Strictly greater than, so only tests after the deleted one move down. Lower
                // numbers keep their values.
                if (GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    // FileOutput is rebuilt right after the decrement so the saved line carries
                    // the new number.
                    GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) - 1;

                    string str1 = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode);

                    GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = str1;
                }
            }


            //Refresh Audit Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                // Audit numbers sit above every general number, so the same threshold normally
                // shifts all of them.
                if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) - 1;

                    string str1 = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);

                    GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = str1;
                }
            }

            //Refresh Diagnostic Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                // Diagnostic entries are renumbered the same way, since they come last in the
                // shared sequence.
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) - 1;

                    string str1 = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = str1;
                }
            }

        }


        /// <summary>
        /// Returns true only when the user cancels the save dialog. The dialog path runs only when
        /// Open, Save and SaveAs are all false. Any other combination regenerates the output text
        /// in memory without writing a file. Save is set to true only after a successful write, and
        /// PartValue receives the part name that ends up in use.
        /// </summary>
        public bool SaveTestProgramInformation(bool Open, ref bool Save, bool SaveAs, ref string PartValue)
        {
            // The local starts as the caller's value. A failed or cancelled save therefore hands
            // the original part value back.
            string partValue = PartValue;
            bool blnIsSaved = false;
            bool blnIsCancel = false;

            // The service is rebuilt from Map() on every call, so the output reflects the form's
            // state at the moment of saving.
            _testProgramService = Map();

            if (!Open && !Save && !SaveAs)
            {
                SaveFileDialog dlgSaveFileDialog = new SaveFileDialog();
                dlgSaveFileDialog.Filter = "ATProgram file (*.atp)|*.atp";

                if (dlgSaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //Additional restrictions: Apply Only on Save As and New part. 
                    string strFilename = System.IO.Path.GetFileNameWithoutExtension(dlgSaveFileDialog.FileName);

                    // Accepts only ASCII letters, digits, whitespace and the characters ( ) . , +
                    // -. The hyphen is last in the class, so it is literal. Example: "Part A-1"
                    // passes, while "Part_1" fails on the underscore.
                    bool strblnIsAlphanumeric = System.Text.RegularExpressions.Regex.IsMatch(strFilename, @"^[a-zA-Z0-9\s().,+-]+$");

                    // Count() here counts the characters of the name. A 21-character name fails
                    // even when every character is allowed.
                    strblnIsAlphanumeric = strblnIsAlphanumeric
                                    & strFilename.Count() <= 20;

                    if (strblnIsAlphanumeric == true)
                    {
                        // StreamWriter creates the file or overwrites it at the chosen path. The
                        // using block flushes and closes it once the text is written.
                        using (StreamWriter sw = new StreamWriter(dlgSaveFileDialog.FileName))
                        {
                            // The part name is the chosen file name without folder or extension. A
                            // file named ABC.atp gives "ABC".
                            _testProgramService.Part.Value = System.IO.Path.GetFileNameWithoutExtension(dlgSaveFileDialog.FileName); //Get file name
                            partValue = _testProgramService.Part.Value;

                            // An empty or null fixture ID takes the part name in both the global
                            // options and the service. It must be set before GetTestProgramOutput
                            // so the generated text includes it.
                            if (GlobalVariableService.ProgramOption.FixtureId == "" || GlobalVariableService.ProgramOption.FixtureId == null)   //Auto Update Fixture ID if empty and platform is same as part values
                            {
                                GlobalVariableService.ProgramOption.FixtureId = partValue;
                                _testProgramService.Fixture.Value = partValue;
                            }

                            // The output is generated only after the part and fixture values are
                            // set, so the file and GlobalVariableService.FileOutput hold the same
                            // final text.
                            string FileOutPutVariable = _testProgramService.GetTestProgramOutput();

                            GlobalVariableService.FileOutput = FileOutPutVariable;

                            sw.Write(FileOutPutVariable);
                            // Records the saved state and full path for later save operations.
                            GlobalVariableService.Saved.IsSaved = true;
                            GlobalVariableService.Saved.Fullpath = dlgSaveFileDialog.FileName;
                        }
                        blnIsSaved = true;
                    }
                    else
                    {
                        // On an invalid name nothing is written. Save ends up false and the method
                        // returns false, because the dialog itself was confirmed.
                        MessageBox.Show("UNABLE TO SAVE FILE!\r\n\r\nThe part name contains invalid characters or is greater than 20 characters.\r\n\r\nAllowed characters:\r\n 0-9, a-z, A-Z, SPACE and the + - . , ( )\r\nand NOT more than 20 characters.", "Editor",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Cancelling the dialog is the only case that returns true.
                    blnIsCancel = true;
                }

                if (blnIsSaved == true)
                {
                    Save = true;
                }
                else
                {
                    Save = false;
                }

                // Copied back through the ref parameter so the caller sees the new part name after
                // a successful save.
                PartValue = partValue;
            }
            else
            {
                // Recovers the part name from the previously generated text. It looks for a line
                // exactly equal to "[Part]" and takes the first non-empty line after it. Example:
                // the lines "[Part]", "", "ABC" give "ABC".
                string[] tbFileOutPutVariable = System.Text.RegularExpressions.Regex.Split(GlobalVariableService.FileOutput, Environment.NewLine);
                //If not Save As Open or New Program
                for (int i = 0; i < tbFileOutPutVariable.Length; i++)
                {
                    if (tbFileOutPutVariable[i] == "[Part]")
                    {
                        for (int j = i + 1; j < tbFileOutPutVariable.Length; j++)
                        {
                            if (tbFileOutPutVariable[j] != "")
                            {
                                _testProgramService.Part.Value = tbFileOutPutVariable[j];
                                break;
                            }
                        }

                        // Only the first [Part] section is used. If none exists, Part.Value keeps
                        // whatever Map() produced.
                        break;
                    }

                }

                PartValue = _testProgramService.Part.Value;

                // The same fixture defaulting as the dialog path, using the recovered part name.
                if (GlobalVariableService.ProgramOption.FixtureId == "" || GlobalVariableService.ProgramOption.FixtureId == null)   //Auto Update Fixture ID if empty and platform is same as part values
                {
                    GlobalVariableService.ProgramOption.FixtureId = PartValue;
                    _testProgramService.Fixture.Value = PartValue;
                }

                // Here the regenerated text is kept only in GlobalVariableService.FileOutput; no
                // file is written in this branch.
                string FileOutPutVariable = _testProgramService.GetTestProgramOutput();

                GlobalVariableService.FileOutput = FileOutPutVariable;


            }
            return blnIsCancel;
        }

        /// <summary>
        /// Holds the index of the last right-clicked item, or -1 when the clicked list is empty.
        /// The general and audit MouseDown handlers share it, so it refers to whichever list was
        /// clicked last.
        /// </summary>
        private int TestIndex { get; set; }

        /// <summary>
        /// A right click selects the item under the pointer. A single left click on a selected item
        /// starts a Move drag of that item.
        /// </summary>
        private void lbxTestsTaken_MouseDown(object sender, MouseEventArgs e)
        {
            //Added : AT267
            if (lbxTestsTakenGeneral.Items.Count > 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // IndexFromPoint returns -1 when the pointer is below the last item, and
                    // assigning -1 clears the selection.
                    lbxTestsTakenGeneral.SelectedIndex = lbxTestsTakenGeneral.IndexFromPoint(e.X, e.Y);
                    TestIndex = lbxTestsTakenGeneral.SelectedIndex;
                }
                else
                {
                    // Requiring exactly one click means the second click of a double-click does
                    // not start a drag, so the DoubleClick handler still runs.
                    if ((lbxTestsTakenGeneral.SelectedItem != null) && (e.Clicks == 1))
                    {
                        lbxTestsTakenGeneral.DoDragDrop(lbxTestsTakenGeneral.SelectedItem, DragDropEffects.Move);
                    }
                }
            }
            else
            {
                TestIndex = -1;
            }
        }

        #endregion

        /// <summary>
        /// The default makes a double-click in the available-test list add a general test until the
        /// tab control reports another tab.
        /// </summary>
        public string SelectedTab { get; set; } = "GeneralTests";
        /// <summary>
        /// Tab pages are looked up by key. Any page that is neither the general nor the audit page
        /// counts as diagnostic.
        /// </summary>
        private void tcTests_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcTests.SelectedTab == tcTests.TabPages["tpGeneralTests"])
            {
                SelectedTab = "GeneralTests";
            }
            else if (tcTests.SelectedTab == tcTests.TabPages["tpAuditTests"])
            {
                SelectedTab = "AuditTests";
            }
            else
            {
                SelectedTab = "DiagnosticTests";
            }
        }

        /// <summary>
        /// Audit counterpart of the general edit handler. The list box index is used directly on
        /// TestTakenListAudit, so both must stay in the same order.
        /// </summary>
        private void lbxTestsTakenAudit_DoubleClick(object sender, EventArgs e)
        {
            // Prevent double click event if nothing is selected on the listbox.
            if (lbxTestsTakenAudit.SelectedIndex >= 0)
            {
                var index = lbxTestsTakenAudit.SelectedIndex;
                // The stored test's type, as an integer, is what gets passed to the edit dialog.
                Int32 enmTestType = (int)GlobalVariableService.TestTakenListAudit[index].EnmTestType;
                EnumTestType testT = (EnumTestType)enmTestType;
                var num = enmTestType;

                //AT129 Check for External Source Presence
                if (testT.ToString() == "MAGX" || testT.ToString() == "VOCX" || testT.ToString() == "WATX" || testT.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalSource1}\n{Properties.Resources.NoExternalSource2}\n{Properties.Resources.NoExternalSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

                if (testT.ToString() == "MAGP" || testT.ToString() == "VOCP" || testT.ToString() == "WATP" || testT.ToString() == "STRP")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3" || GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3")
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalProgACSource1}\n{Properties.Resources.NoExternalProgACSource2}\n{Properties.Resources.NoExternalProgACSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // Passes the stored audit test and its position within the audit list, not its
                // shared number.
                AddOrEditTestAudit(EnumTestAction.Edit, num, GlobalVariableService.TestTakenListAudit[index], index);
            }
        }

        /// <summary>
        /// Same rule as the general list: 13 pixels per line of item text.
        /// </summary>
        private void lbxTestsTakenAudit_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            itemHeight = 13 * (Regex.Matches(lbxTestsTakenAudit.Items[e.Index].ToString(), Environment.NewLine).Count + 1);
            e.ItemHeight = itemHeight;
        }

        /// <summary>
        /// Audit numbering continues after the general list. With 3 general items, audit index 0 is
        /// drawn as "4.".
        /// </summary>
        private void lbxTestsTakenAudit_DrawItem(object sender, DrawItemEventArgs e)
        {
            var totalName = lbxTestsTakenGeneral.Items.Count;
            if (e.Index < 0) return;
            // Get the text.
            string txt = (e.Index + totalName + 1) + ".\t" + lbxTestsTakenAudit.Items[e.Index];
            
            // Draw the background.
            e.DrawBackground();
            // Draw the text.
            e.Graphics.DrawString(txt, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }

        /// <summary>
        /// Deleting an audit test removes it from the global list and the list box, marks the
        /// program unsaved, and then fixes the error code lists.
        /// </summary>
        private void lbxTestsTakenAudit_KeyDown(object sender, KeyEventArgs e)
        {
            // Prevent key down event if nothing is selected on the listbox.
            if (e.KeyCode == Keys.Delete && lbxTestsTakenAudit.SelectedIndex >= 0)
            {
                // Captured before removal, because the selection changes once the item is removed.
                var testNum = lbxTestsTakenAudit.SelectedIndex;

                // Remove TestNum from GlobalVariableService.TestTakenListAudit
                GlobalVariableService.TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);

                // Remove the TestNum from TestTakenList label
                this.lbxTestsTakenAudit.Items.Remove(lbxTestsTakenAudit.SelectedItem);

                // Update Display Text
                OwnerObjectTestProgram.UnsaveChanges();

                // Converts the audit position into the shared 0-based position. With 3 general
                // items, audit index 1 becomes 4, so the entry numbered 5 is removed. This relies
                // on the general list box count matching TestTakenListGeneral.
                var testNoVal = lbxTestsTakenGeneral.Items.Count + testNum;
                RemoveErrorCodeFromAudAndRefreshTestNumber(testNoVal);
            }
        }

        /// <summary>
        /// TestNum is a shared 0-based position. The entry numbered TestNum+1 is removed from the
        /// audit list, and higher numbers in the audit and diagnostic lists drop by one. General
        /// entries are left alone because all their numbers are lower.
        /// </summary>
        public void RemoveErrorCodeFromAudAndRefreshTestNumber(int TestNum)
        {
            // Separate the refresh testnum from the remove error code.
            // Remove AND Refresh at the same time.
            string htmlcolor = string.Empty;
            string errorcode = string.Empty;
            bool found = false;
            int RowPositionRemoved = 0;

            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                var TestNumPlus = TestNum + 1;
                // Only the first entry with the matching number is removed. If none matches, the
                // renumbering still runs.
                if (TestNumPlus == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                {
                    htmlcolor = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                    errorcode = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                    RowPositionRemoved = i;
                    found = true;
                    break;
                }
            }

            if (found)
            {
                GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(RowPositionRemoved);
            }


            //Refresh DataRows in List - refer to table.
            for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
            {
                // Only audit entries after the deleted test move down. FileOutput is rebuilt to
                // carry the new number.
                if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) - 1;

                    string str1 = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);

                    GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = str1;
                }
            }

            //Refresh Diagnostic Error Code List
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
            {
                // Every diagnostic number lies above the deleted audit test's number, so this
                // threshold shifts them down as well.
                if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber > TestNum + 1)
                {
                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) - 1;

                    string str1 = String.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber, GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                    GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = str1;
                }
            }
        }

        /// <summary>
        /// Same right-click and drag behaviour as the general list. Note that TestIndex here holds
        /// a position within the audit list only.
        /// </summary>
        private void lbxTestsTakenAudit_MouseDown(object sender, MouseEventArgs e)
        {
            //Added : AT267
            if (lbxTestsTakenAudit.Items.Count > 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    lbxTestsTakenAudit.SelectedIndex = lbxTestsTakenAudit.IndexFromPoint(e.X, e.Y);
                    TestIndex = lbxTestsTakenAudit.SelectedIndex;
                }
                else
                {
                    if ((lbxTestsTakenAudit.SelectedItem != null) && (e.Clicks == 1))
                    {
                        lbxTestsTakenAudit.DoDragDrop(lbxTestsTakenAudit.SelectedItem, DragDropEffects.Move);
                    }
                }
            }
            else
            {
                TestIndex = -1;
            }
        }

        private void lbxTestsTakenAudit_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Reports Move for anything dragged over the audit list, so the drop cursor is shown.
        /// </summary>
        private void lbxTestsTakenAudit_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Diagnostic counterpart of the edit handler. The list box index must line up with
        /// TestTakenListDiagnostic.
        /// </summary>
        private void lbxTestsTakenDiagnostic_DoubleClick(object sender, EventArgs e)
        {
            if (lbxTestsTakenDiagnostic.SelectedIndex >= 0)
            {
                var index = lbxTestsTakenDiagnostic.SelectedIndex;
                Int32 enmTestType = (int)GlobalVariableService.TestTakenListDiagnostic[index].EnmTestType;
                EnumTestType testT = (EnumTestType)enmTestType;
                var num = enmTestType;

                //AT129 Check for External Source Presence
                if (testT.ToString() == "MAGX" || testT.ToString() == "VOCX" || testT.ToString() == "WATX" || testT.ToString() == "STRX")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" || GlobalVariableService.ExternalSource.SourceType == null)
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalSource1}\n{Properties.Resources.NoExternalSource2}\n{Properties.Resources.NoExternalSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }

                if (testT.ToString() == "MAGP" || testT.ToString() == "VOCP" || testT.ToString() == "WATP" || testT.ToString() == "STRP")
                {
                    if (GlobalVariableService.ExternalSource.SourceType == "" && GlobalVariableService.ExternalSource.Type != "3" || GlobalVariableService.ExternalSource.SourceType == null && GlobalVariableService.ExternalSource.Type != "3")
                    {
                        MessageBox.Show($"{Properties.Resources.NoExternalProgACSource1}\n{Properties.Resources.NoExternalProgACSource2}\n{Properties.Resources.NoExternalProgACSource3}", Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // Passes the stored diagnostic test and its position within the diagnostic list.
                AddOrEditTestDiagnostic(EnumTestAction.Edit, num, GlobalVariableService.TestTakenListDiagnostic[index], index);
            }
        }

        /// <summary>
        /// Same rule as the other lists: 13 pixels per line of item text.
        /// </summary>
        private void lbxTestsTakenDiagnostic_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            itemHeight = 13 * (Regex.Matches(lbxTestsTakenDiagnostic.Items[e.Index].ToString(), Environment.NewLine).Count + 1);
            e.ItemHeight = itemHeight;
        }

        /// <summary>
        /// Diagnostic numbering continues after the general and audit tests. With 3 general and 2
        /// audit items, diagnostic index 0 is drawn as "6.".
        /// </summary>
        private void lbxTestsTakenDiagnostic_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Adjust testnum for labels

            var totalName = lbxTestsTakenAudit.Items.Count + lbxTestsTakenGeneral.Items.Count;
            if (e.Index < 0) return;
            // Get the text.
            string txt = (e.Index + totalName + 1) + ".\t" + lbxTestsTakenDiagnostic.Items[e.Index];
            // Draw the background.
            e.DrawBackground();
            // Draw the text.
            e.Graphics.DrawString(txt, e.Font, new SolidBrush(e.ForeColor), e.Bounds);
        }
    }


}
