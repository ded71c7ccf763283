/*
 * Scans the general, audit and diagnostic listing texts of a test program line by line, treating
 * each line as comma-separated fields whose first field names a test. The private Check methods
 * call the public per-listing helpers once for each non-null listing and OR the three results.
 * FindHiddenTest and TestNoLongerExist return false whenever GlobalVariableService.ShowAllTest is
 * true. The STRX/WATX check runs only when the program's external source type is "2", and it also
 * reports which test code was matched.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Service;

namespace BranoRex;

public partial class frmMain : Form
{
    /// <summary>
    /// Returns true at the first line whose first field is one of the nine codes. A null or empty
    /// listing, or ShowAllTest being true, yields false.
    /// </summary>
    public bool FindHiddenTest(string listingValue)
    {
        bool res = false;
        if (GlobalVariableService.ShowAllTest == false)
        {
            if (listingValue != null && listingValue != "")
            {
                // Splitting uses Environment.NewLine, so text that uses another line ending stays
                // one line and only its first field is compared.
                String[] lines = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

                foreach (string line in lines)
                {
                    // TrimEnd removes only trailing whitespace, so a line such as " MAGP,..." with
                    // a leading space does not match.
                    String[] values = line.TrimEnd().Split(',');
                    if (values[0] == "MAGP" || values[0] == "VOCP" || values[0] == "WATP" || values[0] == "STRP" || values[0] == "VS" ||
                        values[0] == "HPF" || values[0] == "IRF" || values[0] == "CTM" || values[0] == "CTP")
                    {
                        res = true;
                        break;
                    }
                }
            }
        }
        return res;
    }

    /// <summary>
    /// A null listing section counts as not found rather than throwing. All three sections are
    /// scanned even after one matches.
    /// </summary>
    private bool CheckHiddenTest(TestProgramService testProgram)
    {
        bool FoundValueGen = false;
        bool FoundValueAud = false;
        bool FoundValueDiag = false;

        if (testProgram.ListingGeneral != null)
        {
            FoundValueGen = FindHiddenTest(testProgram.ListingGeneral.Value);
        }

        if (testProgram.ListingAudit != null)
        {
            FoundValueAud = FindHiddenTest(testProgram.ListingAudit.Value);
        }

        if (testProgram.ListingDiagnostic != null)
        {
            FoundValueDiag = FindHiddenTest(testProgram.ListingDiagnostic.Value);
        }

        if (FoundValueGen || FoundValueAud || FoundValueDiag)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Follows the same pattern as CheckHiddenTest but delegates to TestNoLongerExist, so it is
    /// true if any listing contains DCRT, ACRT, DCVB or ACVB.
    /// </summary>
    private bool CheckIfExist_ACRT_DCRT_ACVB_DCVB(TestProgramService testProgram)
    {
        bool FoundValueGen = false;
        bool FoundValueAud = false;
        bool FoundValueDiag = false;

        if (testProgram.ListingGeneral != null)
        {
            FoundValueGen = TestNoLongerExist(testProgram.ListingGeneral.Value);
        }

        if (testProgram.ListingAudit != null)
        {
            FoundValueAud = TestNoLongerExist(testProgram.ListingAudit.Value);
        }

        if (testProgram.ListingDiagnostic != null)
        {
            FoundValueDiag = TestNoLongerExist(testProgram.ListingDiagnostic.Value);
        }

        if (FoundValueGen || FoundValueAud || FoundValueDiag)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Returns at the first matching line instead of collecting a flag. It is gated by ShowAllTest
    /// and rejects null or empty input in the same way as FindHiddenTest.
    /// </summary>
    public bool TestNoLongerExist(string listingValue)
    {
        if (GlobalVariableService.ShowAllTest == false)
        {
            if (listingValue != null && listingValue != "")
            {
                String[] lines = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

                foreach (string line in lines)
                {
                    String[] values = line.TrimEnd().Split(',');

                    if (values[0] == "DCRT" || values[0] == "ACRT" || values[0] == "DCVB" || values[0] == "ACVB")
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// When it returns false, Test is the empty string. A later listing overwrites an earlier
    /// match: if the general listing has STRX and the diagnostic listing has WATX, Test ends up as
    /// "WATX".
    /// </summary>
    private bool CheckIfThereIsSTRXorWATX(TestProgramService testProgram, out string Test)
    {
        string test = string.Empty;
        bool FoundValue = false;
        if (testProgram.ExternalSource != null)
        {
            string TypeSource = testProgram.ExternalSource.Type;

            // The source type is compared as the string "2". Any other type, or a null
            // ExternalSource, skips all scanning and returns false.
            if (TypeSource == "2")
            {

                bool FoundValueGen = false;
                bool FoundValueAud = false;
                bool FoundValueDiag = false;
                string foundTest;

                if (testProgram.ListingGeneral != null)
                {
                    FoundValueGen = FindSTRXWATXTest(testProgram.ListingGeneral.Value, out foundTest);
                    if (FoundValueGen) test = foundTest;
                }

                if (testProgram.ListingAudit != null)
                {
                    FoundValueAud = FindSTRXWATXTest(testProgram.ListingAudit.Value, out foundTest);
                    if (FoundValueAud) test = foundTest;
                }

                if (testProgram.ListingDiagnostic != null)
                {
                    FoundValueDiag = FindSTRXWATXTest(testProgram.ListingDiagnostic.Value, out foundTest);
                    if (FoundValueDiag) test = foundTest;
                }

                if (FoundValueGen || FoundValueAud || FoundValueDiag)
                    FoundValue = true;
                else
                    FoundValue = false;
            }
        }
        Test = test;
        return FoundValue;
    }

    /// <summary>
    /// Unlike the other two finders, this one ignores ShowAllTest. Only the first STRX or WATX line
    /// over the threshold sets the result, and scanning stops there.
    /// </summary>
    public bool FindSTRXWATXTest(string listingValue, out string Test)
    {
        string test = string.Empty;
        bool res = false;
        if (listingValue != null && listingValue != "")
        {
            String[] lines = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();

            foreach (string line in lines)
            {
                String[] values = line.TrimEnd().Split(',');

                if (values[0] == "STRX")
                {
                    // Field index 8 (the ninth field) is split into its alphabetic part and its
                    // numeric part, and RealValue combines them. The line must have at least nine
                    // fields.
                    string alphaString = GetAlphaStringOnly(values[8]);
                    string numberString = GetFloatNumberOnly(values[8]).ToString();

                    double realValue = RealValue(numberString, alphaString);

                    // The comparison is strict, so a value of exactly 40 does not count as a
                    // match.
                    if (realValue > 40)
                    {
                        test = values[0];
                        res = true;
                        break;
                    }
                }

                if (values[0] == "WATX")
                {
                    // With 11 or more fields, both index 8 and index 9 are evaluated, and either
                    // one exceeding 40 is enough. For example, 10 and 50 gives a match.
                    if (values.Count() > 10)
                    {

                        string alphaString = GetAlphaStringOnly(values[8]);
                        string alphaString2 = GetAlphaStringOnly(values[9]);

                        string numberString = GetFloatNumberOnly(values[8]).ToString();
                        string numberString2 = GetFloatNumberOnly(values[9]).ToString();

                        double realValue = RealValue(numberString, alphaString);
                        double realValue2 = RealValue(numberString2, alphaString2);

                        if (realValue > 40 || realValue2 > 40)
                        {
                            test = values[0];
                            res = true;
                            break;
                        }
                    }
                    else
                    {
                        // With fewer than 11 fields, only index 8 is evaluated, as for STRX.
                        string alphaString = GetAlphaStringOnly(values[8]);

                        string numberString = GetFloatNumberOnly(values[8]).ToString();

                        double realValue = RealValue(numberString, alphaString);

                        if (realValue > 40)
                        {
                            test = values[0];
                            res = true;
                            break;
                        }
                    }
                }
            }
        }
        Test = test;
        return res;
    }
}
