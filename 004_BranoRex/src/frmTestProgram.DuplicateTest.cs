/*
 * Duplicates the selected test on the General, Audit or Diagnostic tab and keeps the shared
 * error-color-code lists consistent with the new order; it also provides the load-compensation
 * checks, a test-list getter and a unique terminal adder for this form. The click handler copies
 * the selected test by parsing its FileOutput text again, and inserts the copy directly after the
 * source in the global list and in the list box. When the source test has an error color code,
 * that entry is copied as well. Error color codes carry a 1-based test number that runs across all
 * three sections in General, Audit, Diagnostic order, so MoveTestNumberAfterDuplicate must raise
 * every later number by one after each insert. All of this state lives in lists on
 * GlobalVariableService that the rest of the program also reads.
 */
using Model.TestProgram;
using Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {

        #region private method
        /// <summary>
        /// (1) Duplicate General Test 
        /// (2) Duplicate Audit Test
        /// (3) Duplicate Diagnostic Test
        /// </summary>
        private void duplicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SelectedTab picks the section to duplicate in; any value other than GeneralTests or
            // AuditTests falls through to the diagnostic branch.
            if (this.SelectedTab == "GeneralTests")
            {
                // TestIndex is the 0-based row selected in the current tab's list. A value of -1
                // means nothing is selected, and then nothing is duplicated, although the
                // unsaved-changes call at the end still runs.
                if (this.TestIndex > (-1))
                {
                    // ind_1 to ind_3 hold the matched error code's test number, color and code,
                    // ind_5 holds its position in the list, and ind_4 records whether a match was
                    // found.
                    int ind_1 = 0;
                    string ind_2 = string.Empty, ind_3 = string.Empty;
                    bool ind_4 = false;
                    int ind_5 = 0;

                    ErrorCode.frmErrorCode frmErrorCodeLocal = new ErrorCode.frmErrorCode(false);
                    // (1) Copy the test from TestTakenList
                    for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // General tests take the first global test numbers, so the 1-based number
                        // is simply TestIndex + 1; for example, row 2 is test 3.
                        int varTestNumber = this.TestIndex + 1;
                        // Only the first entry with this number is used, because the break ends
                        // the search.
                        if (varTestNumber == GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            ind_1 = GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                            ind_2 = GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            ind_3 = GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            ind_5 = i;
                            ind_4 = true;
                            break;
                        }
                    }
                    if (ind_4 == true) // Existing error color code
                    {
                        // The copy's error code is written as a comma-separated line with the test
                        // number raised by one, then parsed back with ExtractGenErrorColorcode, so
                        // the copy is built from text and not taken from the original entry.
                        string getTestInTestYbk = string.Format("{0},{1},{2}", (ind_1 + 1), ind_2, ind_3);
                        TestTakenGenErrorColorCode testGetDetail = TestProgramService.ExtractGenErrorColorcode(getTestInTestYbk);
                        GlobalVariableService.TestTakenListGenErrorColorCode.Add(testGetDetail);
                        // OrderBy is stable, and the ThenBy key places the new entry ahead of any
                        // existing entry with the same number. Example: if test 3 sits at ind_5
                        // and is followed by test 4, the list becomes 3, new 4, old 4, so old 4
                        // lands at ind_5 + 2. This relies on the list already being sorted by test
                        // number.
                        GlobalVariableService.TestTakenListGenErrorColorCode = GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ThenBy(a => ReferenceEquals(a, testGetDetail) ? 0 : 1).ToList();

                        // This passes a list position, not a test number. With ErrorCodeExist
                        // true, the general list is shifted from position ind_5 + 2, which after
                        // the sort is the first entry past the new copy. The audit and diagnostic
                        // lists are still compared by their TestNumber field against this same
                        // value.
                        MoveTestNumberAfterDuplicate((ind_5 + 2), this.SelectedTab, ind_4);

                        // The test is copied by parsing its FileOutput line again. The copy is
                        // inserted directly after the source in both the global list and the list
                        // box, so the two stay index-aligned.
                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListGeneral[this.TestIndex].FileOutput;
                        TestTakenGeneral testGetUIOutput = TestProgramService.ExtractTest(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListGeneral.Insert((this.TestIndex + 1), testGetUIOutput);
                        // The list box text adds the error code and color lines to the test's
                        // UIOutput, and the Audit and Diagnostic branches use the same layout.
                        this.lbxTestsTakenGeneral.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput + "\tError Code: " + testGetDetail.ErrorCode + "\r\n\tColor: " + testGetDetail.HexColor + "\r\n\r\n");
                    }
                    else
                    {
                        // With no error code, the shift compares test numbers: every entry
                        // numbered TestIndex + 2 or higher, in all three lists, moves up by one.
                        // Example: duplicating row 2 (test 3) makes the copy test 4, so the old
                        // test 4 becomes 5.
                        MoveTestNumberAfterDuplicate((this.TestIndex + 2), this.SelectedTab, ind_4);

                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListGeneral[this.TestIndex].FileOutput;
                        TestTakenGeneral testGetUIOutput = TestProgramService.ExtractTest(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListGeneral.Insert((this.TestIndex + 1), testGetUIOutput);
                        // Only UIOutput is shown, because there is no error code or color to add.
                        this.lbxTestsTakenGeneral.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput);
                    }
                }
            }
            else if (this.SelectedTab == "AuditTests")
            {
                if (this.TestIndex > (-1))
                {
                    int ind_1 = 0;
                    string ind_2 = string.Empty, ind_3 = string.Empty;
                    bool ind_4 = false;
                    int ind_5 = 0;
                    // (1) Copy the error color code
                    ErrorCode.frmErrorCode frmErrorCodeLocal = new ErrorCode.frmErrorCode(false);
                    for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // Audit test numbers come after all general tests; for example, with 5
                        // general tests, audit row 1 is test 7.
                        int varTestNumber = GlobalVariableService.TestTakenListGeneral.Count + this.TestIndex + 1;
                        if (varTestNumber == GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            ind_1 = GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                            ind_2 = GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                            ind_3 = GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                            ind_5 = i;
                            ind_4 = true;
                            break;
                        }
                    }
                    if (ind_4 == true)
                    {
                        string getTestInTestYbk = string.Format("{0},{1},{2}", (ind_1 + 1), ind_2, ind_3); // (1) Added 1
                        TestTakenAudErrorColorCode testGetDetail = TestProgramService.ExtractAudErrorColorcode(getTestInTestYbk);
                        GlobalVariableService.TestTakenListAudErrorColorCode.Add(testGetDetail);
                        // This is the same stable re-sort as in the general branch, placing the
                        // new audit entry first among entries with an equal number.
                        GlobalVariableService.TestTakenListAudErrorColorCode = GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ThenBy(a => ReferenceEquals(a, testGetDetail) ? 0 : 1).ToList();

                        // As in the general branch, this is the list position just past the new
                        // copy. Diagnostic entries are compared by their TestNumber against it.
                        MoveTestNumberAfterDuplicate((ind_5 + 2), this.SelectedTab, ind_4);

                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListAudit[this.TestIndex].FileOutput;
                        TestTakenAudit testGetUIOutput = TestProgramService.ExtractTestAudit(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListAudit.Insert((this.TestIndex + 1), testGetUIOutput);
                        this.lbxTestsTakenAudit.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput + "\tError Code: " + testGetDetail.ErrorCode + "\r\n\tColor: " + testGetDetail.HexColor + "\r\n\r\n");

                    }
                    else
                    {
                        // This is the global number of the test that follows the copy. General
                        // entries are all below it and are not touched, while audit and diagnostic
                        // entries at or above it move up by one.
                        MoveTestNumberAfterDuplicate((GlobalVariableService.TestTakenListGeneral.Count + this.TestIndex + 2), this.SelectedTab, ind_4);

                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListAudit[this.TestIndex].FileOutput;
                        TestTakenAudit testGetUIOutput = TestProgramService.ExtractTestAudit(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListAudit.Insert((this.TestIndex + 1), testGetUIOutput);
                        this.lbxTestsTakenAudit.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput);
                    }
                }
            }
            else
            {
                if (this.TestIndex > (-1))
                {
                    int ind_1 = 0;
                    string ind_2 = string.Empty, ind_3 = string.Empty;
                    bool ind_4 = false;
                    int ind_5 = 0;
                    // (1) Copy the error color code
                    ErrorCode.frmErrorCode frmErrorCodeLocal = new ErrorCode.frmErrorCode(false);
                    for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Diagnostic numbers follow every general and audit test; for example,
                        // with 5 general and 3 audit tests, diagnostic row 0 is test 9.
                        int varTestNumber = GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + this.TestIndex + 1;
                        if (varTestNumber == GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            ind_1 = GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                            ind_2 = GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                            ind_3 = GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                            ind_5 = i;
                            ind_4 = true;
                            break;
                        }
                    }
                    if (ind_4 == true)
                    {
                        string getTestInTestYbk = string.Format("{0},{1},{2}", (ind_1 + 1), ind_2, ind_3);
                        TestTakenDiagErrorColorCode testGetDetail = TestProgramService.ExtractDiagErrorColorcode(getTestInTestYbk);
                        GlobalVariableService.TestTakenListDiagErrorColorCode.Add(testGetDetail);
                        // This stable re-sort places the new diagnostic entry ahead of any entry
                        // with the same number.
                        GlobalVariableService.TestTakenListDiagErrorColorCode = GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ThenBy(a => ReferenceEquals(a, testGetDetail) ? 0 : 1).ToList();

                        // On the diagnostic tab only the diagnostic list is shifted, by position
                        // from ind_5 + 2.
                        MoveTestNumberAfterDuplicate((ind_5 + 2), this.SelectedTab, ind_4);

                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListDiagnostic[this.TestIndex].FileOutput;
                        TestTakenDiagnostic testGetUIOutput = TestProgramService.ExtractTestDiagnostic(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListDiagnostic.Insert((this.TestIndex + 1), testGetUIOutput);
                        this.lbxTestsTakenDiagnostic.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput + "\tError Code: " + testGetDetail.ErrorCode + "\r\n\tColor: " + testGetDetail.HexColor + "\r\n\r\n");
                    }
                    else
                    {
                        // This is the number of the test that follows the copy. Only diagnostic
                        // entries at or above it are shifted, because no section comes after the
                        // diagnostic one.
                        MoveTestNumberAfterDuplicate((GlobalVariableService.TestTakenListGeneral.Count + GlobalVariableService.TestTakenListAudit.Count + this.TestIndex + 2), this.SelectedTab, ind_4);

                        string getTestInTestYbkUIOutput = GlobalVariableService.TestTakenListDiagnostic[this.TestIndex].FileOutput;
                        TestTakenDiagnostic testGetUIOutput = TestProgramService.ExtractTestDiagnostic(getTestInTestYbkUIOutput);
                        GlobalVariableService.TestTakenListDiagnostic.Insert((this.TestIndex + 1), testGetUIOutput);
                        this.lbxTestsTakenDiagnostic.Items.Insert((this.TestIndex + 1), testGetUIOutput.UIOutput);
                    }
                }
            }
            // This marks the owning program as having unsaved changes. It runs after every branch,
            // including when no row was selected.
            OwnerObjectTestProgram.UnsaveChanges();
        }


        /// <summary>
        /// Move test number in error color code when duplicate
        /// </summary>
        private void MoveTestNumberAfterDuplicate(int TestNumber, string SelectedTab, bool ErrorCodeExist)
        {
            // Each tab shifts its own list and the list of every later section. Earlier sections
            // keep their numbers, because all of them are below the inserted test.
            if (SelectedTab == "GeneralTests")
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                {
                    // With ErrorCodeExist true, the threshold is a position in the list, not a
                    // test number. That only matches the intended entries because the caller has
                    // just sorted this list by test number.
                    if (ErrorCodeExist == true)
                    {
                        if (i >= TestNumber)
                        {
                            // After the number is raised, FileOutput is rebuilt as number, color
                            // and code separated by comma-space, so the entry's text line carries
                            // the new number.
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) + 1;
                            string GenTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = GenTest;
                        }
                    }
                    else
                    {
                        // With ErrorCodeExist false, the threshold is compared with the entry's
                        // own test number.
                        if (GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) + 1;
                            string GenTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = GenTest;
                        }
                    }
                }

                // Audit entries all follow the general tests, so inserting a general test raises
                // each audit entry whose number reaches the threshold.
                for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) + 1;
                        string AudTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);

                        GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = AudTest;
                    }
                }

                // Diagnostic entries come last and are shifted by the same number rule.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                        string DiagTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = DiagTest;
                    }
                }
            }
            else if (SelectedTab == "AuditTests")
            {
                // On the audit tab, the audit list uses the same choice between position and
                // number, and then the diagnostic list is shifted by number. General entries are
                // left alone.
                for (int i = 0; i < GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                {
                    if (ErrorCodeExist == true)
                    {
                        if (i >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) + 1;
                            string AudTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = AudTest;
                        }
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) + 1;
                            string AudTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = AudTest;
                        }
                    }
                }

                // Diagnostic entries here are always compared by their TestNumber field, whatever
                // ErrorCodeExist says.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                    {
                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                        string DiagTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                        GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = DiagTest;
                    }
                }
            }
            else
            {
                // On the diagnostic tab only the diagnostic list is touched, because it is the
                // last section.
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                {
                    if (ErrorCodeExist == true)
                    {
                        if (i >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                            string DiagTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = DiagTest;
                        }
                    }
                    else
                    {
                        if (GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber >= TestNumber)
                        {
                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                            string DiagTest = string.Format("{0}, {1}, {2}", GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber,
                                GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor, GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode);

                            GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = DiagTest;
                        }
                    }
                }
            }
        }
        #endregion
        #region public method

        /// <summary>
        /// Provide getter for testlist
        /// </summary>
        /// <returns></returns>
        public string AllTest()
        {

            // _testProgramService is replaced with the result of Map before it is queried, so the
            // returned text comes from a newly mapped service. The field keeps that instance
            // afterwards.
            _testProgramService = this.Map();

            return _testProgramService.GetAllTest();

        }

        /// <summary>
        /// Check to ensure that there are load compensation in the test 
        /// list before enabling the option under the Option menu
        /// </summary>
        public bool IsLoadCompEnable()
        {
            // Handle the case where a user edits existing test options within existing test program
            GlobalVariableService.ProgramOption = GlobalVariableService.ProgramOption is not null ? GlobalVariableService.ProgramOption : new Model.ProgramOption.ProgramOption();

            // Besides answering the check, this replaces both service fields and reloads the
            // schematic panel, so every caller gets those side effects.
            this._programOptionService = new ProgramOptionService();
            this._testService = new TestService();
            LoadSchematicInPanel();

            // Assigning DataSource touches the list box. When the call comes from another thread,
            // the assignment is marshalled to the UI thread with Invoke, which waits until it has
            // run.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
                }));
            }
            else
            {
                lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
            }
            // This stays false unless a test matches, because the loops below return true directly
            // on the first match.
            bool _isLoadCompEnable = false;

            // Each list may be null and is then skipped. The search runs through the general,
            // audit and diagnostic lists in that order.
            if (GlobalVariableService.TestTakenListGeneral is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // The match is an ordinal, case-sensitive substring search of the displayed
                    // text, so any test whose UIOutput contains Load Compensation anywhere counts.
                    if (GlobalVariableService.TestTakenListGeneral[i].UIOutput.Contains("Load Compensation"))
                    {
                        return true;
                    }
                }
            }
            if (GlobalVariableService.TestTakenListAudit is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudit[i].UIOutput.Contains("Load Compensation"))
                    {
                        return true;
                    }
                }
            }

            if (GlobalVariableService.TestTakenListDiagnostic is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagnostic[i].UIOutput.Contains("Load Compensation"))
                    {
                        return true;
                    }
                }
            }
            // This is reached only when no list has a match, including when every list is null or
            // empty.
            return _isLoadCompEnable;
        }

        /// <summary>
        /// Check to ensure that there are load compensation in the test 
        /// list before enabling the option under the Option menu
        /// </summary>
        /// <returns></returns>
        public List<bool> IsLoadCompEnableForBatchLoad()
        {
            // The result holds one flag per test, in general, audit, diagnostic order. Position k
            // matches global test number k + 1 as long as all three lists are present.
            List<bool> _ListOfIsLoadCompEnable = new List<bool>();

            // Handle the case where a user edits existing test options within existing test program
            GlobalVariableService.ProgramOption = GlobalVariableService.ProgramOption is not null ? GlobalVariableService.ProgramOption : new Model.ProgramOption.ProgramOption();

            // This performs the same setup as IsLoadCompEnable: new services, a reloaded schematic
            // panel and a rebound test list box.
            this._programOptionService = new ProgramOptionService();
            this._testService = new TestService();
            LoadSchematicInPanel();

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
                }));
            }
            else
            {
                lbxTestList.DataSource = Model.TestType.TestList.Get(GlobalVariableService.ShowAllTest);
            }
            

            // A null list adds no flags, which moves the positions of the later sections' flags
            // forward.
            if (GlobalVariableService.TestTakenListGeneral is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListGeneral.Count; i++)
                {
                    // The same case-sensitive substring test decides each flag, so the list marks
                    // exactly which tests are load compensation tests.
                    if (GlobalVariableService.TestTakenListGeneral[i].UIOutput.Contains("Load Compensation"))
                    {
                        _ListOfIsLoadCompEnable.Add(true);
                    }
                    else
                    {
                        _ListOfIsLoadCompEnable.Add(false);
                    }
                }
            }
            if (GlobalVariableService.TestTakenListAudit is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListAudit.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListAudit[i].UIOutput.Contains("Load Compensation"))
                    {
                        _ListOfIsLoadCompEnable.Add(true);
                    }
                    else
                    {
                        _ListOfIsLoadCompEnable.Add(false);
                    }
                }
            }

            if (GlobalVariableService.TestTakenListDiagnostic is not null)
            {
                for (int i = 0; i < GlobalVariableService.TestTakenListDiagnostic.Count; i++)
                {
                    if (GlobalVariableService.TestTakenListDiagnostic[i].UIOutput.Contains("Load Compensation"))
                    {
                        _ListOfIsLoadCompEnable.Add(true);
                    }
                    else
                    {
                        _ListOfIsLoadCompEnable.Add(false);
                    }
                }
            }
            // The list is empty when all three test lists are null or empty.
            return _ListOfIsLoadCompEnable;
        }
        /// <summary>
        /// Adds unique element into list
        /// </summary>
        private void AddTerminal(string Terminal)
        {
            // The Contains check keeps lsTerminals free of duplicates: a terminal that is already
            // present is ignored, and its first occurrence keeps its place.
            if (!this.lsTerminals.Contains(Terminal))
            {

                this.lsTerminals.Add(Terminal);
            }
        }
        #endregion
    }
}
