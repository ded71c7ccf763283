/*
 * Moves the selected test one place up in the general, audit or diagnostic list, whichever the
 * active tab shows. Each list has a list box that is changed in step with it, and a list of
 * error-code and colour markings. Marking numbers run one-based across all three lists in order:
 * general first, then audit, then diagnostic. If the selected test has a marking, that marking's
 * number goes down by one, and the marking of the test above goes up by one when it is the
 * previous entry in the marking list. If the selected test has no marking, only the marking of the
 * test above, if there is one, goes up. The marking list is then re-sorted and the program is
 * flagged as changed.
 */
using AT5600ControlLibrary;
using Model;
using Model.TestProgram;
using Newtonsoft.Json.Linq;
using Service;
using System;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;
using static Service.GlobalVariableService;
using Color = System.Drawing.Color;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Moves the selected test one place up in whichever list the active tab shows, keeping the
        /// error-code and colour markings numbered to match. TestIndex is the zero-based position
        /// of the selected entry in that tab's list.
        /// </summary>
        private void moveTestUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any tab name other than "GeneralTests" or "AuditTests" falls through to the
            // diagnostic branch at the end.
            if (SelectedTab == "GeneralTests")
            {
                // The first entry cannot move up, so index 0 changes nothing here. The
                // unsaved-changes flag at the end is still raised.
                if (TestIndex > 0)
                {
                    // These locals only live inside this branch. selectedIndex is a position in
                    // the marking list, not in the test list, and isFoundSelected decides which of
                    // the two move paths runs below.
                    string selectedHexColor = string.Empty;
                    string selectedErrorCode = string.Empty;
                    int selectedTestNumber = 0;
                    bool isFoundSelected = false;
                    int selectedIndex = 0;

                    // Looks for a marking that belongs to the selected test. Marking numbers are
                    // one-based, so the test at index 2 carries number 3.
                    for (int x = 0; x < TestTakenListGenErrorColorCode.Count; x++)
                    {
                        // Only the lower bound of TestIndex is checked above. It is used directly
                        // as an index into TestTakenListGeneral and the list box, so it has to be
                        // below their count.
                        int count = TestIndex + 1;
                        if (count == TestTakenListGenErrorColorCode[x].TestNumber)
                        {
                            // Of the values copied here, only selectedIndex and isFoundSelected
                            // steer the steps that follow.
                            selectedTestNumber = TestTakenListGenErrorColorCode[x].TestNumber;
                            selectedHexColor = TestTakenListGenErrorColorCode[x].HexColor;
                            selectedErrorCode = TestTakenListGenErrorColorCode[x].ErrorCode;
                            selectedIndex = x;
                            isFoundSelected = true;
                            // The search stops at the first match, so if two markings share a
                            // number, only the earlier one in list order is treated as the
                            // selected test's marking.
                            break;
                        }
                    }

                    // The selected test has a marking, so its number drops by one. The marking
                    // just before it in the list rises by one when it marks the test directly above.
                    if (isFoundSelected)
                    {
                        // The index-1 branch runs before the selectedIndex branch in this loop.
                        // The neighbour's number is therefore raised before the selected marking
                        // is lowered and the loop ends.
                        for (int i = 0; i < TestTakenListGenErrorColorCode.Count; i++)
                        {
                            // When the selected marking is first in the marking list,
                            // selectedIndex is 0 and no index-1 neighbour exists. Only this branch
                            // then runs, and the test above keeps its number whether or not it has
                            // a marking.
                            if (i == selectedIndex)
                            {
                                // Example: a marking numbered 4 (index 3) becomes 3, matching the
                                // test's new index 2.
                                TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListGenErrorColorCode[i].TestNumber) - 1;

                                // FileOutput is rebuilt after every number change so the saved
                                // "number, colour, code" line matches the new number.
                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListGenErrorColorCode[i].TestNumber, TestTakenListGenErrorColorCode[i].HexColor, TestTakenListGenErrorColorCode[i].ErrorCode);

                                TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;

                                // TestIndex still addresses the selected test at this point,
                                // because TestTakenListGeneral has not been reordered yet.
                                var testFileToBeUsed = TestTakenListGeneral[TestIndex].FileOutput;

                                // The object that goes back into the list is the one ExtractTest
                                // returns for this file line, not the entry that RemoveAt takes
                                // out.
                                var testTaken = TestProgramService.ExtractTest(testFileToBeUsed);

                                // The test object is re-extracted from its own file line, then
                                // removed and reinserted one place higher. The list box below is
                                // changed the same way, so both stay aligned by index.
                                TestTakenListGeneral.RemoveAt(TestIndex);
                                // Trace with entries A, B, C and TestIndex 2: RemoveAt leaves A,
                                // B, and Insert at 1 gives A, C, B. The former entry above now
                                // sits at TestIndex.
                                TestTakenListGeneral.Insert(TestIndex - 1, testTaken);

                                // The list box row for the entry above is not rebuilt. The insert
                                // at TestIndex-1 shifts it down to TestIndex with the text it
                                // already had.
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                // Entries that have a marking are shown with their error code and
                                // colour appended beneath the test text.
                                lbxTestsTakenGeneral.Items.Insert(TestIndex - 1, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListGenErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListGenErrorColorCode[i].HexColor + "\r\n\r\n");

                                // The selection follows the moved row to its new position.
                                lbxTestsTakenGeneral.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenGeneral.Focus();
                                // Leaving the loop here means markings after selectedIndex are
                                // never visited. Their numbers stay as they were, because a move
                                // up only swaps two adjacent positions.
                                break;
                            }
                            else if (i == selectedIndex - 1 && TestTakenListGenErrorColorCode[i].TestNumber == TestIndex)
                            {
                                // The second condition requires this marking's number to equal
                                // TestIndex, which is the number of the test directly above. A
                                // marking at selectedIndex-1 that belongs to an earlier test is
                                // left unchanged. Example: selected number 4 at TestIndex 3,
                                // neighbour number 3 becomes 4, matching the above test's new
                                // index 3.
                                TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListGenErrorColorCode[i].TestNumber) + 1;
                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListGenErrorColorCode[i].TestNumber, TestTakenListGenErrorColorCode[i].HexColor, TestTakenListGenErrorColorCode[i].ErrorCode);
                                TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;

                                // The test list has not changed yet, so this is the selected
                                // test's line, not the neighbour's.
                                var testFileToBeUsed = TestTakenListGeneral[TestIndex].FileOutput;

                                var testTaken = TestProgramService.ExtractTest(testFileToBeUsed);

                                // The row written here holds the selected test's text together
                                // with the neighbour's marking. The selectedIndex branch, which
                                // runs next in the same loop, removes the row at TestIndex again.
                                // The row left at TestIndex afterwards is the former row above,
                                // shifted down.
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                // The list box row at TestIndex is rewritten here, before the
                                // selected row is removed from that position.
                                lbxTestsTakenGeneral.Items.Insert(TestIndex, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListGenErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListGenErrorColorCode[i].HexColor + "\r\n\r\n");
                            }
                        }
                        // Re-sorting by number keeps the markings in list order. The next move
                        // looks up neighbours by list position, so it depends on this order.
                        TestTakenListGenErrorColorCode = TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        // These resets put the locals back to their starting values before the
                        // second search reuses them.
                        selectedHexColor = string.Empty;
                        selectedErrorCode = string.Empty;
                        selectedTestNumber = 0;
                        isFoundSelected = false;
                        selectedIndex = 0;

                        // This search looks for the marking of the test above, because the
                        // selected test has none.
                        for (int x = 0; x < TestTakenListGenErrorColorCode.Count; x++)
                        {
                            // The test above sits at index TestIndex-1, so its one-based number
                            // equals TestIndex.
                            if (TestIndex == TestTakenListGenErrorColorCode[x].TestNumber)
                            {
                                selectedTestNumber = TestTakenListGenErrorColorCode[x].TestNumber;
                                selectedHexColor = TestTakenListGenErrorColorCode[x].HexColor;
                                selectedErrorCode = TestTakenListGenErrorColorCode[x].ErrorCode;
                                selectedIndex = x;
                                isFoundSelected = true;
                                break;
                            }
                        }
                        // If neither test has a marking, no number changes and only the move below
                        // runs.
                        if (isFoundSelected)
                        {
                            for (int i = 0; i < TestTakenListGenErrorColorCode.Count; i++)
                            {
                                if (i == selectedIndex)
                                {
                                    // The test above moves down one place, so its marking number
                                    // goes up by one.
                                    TestTakenListGenErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListGenErrorColorCode[i].TestNumber) + 1;
                                    var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListGenErrorColorCode[i].TestNumber, TestTakenListGenErrorColorCode[i].HexColor, TestTakenListGenErrorColorCode[i].ErrorCode);
                                    TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;
                                    // Only the first marking with that number is raised.
                                    break;
                                }
                            }
                        }
                        // This sort runs whether or not a marking was found, so the list stays in
                        // number order either way.
                        TestTakenListGenErrorColorCode = TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                        // From here on, the list box's SelectedIndex chooses the list entry. It is
                        // read again after each list box change.
                        var testFileToBeUsed = TestTakenListGeneral[lbxTestsTakenGeneral.SelectedIndex].FileOutput;

                        // The general extractor is used here as well, as in the marked path.
                        var testTaken = TestProgramService.ExtractTest(testFileToBeUsed);

                        // The test list is changed before the list box, so both SelectedIndex
                        // reads here return the same position. Removing and inserting in the test
                        // list does not touch the list box selection.
                        TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        TestTakenListGeneral.Insert(lbxTestsTakenGeneral.SelectedIndex - 1, testTaken);

                        // After this removal, the insert uses TestIndex rather than reading
                        // SelectedIndex again. This path therefore relies on the list box
                        // selection having matched TestIndex.
                        lbxTestsTakenGeneral.Items.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        // The moved test is shown without marking text, because it has none.
                        lbxTestsTakenGeneral.Items.Insert(TestIndex - 1, testTaken.UIOutput);
                        // The row for the test above is not rewritten in this path, so any marking
                        // text it shows is kept unchanged.
                        lbxTestsTakenGeneral.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenGeneral.Focus();
                    }
                }
            }
            else if (SelectedTab == "AuditTests")
            {
                // The audit branch follows the same two paths as the general branch. Each marking
                // number is offset by the count of general tests, and each test line is read with
                // the audit extractor.
                if (TestIndex > 0)
                {
                    string selectedHexColor = string.Empty;
                    string selectedErrorCode = string.Empty;
                    int selectedTestNumber = 0;
                    bool isFoundSelected = false;
                    int selectedIndex = 0;

                    // The offset is recomputed on every pass, but it does not change within the
                    // loop because nothing here changes TestTakenListGeneral.
                    for (int x = 0; x < TestTakenListAudErrorColorCode.Count; x++)
                    {
                        // Audit marking numbers continue after the general tests. Example: with 5
                        // general tests, the audit test at index 2 has number 5 + 2 + 1 = 8.
                        int count = TestTakenListGeneral.Count + TestIndex + 1;
                        if (count == TestTakenListAudErrorColorCode[x].TestNumber)
                        {
                            selectedTestNumber = TestTakenListAudErrorColorCode[x].TestNumber;
                            selectedHexColor = TestTakenListAudErrorColorCode[x].HexColor;
                            selectedErrorCode = TestTakenListAudErrorColorCode[x].ErrorCode;
                            selectedIndex = x;
                            isFoundSelected = true;
                            break;
                        }
                    }

                    // A marking was found for the selected audit test, so it moves down by one
                    // number, and the marking directly above in the marking list may move up.
                    if (isFoundSelected)
                    {
                        for (int i = 0; i < TestTakenListAudErrorColorCode.Count; i++)
                        {
                            if (i == selectedIndex)
                            {
                                // Example: with 5 general tests and TestIndex 2, the selected
                                // number 8 becomes 7, the number of audit index 1.
                                TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListAudErrorColorCode[i].TestNumber) - 1;

                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListAudErrorColorCode[i].TestNumber, TestTakenListAudErrorColorCode[i].HexColor, TestTakenListAudErrorColorCode[i].ErrorCode);

                                TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;

                                // Audit entries are parsed with the audit extractor, not the
                                // general one.
                                var testFileToBeUsed = TestTakenListAudit[TestIndex].FileOutput;

                                var testTaken = TestProgramService.ExtractTestAudit(testFileToBeUsed);

                                // Same trace as the general list: the selected entry goes in ahead
                                // of the audit entry above it, and that entry shifts down to
                                // TestIndex.
                                TestTakenListAudit.RemoveAt(TestIndex);
                                TestTakenListAudit.Insert(TestIndex - 1, testTaken);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                // The inserted row keeps the selected test's own marking text,
                                // because the selected marking's colour and code are not changed
                                // by the move.
                                lbxTestsTakenAudit.Items.Insert(TestIndex - 1, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListAudErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListAudErrorColorCode[i].HexColor + "\r\n\r\n");

                                lbxTestsTakenAudit.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenAudit.Focus();
                                break;
                            }
                            else if (i == selectedIndex - 1 && TestTakenListAudErrorColorCode[i].TestNumber == TestTakenListGeneral.Count + TestIndex)
                            {
                                // The neighbour is raised only when its number equals the general
                                // count plus TestIndex, the audit test directly above. Example:
                                // with 5 general tests and TestIndex 2, 7 becomes 8.
                                TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListAudErrorColorCode[i].TestNumber) + 1;
                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListAudErrorColorCode[i].TestNumber, TestTakenListAudErrorColorCode[i].HexColor, TestTakenListAudErrorColorCode[i].ErrorCode);
                                TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
                                // TestIndex still addresses the selected audit test, because
                                // TestTakenListAudit is reordered only in the selectedIndex branch
                                // that follows.
                                var testFileToBeUsed = TestTakenListAudit[TestIndex].FileOutput;
                                var testTaken = TestProgramService.ExtractTestAudit(testFileToBeUsed);
                                // As in the general branch, this row at TestIndex is replaced
                                // again when the selectedIndex branch removes and reinserts the
                                // selected row.
                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListAudErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListAudErrorColorCode[i].HexColor + "\r\n\r\n");
                            }
                        }
                        // The sort is on TestNumber alone, and ToList returns a new list that is
                        // assigned back to the field.
                        TestTakenListAudErrorColorCode = TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        selectedHexColor = string.Empty;
                        selectedErrorCode = string.Empty;
                        selectedTestNumber = 0;
                        isFoundSelected = false;
                        selectedIndex = 0;

                        // This second search runs only when the selected audit test has no
                        // marking.
                        for (int x = 0; x < TestTakenListAudErrorColorCode.Count; x++)
                        {
                            // This is the number of the audit test directly above. With 5 general
                            // tests and TestIndex 2, that is 7.
                            int count = TestTakenListGeneral.Count + TestIndex;
                            if (count == TestTakenListAudErrorColorCode[x].TestNumber)
                            {
                                selectedTestNumber = TestTakenListAudErrorColorCode[x].TestNumber;
                                selectedHexColor = TestTakenListAudErrorColorCode[x].HexColor;
                                selectedErrorCode = TestTakenListAudErrorColorCode[x].ErrorCode;
                                selectedIndex = x;
                                isFoundSelected = true;
                                break;
                            }
                        }
                        // With no marking for either test, the audit marking numbers stay
                        // unchanged.
                        if (isFoundSelected)
                        {
                            for (int i = 0; i < TestTakenListAudErrorColorCode.Count; i++)
                            {
                                if (i == selectedIndex)
                                {
                                    // The audit test above moves to TestIndex, so its number
                                    // becomes the general count plus TestIndex plus one. Example:
                                    // 7 becomes 8 with 5 general tests and TestIndex 2.
                                    TestTakenListAudErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListAudErrorColorCode[i].TestNumber) + 1;
                                    var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListAudErrorColorCode[i].TestNumber, TestTakenListAudErrorColorCode[i].HexColor, TestTakenListAudErrorColorCode[i].ErrorCode);
                                    TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
                                    break;
                                }
                            }
                        }
                        TestTakenListAudErrorColorCode = TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ToList();

                        // From here the audit list box selection chooses the entry, as in the
                        // general path, while the later list box insert uses TestIndex.
                        var testFileToBeUsed = TestTakenListAudit[lbxTestsTakenAudit.SelectedIndex].FileOutput;

                        var testTaken = TestProgramService.ExtractTestAudit(testFileToBeUsed);

                        TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // The list box has not changed yet, so this SelectedIndex is the same
                        // value used for RemoveAt just above.
                        TestTakenListAudit.Insert(lbxTestsTakenAudit.SelectedIndex - 1, testTaken);

                        lbxTestsTakenAudit.Items.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // The moved audit test carries no marking, so only its UIOutput is shown.
                        lbxTestsTakenAudit.Items.Insert(TestIndex - 1, testTaken.UIOutput);
                        lbxTestsTakenAudit.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenAudit.Focus();
                    }

                }
            }
            else
            {
                // Any other tab value is handled as the diagnostic list. Marking numbers here are
                // offset by the general and audit counts together.
                if (TestIndex > 0)
                {
                    string selectedHexColor = string.Empty;
                    string selectedErrorCode = string.Empty;
                    int selectedTestNumber = 0;
                    bool isFoundSelected = false;
                    int selectedIndex = 0;

                    // Both counts are read on each pass, and neither list changes inside this
                    // loop.
                    for (int x = 0; x < TestTakenListDiagErrorColorCode.Count; x++)
                    {
                        // Diagnostic numbers follow both the general and audit lists. Example:
                        // with 5 general tests, 3 audit tests and TestIndex 1, the number is 10.
                        int count = TestTakenListGeneral.Count + TestTakenListAudit.Count + TestIndex + 1;
                        if (count == TestTakenListDiagErrorColorCode[x].TestNumber)
                        {
                            selectedTestNumber = TestTakenListDiagErrorColorCode[x].TestNumber;
                            selectedHexColor = TestTakenListDiagErrorColorCode[x].HexColor;
                            selectedErrorCode = TestTakenListDiagErrorColorCode[x].ErrorCode;
                            selectedIndex = x;
                            isFoundSelected = true;
                            break;
                        }
                    }

                    // The marked path for the diagnostic list lowers the selected marking and may
                    // raise the previous one, the same way as the other two lists.
                    if (isFoundSelected)
                    {
                        for (int i = 0; i < TestTakenListDiagErrorColorCode.Count; i++)
                        {
                            if (i == selectedIndex)
                            {
                                // Example: with 5 general tests, 3 audit tests and TestIndex 1,
                                // the number 10 becomes 9, which belongs to diagnostic index 0.
                                TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListDiagErrorColorCode[i].TestNumber) - 1;

                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListDiagErrorColorCode[i].TestNumber, TestTakenListDiagErrorColorCode[i].HexColor, TestTakenListDiagErrorColorCode[i].ErrorCode);

                                TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;

                                // Diagnostic lines are parsed with the diagnostic extractor,
                                // matching the list they are read from.
                                var testFileToBeUsed = TestTakenListDiagnostic[TestIndex].FileOutput;

                                var testTaken = TestProgramService.ExtractTestDiagnostic(testFileToBeUsed);

                                TestTakenListDiagnostic.RemoveAt(TestIndex);
                                // With TestIndex 1, the selected test becomes the first diagnostic
                                // entry and the former first entry moves to index 1.
                                TestTakenListDiagnostic.Insert(TestIndex - 1, testTaken);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex - 1, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListDiagErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListDiagErrorColorCode[i].HexColor + "\r\n\r\n");

                                lbxTestsTakenDiagnostic.SelectedIndex = TestIndex - 1;
                                lbxTestsTakenDiagnostic.Focus();
                                break;
                            }
                            else if (i == selectedIndex - 1 && TestTakenListDiagErrorColorCode[i].TestNumber == TestTakenListGeneral.Count + TestTakenListAudit.Count + TestIndex)
                            {
                                // Same rule as the other lists, with both counts as the offset.
                                // With 5 general tests, 3 audit tests and TestIndex 1, the
                                // neighbour's 9 becomes 10.
                                TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                                var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListDiagErrorColorCode[i].TestNumber, TestTakenListDiagErrorColorCode[i].HexColor, TestTakenListDiagErrorColorCode[i].ErrorCode);
                                TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
                                // The selected diagnostic test is still at TestIndex here, because
                                // the list is only reordered in the selectedIndex branch that
                                // follows.
                                var testFileToBeUsed = TestTakenListDiagnostic[TestIndex].FileOutput;
                                var testTaken = TestProgramService.ExtractTestDiagnostic(testFileToBeUsed);
                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex, testTaken.UIOutput + "\t" + "Error Code: " + TestTakenListDiagErrorColorCode[i].ErrorCode + "\r\n" + "\t" + "Color: " + TestTakenListDiagErrorColorCode[i].HexColor + "\r\n\r\n");
                            }
                        }
                        // Re-sorting keeps the diagnostic markings in number order, the order the
                        // next move relies on when it checks selectedIndex-1.
                        TestTakenListDiagErrorColorCode = TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        selectedHexColor = string.Empty;
                        selectedErrorCode = string.Empty;
                        selectedTestNumber = 0;
                        isFoundSelected = false;
                        selectedIndex = 0;

                        for (int x = 0; x < TestTakenListDiagErrorColorCode.Count; x++)
                        {
                            // This is the number of the diagnostic test directly above. With 5
                            // general tests, 3 audit tests and TestIndex 1, that is 9.
                            int count = TestTakenListGeneral.Count + TestTakenListAudit.Count + TestIndex;
                            // This matches the diagnostic test directly above the selected one,
                            // which has no marking of its own.
                            if (count == TestTakenListDiagErrorColorCode[x].TestNumber)
                            {
                                selectedTestNumber = TestTakenListDiagErrorColorCode[x].TestNumber;
                                selectedHexColor = TestTakenListDiagErrorColorCode[x].HexColor;
                                selectedErrorCode = TestTakenListDiagErrorColorCode[x].ErrorCode;
                                selectedIndex = x;
                                isFoundSelected = true;
                                break;
                            }
                        }
                        if (isFoundSelected)
                        {
                            for (int i = 0; i < TestTakenListDiagErrorColorCode.Count; i++)
                            {
                                if (i == selectedIndex)
                                {
                                    // The raised number equals the general count plus the audit
                                    // count plus TestIndex plus one, the above test's new position
                                    // in the combined numbering.
                                    TestTakenListDiagErrorColorCode[i].TestNumber = Convert.ToInt32(TestTakenListDiagErrorColorCode[i].TestNumber) + 1;
                                    var fileOutput = string.Format("{0}, {1}, {2}", TestTakenListDiagErrorColorCode[i].TestNumber, TestTakenListDiagErrorColorCode[i].HexColor, TestTakenListDiagErrorColorCode[i].ErrorCode);
                                    TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
                                    break;
                                }
                            }
                        }
                        TestTakenListDiagErrorColorCode = TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ToList();

                        // This path uses the diagnostic list box selection to address the entry,
                        // as in the other two lists.
                        var testFileToBeUsed = TestTakenListDiagnostic[lbxTestsTakenDiagnostic.SelectedIndex].FileOutput;

                        var testTaken = TestProgramService.ExtractTestDiagnostic(testFileToBeUsed);

                        TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        // The test list changes before the list box, so SelectedIndex returns the
                        // same position for the removal and the insert.
                        TestTakenListDiagnostic.Insert(lbxTestsTakenDiagnostic.SelectedIndex - 1, testTaken);

                        lbxTestsTakenDiagnostic.Items.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        // The moved diagnostic test is shown without marking text, and the
                        // selection moves with it to TestIndex-1.
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex - 1, testTaken.UIOutput);
                        lbxTestsTakenDiagnostic.SelectedIndex = TestIndex - 1;
                        lbxTestsTakenDiagnostic.Focus();
                    }
                }

            }
            // Flags the program as changed for every tab. This includes the case where nothing
            // moved.
            OwnerObjectTestProgram.UnsaveChanges();
        }
    }
}
