/*
 * Builds the test program text, saves it, and lets the user attach or remove an error code and
 * color on the selected test in one of three tabs (general, audit, diagnostic). It also exports
 * every taken test to a CSV file. All shared state lives in GlobalVariableService: three test
 * lists, three matching error-color-code lists, the saved path and the last file text. Error-code
 * entries are keyed by a running test number that counts general tests first, then audit, then
 * diagnostic. SaveAllTest stores the exported rows in AfterTestSave, and CheckIfTestIsSameAsBefore
 * rebuilds the same rows later and compares them with it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BranoRex.Properties;
using BranoRex.ErrorCode;
using Service;
using System.Reflection;
using System.Linq;
using Model.TestProgram;

namespace BranoRex
{
    public partial class frmTestProgram : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the service from the form through Map(), names the part, and returns the
        /// program text with every CRLF and every space removed. Spaces inside values are stripped
        /// too, so the result is a compact string and cannot be written back as file content.
        /// </summary>
        public string Output()
        {
            _testProgramService = Map();

            // With no saved path yet the part is named UNTITLED, so an unsaved program still gets
            // a part line.
            if (GlobalVariableService.Saved.Fullpath == null)
            {
                _testProgramService.Part.Value = "UNTITLED";
            }
            else
            {
                // The extension is stripped twice, so two trailing extensions both go. For example
                // "C:\p\abc.atp.bak" gives "abc.atp" and then "abc", while "C:\p\abc.atp" gives
                // "abc" and then stays "abc".
                _testProgramService.Part.Value = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(GlobalVariableService.Saved.Fullpath));
            }

            // Output is taken only after Part.Value is set, because the part name is part of the
            // generated text.
            var result = _testProgramService.GetTestProgramOutput().Replace("\r\n", "").Replace(" ", "");
            return result;
        }
        /// <summary>
        /// Writes the current program back over the file at Saved.Fullpath. Saved.Fullpath must
        /// already be set, since FileInfo is built from it before anything else runs.
        /// </summary>
        public void SaveIfChangesMadeWithTheSameFileName()
        {
            //check if read only
            var file = new FileInfo(GlobalVariableService.Saved.Fullpath);
            var fileStatus = file.IsReadOnly;

            // A read-only file is never written; CloseSaveReadOnly handles that case instead.
            if (fileStatus == true)
            {
                CloseSaveReadOnly();
            }
            else
            {
                _testProgramService = Map();
                // The part name is made differently from Output: ".atp" and ".ATP" are removed
                // anywhere in the full path, then the file name is taken. "C:\x\abc.atp" gives
                // "abc", but a mixed-case "abc.Atp" keeps its extension.
                _testProgramService.Part.Value = Path.GetFileName(GlobalVariableService.Saved.Fullpath.Replace(".atp", "").Replace(".ATP", ""));

                var txtToWrite = _testProgramService.GetTestProgramOutput();


                // FileOutput is updated before the write so PartNumber later reads the text that
                // was just saved.
                GlobalVariableService.FileOutput = txtToWrite;

                // WriteAllText replaces the whole file content, not just the changed parts.
                File.WriteAllText(GlobalVariableService.Saved.Fullpath, txtToWrite);
            }
        }
        
        //------error code --------------------//
        private void setErrorCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These defaults mean "no existing entry". When the search below finds an entry, index
            // holds its position in the error-code list and enableErrorColorCode becomes true.
            string errorColorCode = string.Empty;
            string errorCode = string.Empty;
            bool enableErrorColorCode = false;
            int index = 0;

            // The dialog built with false is the one shown when the selected test has no entry
            // yet. A found entry replaces it with a dialog preloaded with the stored color and
            // code.
            var frmErrorCode = new frmErrorCode(false);
            // Any tab name other than GeneralTests or AuditTests falls through to the diagnostic
            // branch.
            if (this.SelectedTab == "GeneralTests")
            {
                // TestIndex of -1 means no test is selected. No dialog is shown, but sorting and
                // the unsaved-changes call at the end still run.
                if (TestIndex > -1)
                {
                    for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // Test numbers are 1-based, so a TestIndex of 0 matches TestNumber 1.
                        var testNo = ((int)TestIndex + 1);
                        if (testNo == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            errorColorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            errorCode = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            frmErrorCode = new frmErrorCode(GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode, true);
                            index = i;
                            enableErrorColorCode = true;
                            // Only the first entry with a matching number is used.
                            break;
                        }
                    }
                    // The dialog is modal, so nothing below runs until the user closes it.
                    var result = frmErrorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        var forUIshwoNum = ((int)TestIndex + 1);
                        if (enableErrorColorCode)
                        {
                            // The old entry is removed and the new one is appended at the end.
                            // This leaves the list out of order, which is why SortErrorCode runs
                            // after every edit.
                            GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(index);
                            // The entry is rebuilt from a comma-joined text such as
                            // "3,<color>,<code>" and parsed by ExtractGenErrorColorcode, the same
                            // path used for entries read from text.
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            var generalErrorColorCode = TestProgramService.ExtractGenErrorColorcode(msg);
                            GlobalVariableService.TestTakenListGenErrorColorCode.Add(generalErrorColorCode);

                            // The test is re-parsed from its stored FileOutput, and the list and
                            // the list box are updated at the same index. This keeps position i in
                            // the list matching line i in the list box.
                            var test = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTest(test);

                            GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                            this.lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, generalTest);
                            // The list box line shows the test text followed by an indented error
                            // code line and a color line.
                            this.lbxTestsTakenGeneral.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + generalErrorColorCode.ErrorCode + "\r\n\tColor: " + generalErrorColorCode.HexColor + "\r\n\r\n");

                        }
                        else
                        {
                            // No entry existed, so only an append is needed, with no RemoveAt
                            // beforehand.
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            var generalErrorColorCode = TestProgramService.ExtractGenErrorColorcode(msg);
                            GlobalVariableService.TestTakenListGenErrorColorCode.Add(generalErrorColorCode);

                            var test = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTest(test);

                            GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                            this.lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenGeneral.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + generalErrorColorCode.ErrorCode + "\r\n\tColor: " + generalErrorColorCode.HexColor + "\r\n\r\n");
                        }

                    }
                    else
                    {
                        // On any result other than OK, a change is made only when an entry existed
                        // and the dialog reports Enable as false. That entry is then dropped and
                        // the line is redrawn without the error suffix; otherwise nothing changes.
                        if (frmErrorCode.Enable == false && enableErrorColorCode == true)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode.RemoveAt(index);

                            var test = GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTest(test);

                            GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                            this.lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListGeneral.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenGeneral.Items.Insert(TestIndex, generalTest.UIOutput);
                        }
                    }
                }


            }
            else if (this.SelectedTab == "AuditTests")
            {

                if (TestIndex > -1)
                {
                    for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // Audit numbers come after all general tests. For example, with 4 general
                        // tests, audit index 1 gives 4 + 2 = 6.
                        var testNo = GlobalVariableService.TestTakenListGeneral.Count + ((int)TestIndex + 1);
                        if (testNo == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            frmErrorCode = new frmErrorCode(GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode, true);
                            index = i;
                            enableErrorColorCode = true;
                            break;
                        }
                    }
                    var result = frmErrorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // The stored number uses the general list box item count, while the search
                        // above uses the general list count. Both give the same value only while
                        // the list and the list box are kept in step, as every edit here does.
                        var forUIshwoNum = this.lbxTestsTakenGeneral.Items.Count + ((int)TestIndex + 1);
                        if (enableErrorColorCode)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(index);
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            // Audit entries are parsed with the audit extractor and land in the
                            // audit error list, even though the local keeps the general name.
                            var generalErrorColorCode = TestProgramService.ExtractAudErrorColorcode(msg);
                            GlobalVariableService.TestTakenListAudErrorColorCode.Add(generalErrorColorCode);

                            var test = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                            // Audit tests are re-parsed with ExtractTestAudit, not the general
                            // parser.
                            var generalTest = TestProgramService.ExtractTestAudit(test);

                            GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                            this.lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListAudit.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenAudit.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + generalErrorColorCode.ErrorCode + "\r\n\tColor: " + generalErrorColorCode.HexColor + "\r\n\r\n");

                        }
                        else
                        {
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            var generalErrorColorCode = TestProgramService.ExtractAudErrorColorcode(msg);
                            GlobalVariableService.TestTakenListAudErrorColorCode.Add(generalErrorColorCode);

                            var test = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTestAudit(test);

                            GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                            this.lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListAudit.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenAudit.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + generalErrorColorCode.ErrorCode + "\r\n\tColor: " + generalErrorColorCode.HexColor + "\r\n\r\n");
                        }

                    }
                    else
                    {
                        // This is the same cancel rule as the general tab, applied to the audit
                        // lists and list box.
                        if (frmErrorCode.Enable == false && enableErrorColorCode == true)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode.RemoveAt(index);

                            var test = GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTestAudit(test);

                            GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                            this.lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListAudit.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenAudit.Items.Insert(TestIndex, generalTest.UIOutput);
                        }
                    }
                }

            }
            else
            {
                if (TestIndex > -1)
                {
                    for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Diagnostic numbers follow all general and audit tests. For example, with
                        // 4 general and 3 audit tests, diagnostic index 0 gives 4 + 3 + 1 = 8.
                        var testNo = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + ((int)TestIndex + 1);
                        if (testNo == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            frmErrorCode = new frmErrorCode(GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode, true);
                            index = i;
                            enableErrorColorCode = true;
                            break;
                        }
                    }
                    var result = frmErrorCode.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        // As in the audit branch, list box counts stand in for list counts here
                        // and agree only while both stay aligned.
                        var forUIshwoNum = this.lbxTestsTakenGeneral.Items.Count + this.lbxTestsTakenAudit.Items.Count + ((int)TestIndex + 1);
                        if (enableErrorColorCode)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(index);
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            var diagErrorColorCode = TestProgramService.ExtractDiagErrorColorcode(msg);
                            GlobalVariableService.TestTakenListDiagErrorColorCode.Add(diagErrorColorCode);

                            var test = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                            // Diagnostic tests are re-parsed with ExtractTestDiagnostic.
                            var generalTest = TestProgramService.ExtractTestDiagnostic(test);

                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                            this.lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenDiagnostic.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + diagErrorColorCode.ErrorCode + "\r\n\tColor: " + diagErrorColorCode.HexColor + "\r\n\r\n");

                        }
                        else
                        {
                            var msg = string.Format("{0},{1},{2}", forUIshwoNum, frmErrorCode.HexColor, frmErrorCode.ErrorCode);
                            var diagErrorColorCode = TestProgramService.ExtractDiagErrorColorcode(msg);
                            GlobalVariableService.TestTakenListDiagErrorColorCode.Add(diagErrorColorCode);

                            var test = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTestDiagnostic(test);

                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                            this.lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenDiagnostic.Items.Insert(TestIndex, generalTest.UIOutput + "\tError Code: " + diagErrorColorCode.ErrorCode + "\r\n\tColor: " + diagErrorColorCode.HexColor + "\r\n\r\n");
                        }

                    }
                    else
                    {
                        // This is the same cancel rule, applied to the diagnostic lists and list
                        // box.
                        if (frmErrorCode.Enable == false && enableErrorColorCode == true)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode.RemoveAt(index);

                            var test = GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                            var generalTest = TestProgramService.ExtractTestDiagnostic(test);

                            GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                            this.lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                            GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex, generalTest);
                            this.lbxTestsTakenDiagnostic.Items.Insert(TestIndex, generalTest.UIOutput);
                        }
                    }
                }


            }

            //sorting

            SortErrorCode();
            // The owner is told there are unsaved changes whatever the dialog result, including
            // when nothing was selected.
            OwnerObjectTestProgram.UnsaveChanges();

        }
        /// <summary>
        /// Puts each of the three error lists back in test-number order after appends. OrderBy
        /// keeps equal numbers in their current order, and each list is replaced by a new list
        /// rather than sorted in place.
        /// </summary>
        private void SortErrorCode()
        {
            //sort error code
            GlobalVariableService.TestTakenListGenErrorColorCode = GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ToList<TestTakenGenErrorColorCode>();
            GlobalVariableService.TestTakenListAudErrorColorCode = GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ToList<TestTakenAudErrorColorCode>();
            GlobalVariableService.TestTakenListDiagErrorColorCode = GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ToList<TestTakenDiagErrorColorCode>();
        }
        private void saveAllTestInfoToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Everything, including the empty check and the file dialog, happens in SaveAllTest.
            SaveAllTest();
        }


        /* ============================================================================
           ---------------------- Save all test info to csv -------------------------
           ============================================================================
        */
        private static string AssemblyVersion
        {
            get
            {
                string[] versionStr = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                var version = versionStr[0] + "." + versionStr[1] + "." + versionStr[2];
                return version;
            }
        }
        public string FilePathNameTsv { get; set; }
        /// <summary>
        /// Set to the chosen path only after a CSV save gets past the lock check.
        /// </summary>
        public string FilePathName { get; set; }
        /// <summary>
        /// True after a CSV write; false when the user cancels or the target file is locked.
        /// </summary>
        public bool SaveCsv { get; set; }
        public bool SaveTsv { get; set; }
        /// <summary>
        /// Holds the test rows from the last successful CSV export; CheckIfTestIsSameAsBefore
        /// compares against it.
        /// </summary>
        public string AfterTestSave { get; set; }
        /// <summary>
        /// Exports every taken test to a CSV file the user chooses, in general, audit, diagnostic
        /// order. If all three lists are empty it only shows a message.
        /// </summary>
        private void SaveAllTest()
        {

            if (GlobalVariableService.TestTakenListGeneral.Count > 0 || GlobalVariableService.TestTakenListAudit.Count > 0 || GlobalVariableService.TestTakenListDiagnostic.Count > 0)
            {
                // The header block has the title and version, the date (day, short month name,
                // four-digit year), the time in 12-hour form with AM/PM, the part number, a blank
                // line, and an 11-column heading row.
                string forCSV = "\"AT Editor Test Results\",\"V" + AssemblyVersion + "\"" + Environment.NewLine +
                                "\"DATE:\",\"" + (DateTime.Now.ToString("dd-MMM-yyyy")).ToString() + "\"" + Environment.NewLine +
                                "\"TIME:\",\"" + DateTime.Now.ToString("hh:mm:ss tt").ToString() + "\"" + Environment.NewLine +
                                "\"PART NUMBER:\",\"" + PartNumber() + "\"" + Environment.NewLine + Environment.NewLine +
                                 "\"TEST INFO\",\"ID\",\"TEST\",\"RESULT\",\"UNITS\",\"PASS/FAIL\",\"STATUS\",\"POL\",\"+/-\",\"POL RESULT\",\"TIME\"" + Environment.NewLine;
                // The same rows are collected here without the header, so a later comparison is
                // not affected by the date or time.
                string testSummary = string.Empty;

                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // Each test fills only the first column and leaves the other ten empty,
                    // matching the 11-column heading.
                    forCSV += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    testSummary += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    forCSV += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    testSummary += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    forCSV += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                    testSummary += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
                }


                // The filter only offers .csv files; the text is written to whatever name the
                // dialog returns.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Run program file (*.csv)|*.csv";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The lock check runs before any state changes, so a locked file leaves
                    // AfterTestSave and FilePathName untouched.
                    if (IsFileLocked(saveFileDialog.FileName))
                    {
                        SaveCsv = false;
                        MessageBox.Show(BranoRex.Properties.Resources.FileIsOpen, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // AfterTestSave is assigned before the write, so it reflects the rows that
                        // are about to be exported.
                        AfterTestSave = testSummary;
                        SaveCsv = true;
                        FilePathName = saveFileDialog.FileName;

                        // StreamWriter replaces any existing file content at the chosen path.
                        using (var writeCsv = new StreamWriter(saveFileDialog.FileName))
                        {
                            writeCsv.Write(forCSV);
                        }

                        DialogResult dlgResult = MessageBox.Show(BranoRex.Properties.Resources.RunProgSuccessful, BranoRex.Properties.Resources.CaptionSuccess, MessageBoxButtons.OK);
                    }
                }
                else
                {
                    // A cancelled dialog marks the CSV save as not done, without touching
                    // AfterTestSave.
                    SaveCsv = false;
                }
            }
            else
            {
                MessageBox.Show(BranoRex.Properties.Resources.AddTestFirst, BranoRex.Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Tries to open the file with no sharing allowed; an IOException, such as when another
        /// program holds the file open, counts as locked. OpenOrCreate creates an empty file when
        /// none exists, so the path exists after this check. Exceptions other than IOException are
        /// not caught here.
        /// </summary>
        private bool IsFileLocked(string filename)
        {
            bool Locked = false;

            try
            {
                FileStream fs =
                    File.Open(filename, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.None);
                // Closing at once releases the handle, so the later StreamWriter can open the same
                // file.
                fs.Close();
            }
            catch (System.IO.IOException)
            {
                Locked = true;
            }
            return Locked;
        }
        /// <summary>
        /// Reads the part name from the last saved text. It finds the first line that is exactly
        /// "[Part]" and returns the first non-empty line after it. For example "[Part]\r\n\r\nABC"
        /// gives "ABC"; with no such line, or nothing after it, the result stays UNTITLED.
        /// </summary>
        private string PartNumber()
        {
            string result = "UNTITLED";
            // Lines are split only on CRLF, so a "[Part]" line ending in a bare LF is not
            // recognised.
            string[] partInfo = Regex.Split(GlobalVariableService.FileOutput, "\r\n");

            for (int i = 0; i < partInfo.Length; i++)
            {
                if (partInfo[i] == "[Part]")
                {
                    for (int j = i + 1; j < partInfo.Length; j++)
                    {
                        if (partInfo[j] != "")
                        {
                            result = partInfo[j];
                            break;
                        }
                    }
                    // Only the first "[Part]" section is read.
                    break;
                }

            }


            return result;
        }

        /// <summary>
        /// Rebuilds the test rows exactly as SaveAllTest does and returns true only when they equal
        /// AfterTestSave. Before any successful export AfterTestSave is null, so the result is
        /// false even when there are no tests.
        /// </summary>
        public bool CheckIfTestIsSameAsBefore()
        {
            var isSame = false;

            string testSummary = string.Empty;
            for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
            {
                testSummary += "\"" + GlobalVariableService.TestTakenListGeneral[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }
            for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
            {
                testSummary += "\"" + GlobalVariableService.TestTakenListAudit[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }
            for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
            {
                testSummary += "\"" + GlobalVariableService.TestTakenListDiagnostic[i].UIOutput + "\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\",\"\"" + Environment.NewLine;
            }

            // This is an ordinal string comparison, so any change in a test's UIOutput, or in test
            // order, makes the result false.
            if (this.AfterTestSave != testSummary)
            {
                isSame = false;
            }
            else
            {
                isSame = true;
            }

            return isSame;
        }


        /// <summary>
        /// Clears the selection in all three tabs at once, not just the visible one.
        /// </summary>
        private void DeselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.lbxTestsTakenGeneral.ClearSelected();
            this.lbxTestsTakenAudit.ClearSelected();
            this.lbxTestsTakenDiagnostic.ClearSelected();
        }

        /// <summary> 

        /// Clean up any resources being used. 

        /// </summary> 

        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>  

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

    }
}
