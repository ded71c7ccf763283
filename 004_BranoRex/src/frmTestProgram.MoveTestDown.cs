/*
 * Moves one test a step down inside one of three shared lists in GlobalVariableService (general,
 * audit or diagnostic) and makes the same move in that list's list box. Each list has a companion
 * error-colour list whose entries tag tests by one running 1-based number across all three lists:
 * general tests come first, then audit tests, then diagnostic tests. The handler takes one of two
 * paths. When the selected test is tagged, it raises that entry's number and lowers the next
 * entry's number. When it is not tagged, it lowers only the successor's entry. Tests are rebuilt
 * through TestProgramService from their FileOutput strings before reinsertion, and every companion
 * list is re-sorted by TestNumber, which the neighbour step of the next move depends on.
 */
using Model;
using Model.Schematic;
using Model.TestProgram;
using Service;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Numerics;
using Newtonsoft.Json.Linq;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Moves the selected test one place down in the list of the active tab, keeping the
        /// error-code and colour entries tied to the same tests. TestIndex is the position of the
        /// selected test within that tab's list. Nothing happens when the selected test is already
        /// last. The project is marked as having unsaved changes in every case, even when nothing
        /// moved.
        /// </summary>
        private void moveTestDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // elementAfter becomes the last valid index of the chosen list. An empty list gives
            // -1, so no TestIndex of zero or more passes the guard below and nothing in that
            // branch runs.
            int elementAfter = 0;
            // SelectedTab is compared as a plain string. Any value other than the two names
            // checked here falls through to the diagnostic branch, not only a diagnostic tab name.
            if (SelectedTab == "GeneralTests")
            {
                elementAfter = Service.GlobalVariableService.TestTakenListGeneral.Count - 1;
                // Only a test with a successor can move down. With 5 general tests, elementAfter
                // is 4, so positions 0 to 3 may move.
                if (TestIndex < elementAfter)
                {
                    // ErrorColorCodeIndex records where the entry tagging the selected test sits
                    // in the error-colour list, and foundHexColorElementAfter records whether one
                    // exists. Together they decide which of the two paths below runs and which
                    // position the second pass acts on.
                    string elementAfterHexColor = string.Empty, elementAfterErrorCode = string.Empty;
                    int elementAfterTestNumber = 0;
                    bool foundHexColorElementAfter = false;
                    int ErrorColorCodeIndex = 0;
                    // The scan is linear and stops at the first match, so if two entries share a
                    // test number only the earlier one takes part in the move.
                    for (int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                    {
                        // Error-colour entries use a 1-based test number, so the general test at
                        // position 2 is matched by TestNumber 3.
                        int TLG = TestIndex + 1;
                        if (TLG == Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber)
                        {
                            elementAfterTestNumber = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber;
                            elementAfterHexColor = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor;
                            elementAfterErrorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode;
                            ErrorColorCodeIndex = i;
                            foundHexColorElementAfter = true;
                            break;
                        }
                    }
                    // If the selected test has an entry, its number goes up by one. The entry
                    // right after it in the list, when it carries the following test's number,
                    // has its number go down by one. That pairing relies on the list being sorted by
                    // TestNumber, which the OrderBy after each move keeps true.
                    if (foundHexColorElementAfter)
                    {
                        // The list is walked a second time so the tagged entry and, right after it
                        // in list order, its neighbour are handled in one loop. The first branch
                        // has no break, so the loop goes on to position ErrorColorCodeIndex + 1.
                        // If the tagged entry is the last one in the list, the loop simply ends
                        // after it and no neighbour is renumbered.
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; i++)
                        {
                            if (i == ErrorColorCodeIndex)
                            {
                                // The FileOutput text of an entry is rebuilt from its new number,
                                // so the line "number, colour, code" stays in step with
                                // TestNumber. The same happens at every number change below.
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) + 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;
                                // TestTakenListGeneral[TestIndex] still holds the selected test at
                                // this point, because the RemoveAt and Insert that swap it with
                                // its successor come a few steps later.
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                                // The moved test is put back into the list as the value
                                // ExtractTest returns from its FileOutput string, not as the
                                // object that was removed.
                                TestTakenGeneral testTaken = Service.TestProgramService.ExtractTest(currentTestTakenValue);
                                // RemoveAt followed by Insert at TestIndex + 1 swaps the test with
                                // its successor. After the removal, the successor has moved up to
                                // TestIndex, so the insert puts the test just after it.
                                Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(TestIndex);
                                Service.GlobalVariableService.TestTakenListGeneral.Insert(TestIndex + 1, testTaken);
                                // The list box is changed with the same RemoveAt and Insert pair
                                // as the data list, so a list box row index and a list position
                                // keep naming the same test after the move.
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                // The list box row carries the error code and colour as extra
                                // text, so a tagged test is shown with them.
                                lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor + "\r\n\r\n");
                                // The selection follows the moved test, so repeated clicks keep
                                // moving the same test down.
                                lbxTestsTakenGeneral.SelectedIndex = TestIndex + 1;
                                // Focus goes back to the list box after the menu click, so the row
                                // just selected is the one the next keyboard or menu action sees.
                                lbxTestsTakenGeneral.Focus();
                            }
                            else if (i == ErrorColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber == TestIndex + 2)
                            {
                                // The neighbour is renumbered only when it sits straight after the
                                // tagged entry and carries the following test's number. For
                                // example, if the test at position 2 is tagged 3, that entry
                                // became 4 above, and a neighbour tagged 4 now drops to 3. If the
                                // next test has no entry, this branch never matches and only the
                                // selected entry changes.
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber) - 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].FileOutput = fileOutput;
                                // After the swap in the first branch, position TestIndex holds the
                                // former successor, which has moved up one place. So this reads
                                // that test, not the one the user selected.
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListGeneral[TestIndex].FileOutput;
                                TestTakenGeneral testTaken = Service.TestProgramService.ExtractTest(currentTestTakenValue);

                                // Only the successor's row is rebuilt here, at its new position,
                                // using its own entry's code and colour. The data list was already
                                // swapped in the first branch, so it gets no second RemoveAt or
                                // Insert.
                                lbxTestsTakenGeneral.Items.RemoveAt(TestIndex);
                                lbxTestsTakenGeneral.Items.Insert(TestIndex, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListGenErrorColorCode[i].HexColor + "\r\n\r\n");
                                // The loop stops here because only the two neighbouring entries
                                // need changing.
                                break;
                            }
                        }
                        // The list is sorted again by test number so the next lookup, and the
                        // neighbour-by-list-position step above, find entries in test order.
                        Service.GlobalVariableService.TestTakenListGenErrorColorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        // This path searches for the successor's entry instead of the selected
                        // test's, so the lookup state starts again from its defaults before the
                        // scan.
                        elementAfterHexColor = string.Empty;
                        elementAfterErrorCode = string.Empty;
                        elementAfterTestNumber = 0;
                        foundHexColorElementAfter = false;
                        ErrorColorCodeIndex = 0;
                        for (int j = 0; j < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; j++)
                        {
                            // TestIndex + 2 is the 1-based number of the test after the selection.
                            // At position 2 that is test 4, which becomes test 3.
                            if ((TestIndex + 2) == Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber)
                            {
                                elementAfterTestNumber = Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber;
                                elementAfterHexColor = Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].HexColor;
                                elementAfterErrorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].ErrorCode;
                                ErrorColorCodeIndex = j;
                                foundHexColorElementAfter = true;
                                break;
                            }
                        }
                        // When the successor is tagged, its number drops by one to match its move
                        // up into the selected test's place. The selected test has no entry, so no
                        // number needs raising. When neither test is tagged, the error-colour list
                        // is left as it was.
                        if (foundHexColorElementAfter)
                        {
                            for (int j = 0; j < Service.GlobalVariableService.TestTakenListGenErrorColorCode.Count; j++)
                            {
                                if (j == ErrorColorCodeIndex)
                                {
                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber) - 1);
                                    string fileOutput = $"{Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].TestNumber}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].HexColor}, {Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].ErrorCode}";
                                    Service.GlobalVariableService.TestTakenListGenErrorColorCode[j].FileOutput = fileOutput;
                                    break;
                                }
                            }
                        }
                        // The sort also runs when no entry was renumbered. In that case the order
                        // stays the same, because LINQ OrderBy is stable, and ToList replaces the
                        // shared list with a new one.
                        Service.GlobalVariableService.TestTakenListGenErrorColorCode = Service.GlobalVariableService.TestTakenListGenErrorColorCode.OrderBy(a => a.TestNumber).ToList();

                        // From here the selection itself is read from the list box rather than
                        // TestIndex. Both are taken to point at the same row.
                        string currentTestTakenValue = Service.GlobalVariableService.TestTakenListGeneral[lbxTestsTakenGeneral.SelectedIndex].FileOutput;
                        TestTakenGeneral testTaken = Service.TestProgramService.ExtractTest(currentTestTakenValue);

                        // The data list is read and changed at the list box's SelectedIndex. That
                        // index has not moved yet, because the list box is only altered after
                        // this. RemoveAt and then Insert at that index + 1 swaps the test with its
                        // successor, as in the tagged path.
                        Service.GlobalVariableService.TestTakenListGeneral.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        Service.GlobalVariableService.TestTakenListGeneral.Insert(lbxTestsTakenGeneral.SelectedIndex + 1, testTaken);

                        // The selected list box row is removed only after the data list swap, so
                        // SelectedIndex still pointed at the test during the steps above. The
                        // insert that follows uses TestIndex, because the selected row is the one
                        // being removed here.
                        lbxTestsTakenGeneral.Items.RemoveAt(lbxTestsTakenGeneral.SelectedIndex);
                        // The moved test had no entry, so its row is shown without the error-code
                        // and colour suffix.
                        lbxTestsTakenGeneral.Items.Insert(TestIndex + 1, testTaken.UIOutput);

                        lbxTestsTakenGeneral.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenGeneral.Focus();
                    }
                }
            }
            else if (SelectedTab == "AuditTests")
            {
                // The audit list works like the general list, but its test numbers continue after
                // the general tests.
                elementAfter = Service.GlobalVariableService.TestTakenListAudit.Count - 1;
                // This is the same guard as in the general list. With 3 audit tests, elementAfter
                // is 2, so only positions 0 and 1 can move down.
                if (TestIndex < elementAfter)
                {
                    string elementAfterHexColor = string.Empty, elementAfterErrorCode = string.Empty;
                    int elementAfterTestNumber = 0;
                    bool foundHexColorElementAfter = false;
                    int ErrorColorCodeIndex = 0;
                    for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                    {
                        // Audit numbers are offset by the general count. With 4 general tests, the
                        // audit test at position 1 has TestNumber 4 + 1 + 1 = 6.
                        int TLG = (Service.GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 1);
                        if (TLG == Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber)
                        {
                            elementAfterTestNumber = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber;
                            elementAfterHexColor = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor;
                            elementAfterErrorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode;
                            ErrorColorCodeIndex = i;
                            foundHexColorElementAfter = true;
                            break;
                        }
                    }
                    // This follows the same pair swap as in the general list, applied to audit
                    // entries.
                    if (foundHexColorElementAfter)
                    {
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; i++)
                        {
                            if (i == ErrorColorCodeIndex)
                            {
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) + 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
                                // ExtractTestAudit rebuilds the audit test from its FileOutput
                                // string, the audit counterpart of ExtractTest. The rebuilt object
                                // is what goes back into TestTakenListAudit.
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                                TestTakenAudit testTaken = Service.TestProgramService.ExtractTestAudit(currentTestTakenValue);
                                Service.GlobalVariableService.TestTakenListAudit.RemoveAt(TestIndex);
                                Service.GlobalVariableService.TestTakenListAudit.Insert(TestIndex + 1, testTaken);
                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex + 1, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor + "\r\n\r\n");
                                lbxTestsTakenAudit.SelectedIndex = TestIndex + 1;
                                lbxTestsTakenAudit.Focus();
                            }
                            else if (i == ErrorColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber == Service.GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 2)
                            {
                                // The neighbour's number is checked against the general count plus
                                // TestIndex + 2. With 4 general tests and position 1 selected, the
                                // selected entry went from 6 to 7 above, and an entry numbered 7
                                // here becomes 6, so both entries still tag the same two tests
                                // after the swap.
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber) - 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].FileOutput = fileOutput;
                                // The audit test now at TestIndex is the one that moved up. Its
                                // row is rebuilt with its own entry's error code and colour.
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListAudit[TestIndex].FileOutput;
                                TestTakenAudit testTaken = Service.TestProgramService.ExtractTestAudit(currentTestTakenValue);

                                lbxTestsTakenAudit.Items.RemoveAt(TestIndex);
                                lbxTestsTakenAudit.Items.Insert(TestIndex, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListAudErrorColorCode[i].HexColor + "\r\n\r\n");
                                break;
                            }
                        }
                        // The two audit entries now hold each other's old numbers. Sorting by
                        // TestNumber puts them back in test order, so the neighbour-by-position
                        // check of the next move finds the right entry.
                        Service.GlobalVariableService.TestTakenListAudErrorColorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        elementAfterHexColor = string.Empty;
                        elementAfterErrorCode = string.Empty;
                        elementAfterTestNumber = 0;
                        foundHexColorElementAfter = false;
                        ErrorColorCodeIndex = 0;
                        for (int j = 0; j < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; j++)
                        {
                            // This gives the number of the audit test after the selection. With 4
                            // general tests and position 1, it is 4 + 1 + 2 = 7.
                            int TLG = (Service.GlobalVariableService.TestTakenListGeneral.Count + TestIndex + 2);
                            if (TLG == Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber)
                            {
                                elementAfterTestNumber = Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber;
                                elementAfterHexColor = Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].HexColor;
                                elementAfterErrorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].ErrorCode;
                                ErrorColorCodeIndex = j;
                                foundHexColorElementAfter = true;
                                break;
                            }
                        }
                        // If the audit test after the selection is tagged, its number drops by
                        // one. Otherwise the audit entries are left unchanged, and only the tests
                        // and rows are swapped below.
                        if (foundHexColorElementAfter)
                        {
                            for (int j = 0; j < Service.GlobalVariableService.TestTakenListAudErrorColorCode.Count; j++)
                            {
                                if (j == ErrorColorCodeIndex)
                                {
                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber) - 1);
                                    string fileOutput = $"{Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].TestNumber}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].HexColor}, {Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].ErrorCode}";
                                    Service.GlobalVariableService.TestTakenListAudErrorColorCode[j].FileOutput = fileOutput;
                                    break;
                                }
                            }
                        }
                        // The list is sorted again so the next lookup sees entries in test order.
                        Service.GlobalVariableService.TestTakenListAudErrorColorCode = Service.GlobalVariableService.TestTakenListAudErrorColorCode.OrderBy(a => a.TestNumber).ToList();

                        // As in the general list, the untagged audit path reads and changes the
                        // data list at the list box's SelectedIndex before the list box itself is
                        // touched.
                        string currentTestTakenValue = Service.GlobalVariableService.TestTakenListAudit[lbxTestsTakenAudit.SelectedIndex].FileOutput;
                        TestTakenAudit testTaken = Service.TestProgramService.ExtractTestAudit(currentTestTakenValue);

                        Service.GlobalVariableService.TestTakenListAudit.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // After the removal, the successor has moved up to SelectedIndex, so
                        // inserting at SelectedIndex + 1 places the selected audit test right
                        // behind it.
                        Service.GlobalVariableService.TestTakenListAudit.Insert(lbxTestsTakenAudit.SelectedIndex + 1, testTaken);

                        // The list box row is removed only after the data list swap, and the
                        // insert that follows uses TestIndex, because this removes the selected
                        // row.
                        lbxTestsTakenAudit.Items.RemoveAt(lbxTestsTakenAudit.SelectedIndex);
                        // The moved audit test had no entry, so its row has no code or colour
                        // text.
                        lbxTestsTakenAudit.Items.Insert(TestIndex + 1, testTaken.UIOutput);

                        lbxTestsTakenAudit.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenAudit.Focus();
                    }
                }
            }
            else
            {
                // Every tab other than the general and audit tabs ends up here. It acts on the
                // diagnostic list with the same guard, so a diagnostic test already in the last
                // position stays put.
                elementAfter = Service.GlobalVariableService.TestTakenListDiagnostic.Count - 1;
                if (TestIndex < elementAfter)
                {
                    string elementAfterHexColor = string.Empty, elementAfterErrorCode = string.Empty;
                    int elementAfterTestNumber = 0;
                    bool foundHexColorElementAfter = false;
                    int ErrorColorCodeIndex = 0;
                    for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                    {
                        // Diagnostic numbers follow both the general and audit tests. With 4
                        // general and 3 audit tests, the diagnostic test at position 0 has
                        // TestNumber 4 + 3 + 0 + 1 = 8.
                        int TLG = ((Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count) + TestIndex + 1);
                        if (TLG == Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber)
                        {
                            elementAfterTestNumber = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber;
                            elementAfterHexColor = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor;
                            elementAfterErrorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode;
                            ErrorColorCodeIndex = i;
                            foundHexColorElementAfter = true;
                            break;
                        }
                    }
                    // This uses the same pair swap as the other lists, on diagnostic entries.
                    if (foundHexColorElementAfter)
                    {
                        for (int i = 0; i < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; i++)
                        {
                            if (i == ErrorColorCodeIndex)
                            {
                                // With 4 general and 3 audit tests and position 0 selected, the
                                // entry numbered 8 goes to 9 here, matching the test's move to
                                // position 1.
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) + 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                                // ExtractTestDiagnostic rebuilds the diagnostic test from its
                                // FileOutput string before it is reinserted one place lower in
                                // TestTakenListDiagnostic.
                                TestTakenDiagnostic testTaken = Service.TestProgramService.ExtractTestDiagnostic(currentTestTakenValue);
                                Service.GlobalVariableService.TestTakenListDiagnostic.RemoveAt(TestIndex);
                                Service.GlobalVariableService.TestTakenListDiagnostic.Insert(TestIndex + 1, testTaken);
                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor + "\r\n\r\n");
                                lbxTestsTakenDiagnostic.SelectedIndex = TestIndex + 1;
                                lbxTestsTakenDiagnostic.Focus();
                            }
                            else if (i == ErrorColorCodeIndex + 1 && Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber == (Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count) + TestIndex + 2)
                            {
                                // In that example, the neighbour numbered 9 falls to 8, so the
                                // diagnostic entries keep tagging the same tests after they trade
                                // places.
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber) - 1);
                                string fileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].TestNumber}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode}";
                                Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].FileOutput = fileOutput;
                                // Position TestIndex now holds the diagnostic test that moved up.
                                // Its row is rebuilt with its own entry's code and colour, and the
                                // data list is not changed again.
                                string currentTestTakenValue = Service.GlobalVariableService.TestTakenListDiagnostic[TestIndex].FileOutput;
                                TestTakenDiagnostic testTaken = Service.TestProgramService.ExtractTestDiagnostic(currentTestTakenValue);

                                lbxTestsTakenDiagnostic.Items.RemoveAt(TestIndex);
                                lbxTestsTakenDiagnostic.Items.Insert(TestIndex, testTaken.UIOutput + "\tError Code: " + Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].ErrorCode + "\r\n" + "\tColor: " + Service.GlobalVariableService.TestTakenListDiagErrorColorCode[i].HexColor + "\r\n\r\n");
                                break;
                            }
                        }
                        // Both diagnostic entries have traded numbers, and sorting puts them back
                        // in test order for the next move's neighbour check and lookup.
                        Service.GlobalVariableService.TestTakenListDiagErrorColorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ToList();
                    }
                    else
                    {
                        elementAfterHexColor = string.Empty;
                        elementAfterErrorCode = string.Empty;
                        elementAfterTestNumber = 0;
                        foundHexColorElementAfter = false;
                        ErrorColorCodeIndex = 0;
                        for (int j = 0; j < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; j++)
                        {
                            // This gives the number of the diagnostic test after the selection.
                            // With 4 general and 3 audit tests at position 0, it is 9.
                            int TLG = ((Service.GlobalVariableService.TestTakenListGeneral.Count + Service.GlobalVariableService.TestTakenListAudit.Count) + TestIndex + 2);
                            if (TLG == Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].TestNumber)
                            {
                                elementAfterTestNumber = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].TestNumber;
                                elementAfterHexColor = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].HexColor;
                                elementAfterErrorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].ErrorCode;
                                ErrorColorCodeIndex = j;
                                foundHexColorElementAfter = true;
                                break;
                            }
                        }
                        // A tagged successor has its diagnostic number lowered by one. An untagged
                        // successor leaves the diagnostic error-colour list unchanged.
                        if (foundHexColorElementAfter)
                        {
                            for (int j = 0; j < Service.GlobalVariableService.TestTakenListDiagErrorColorCode.Count; j++)
                            {
                                if (j == ErrorColorCodeIndex)
                                {
                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].TestNumber = (Convert.ToInt32(Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].TestNumber) - 1);
                                    string fileOutput = $"{Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].TestNumber}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].HexColor}, {Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].ErrorCode}";
                                    Service.GlobalVariableService.TestTakenListDiagErrorColorCode[j].FileOutput = fileOutput;
                                    break;
                                }
                            }
                        }
                        // The list is sorted again so the next lookup sees entries in test order.
                        Service.GlobalVariableService.TestTakenListDiagErrorColorCode = Service.GlobalVariableService.TestTakenListDiagErrorColorCode.OrderBy(a => a.TestNumber).ToList();

                        // The data list is swapped at the list box's SelectedIndex, which still
                        // names the selected test because the diagnostic list box has not been
                        // changed yet.
                        string currentTestTakenValue = Service.GlobalVariableService.TestTakenListDiagnostic[lbxTestsTakenDiagnostic.SelectedIndex].FileOutput;
                        TestTakenDiagnostic testTaken = Service.TestProgramService.ExtractTestDiagnostic(currentTestTakenValue);

                        Service.GlobalVariableService.TestTakenListDiagnostic.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        Service.GlobalVariableService.TestTakenListDiagnostic.Insert(lbxTestsTakenDiagnostic.SelectedIndex + 1, testTaken);

                        // The selected diagnostic row is removed only after the data list swap,
                        // and the insert that follows uses TestIndex, since this removes the
                        // selected row.
                        lbxTestsTakenDiagnostic.Items.RemoveAt(lbxTestsTakenDiagnostic.SelectedIndex);
                        // The moved diagnostic test had no entry, so its row has no code or colour
                        // text.
                        lbxTestsTakenDiagnostic.Items.Insert(TestIndex + 1, testTaken.UIOutput);

                        // The diagnostic selection moves to TestIndex + 1, the moved test's new
                        // row, just as in the general and audit lists.
                        lbxTestsTakenDiagnostic.SelectedIndex = TestIndex + 1;
                        lbxTestsTakenDiagnostic.Focus();
                    }
                }
            }
            // The unsaved flag is raised on every click, including clicks that left the lists
            // unchanged.
            OwnerObjectTestProgram.UnsaveChanges();
        }
    }
}
