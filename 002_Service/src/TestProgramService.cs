/*
 * Converts a test program between its sectioned text form and the section objects inherited from
 * TestProgram, and splits listing and error-code text into per-line test entries. The string
 * constructor hands the text to Map, which fills Definition, Part, Fixture, Schematic, Header,
 * Bins, the three listings, the three error-code groups, CustomTextOption and ExternalSource in
 * one forward pass. GetTestProgramOutput writes those same objects back out in a fixed section
 * order, with GetSchematicValues formatting the schematic rows. The GetTestTakenList methods take
 * a listing or error-code value and turn each non-blank line into an entry through the Extract
 * methods of this partial class.
 */
using System.Text;
using Model.Enums;
using Model.ExternalSource;
using Model.ProgramOption;
using Model.TestProgram;
using Service.TestType;

namespace Service;

public partial class TestProgramService : TestProgram
{
    /// <summary>
    /// Leaves every section property as TestProgram initializes it, without parsing any text.
    /// </summary>
    public TestProgramService()
    {
    }

    public TestProgramService(string testProgramATPstring)
    {
        // Parsing runs during construction, so an exception from a malformed line (a bad byte,
        // bool, enum or integer field) escapes from this constructor.
        Map(testProgramATPstring);
    }

    /// <summary>
    /// Sections are recognised only by exact marker lines such as "[Part]"; a marker with other
    /// spacing or case matches no case and is skipped like any unknown line. Each case consumes its
    /// body with an inner loop that advances i together with x, so the outer loop resumes at the
    /// first unconsumed line.
    /// </summary>
    private void Map(string testProgramATPstring)
    {
        // Line counts of the general, audit and diagnostic listings, used as boundaries by the
        // [Error Codes] case; they are still zero there if those sections come after [Error Codes]
        // or are absent.
        var countGeneral = 0;
        var countAudit = 0;
        var countDiagnostic = 0;

        // Only Environment.NewLine separates lines, so lines ended by a different sequence stay
        // joined; empty and whitespace-only lines are dropped before any section is read.
        string[] arrTestProgramString = testProgramATPstring.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                             .Where(x => !string.IsNullOrWhiteSpace(x))
                                                             .ToArray();

        for (int i = 0; i < arrTestProgramString.Length; i++)
        {
            var item = arrTestProgramString[i];

            switch (item)
            {
                case "[Definition]":
                    Definition = new Definition();
                    // The body runs up to the first "[Part]" line anywhere in the array; if there
                    // is none, IndexOf gives -1 and nothing is consumed. Each body line overwrites
                    // Value, so with two lines only the second survives.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Part]"); x++)
                    {
                        i++;
                        Definition.Value = arrTestProgramString[x];
                    }
                    break;

                case "[Part]":
                    Part = new Part();
                    // Same pattern as [Definition], bounded by the first "[Fixture]" line; only
                    // the last body line is kept.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Fixture]"); x++)
                    {
                        i++;
                        Part.Value = arrTestProgramString[x];

                    }
                    break;
                case "[Fixture]":
                    Fixture = new Fixture();
                    // Bounded by the first "[Schematic]" line; only the last body line is kept.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Schematic]"); x++)
                    {
                        i++;
                        Fixture.Value = arrTestProgramString[x];

                    }
                    break;

                case "[Schematic]":
                    Schematic = new Schematic();
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Header]"); x++)
                    {
                        i++;
                        // Each row needs at least five comma-separated fields: start marker,
                        // platform side, part number, node name, node number, each trimmed. The
                        // three numeric fields go through byte.Parse, so a value above 255 or a
                        // non-number throws; the side must name an EnumPlatformSide member,
                        // matched case-sensitively. Fields past the fifth are ignored.
                        var arrSchematic = arrTestProgramString[x].Split(',');
                        Schematic.Values.Add(new SchematicValue()
                        {
                            StartMarker = byte.Parse(arrSchematic[0].Trim()),
                            PlatformSide = (EnumPlatformSide)Enum.Parse(typeof(EnumPlatformSide), arrSchematic[1].Trim()),
                            PartNumber = byte.Parse(arrSchematic[2].Trim()),
                            NodeName = arrSchematic[3].Trim(),
                            NodeNumber = byte.Parse(arrSchematic[4].Trim())
                        });
                    }
                    break;

                case "[Header]":
                    Header = new Header();
                    // The first body line becomes Header.Value and every later one overwrites
                    // AqlValue, so a three-line body keeps lines one and three.
                    var count_Header = 0;
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Bins]"); x++)
                    {
                        i++;

                        if (count_Header == 0)
                            Header.Value = arrTestProgramString[x];
                        else
                            Header.AqlValue = arrTestProgramString[x];

                        count_Header++;
                    }
                    break;

                case "[Bins]":
                    Bins = new Bins();
                    // Bounded by the first "[Listing]" line; only the last body line is kept.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Listing]"); x++)
                    {
                        i++;
                        Bins.Value = (arrTestProgramString[x]);

                    }
                    break;

                case "[Listing]":
                    ListingGeneral = new ListingGeneral();
                    // Bounded by "[Custom Text]", so with no such line nothing is read. It stops
                    // early at an audit, diagnostic or error-code marker without consuming it,
                    // leaving that marker for the outer switch. Each line is stored with a
                    // trailing NewLine and counted in countGeneral.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Custom Text]"); x++)
                    {

                        if (arrTestProgramString[x] == "[Audit]" || arrTestProgramString[x] == "[Diagnostic]" || arrTestProgramString[x] == "[Error Codes]")
                            break;

                        i++;
                        ListingGeneral.Value += arrTestProgramString[x] + Environment.NewLine;
                        countGeneral++;
                    }
                    break;

                case "[Audit]":
                    // The first audit body line is kept apart as RunAuditTest and is not counted;
                    // only the lines after it go into Value and countAudit.
                    bool isRunTestAudit = true;
                    ListingAudit = new ListingAudit();

                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Custom Text]"); x++)
                    {
                        if (arrTestProgramString[x] == "[Diagnostic]" || arrTestProgramString[x] == "[Error Codes]")
                            break;

                        if (isRunTestAudit)
                        {
                            i++;
                            ListingAudit.RunAuditTest = arrTestProgramString[x];
                            isRunTestAudit = false;
                        }
                        else
                        {
                            i++;
                            ListingAudit.Value += arrTestProgramString[x] + Environment.NewLine;
                            countAudit++;
                        }
                    }
                    break;

                case "[Diagnostic]":
                    ListingDiagnostic = new ListingDiagnostic();

                    // Stops at "[Error Codes]" without consuming it; each line is stored with a
                    // trailing NewLine and counted in countDiagnostic.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Custom Text]"); x++)
                    {
                        if (arrTestProgramString[x] == "[Error Codes]")
                            break;

                        i++;
                        ListingDiagnostic.Value += arrTestProgramString[x] + Environment.NewLine;
                        countDiagnostic++;
                    }
                    break;

                case "[Error Codes]":
                    ListingGenErrorColorcode = new ListingGenErrorColorCode();
                    ListingAudErrorColorcode = new ListingAudErrorColorCode();
                    ListingDiagErrorColorcode = new ListingDiagErrorColorCode();

                    // Every line up to "[Custom Text]" is read as an error code; lines are stored
                    // whole, not trimmed.
                    for (int x = i + 1; x < Array.IndexOf(arrTestProgramString, "[Custom Text]"); x++)
                    {
                        i++;

                        string[] arrcode = arrTestProgramString[x].TrimEnd().Split(',');

                        // The first field is a position in the general, audit and diagnostic
                        // listings taken end to end. With 3 general, 2 audit and 4 diagnostic
                        // lines, codes 1 to 3 go to the general group, 4 to 5 to audit and 6 to 9
                        // to diagnostic; a code above 9, or any code when all counts are zero,
                        // matches no branch and is dropped. Convert.ToInt32 throws on a
                        // non-numeric first field.
                        if (countGeneral != 0 && countGeneral >= Convert.ToInt32(arrcode[0]))
                            ListingGenErrorColorcode.Value += arrTestProgramString[x] + Environment.NewLine;
                        else if (countAudit != 0 && countAudit + countGeneral >= Convert.ToInt32(arrcode[0]))
                            ListingAudErrorColorcode.Value += arrTestProgramString[x] + Environment.NewLine;
                        else if (countDiagnostic != 0 && countDiagnostic + countAudit + countGeneral >= Convert.ToInt32(arrcode[0]))
                            ListingDiagErrorColorcode.Value += arrTestProgramString[x] + Environment.NewLine;

                    }
                    break;

                case "[Custom Text]":
                    CustomTextOption = new CustomTextOption();
                    // The first body line sets DisplayTextOnAT through bool.Parse, which accepts
                    // "true" or "false" in any case; each later line fills the next slot of Values
                    // from index 0, and more lines than Values has slots throws. Reading runs to
                    // the end of the text or stops at "[External Source]", which is left for the
                    // outer switch.
                    var countValues = 0;
                    var isDisplayTextOnAT = true;
                    for (int x = i + 1; x < arrTestProgramString.Length; x++)
                    {
                        if (arrTestProgramString[x] == "[External Source]")
                            break;

                        if (isDisplayTextOnAT)
                        {
                            CustomTextOption.DisplayTextOnAT = bool.Parse(arrTestProgramString[x]);
                            isDisplayTextOnAT = false;
                        }
                        else
                        {
                            CustomTextOption.Values[countValues] = arrTestProgramString[x];
                            countValues++;
                        }
                        i++;
                    }
                    break;

                case "[External Source]":
                    ExternalSource = new ExternSource();
                    // Every remaining line of the text is read as an external source row and
                    // overwrites the previous one, so only the last line counts. A row needs at
                    // least eight fields; with exactly eight, AmplifierDCCoupled is set to "0",
                    // otherwise the ninth field is used. Only trailing whitespace of the whole
                    // line is removed, not spaces around each field.
                    for (int x = i + 1; x < arrTestProgramString.Length; x++)
                    {
                        i++;

                        string[] arrExternalSource = arrTestProgramString[x].TrimEnd().Split(',');
                        ExternalSource.SourceType = arrExternalSource[0];
                        ExternalSource.Type = arrExternalSource[1];
                        ExternalSource.AmplifierVoltageGain = arrExternalSource[2];
                        ExternalSource.TransformerPrimary = arrExternalSource[3];
                        ExternalSource.TransformerSecondary = arrExternalSource[4];
                        ExternalSource.ManualTrimTolerance = arrExternalSource[5];
                        ExternalSource.CurrentTransformer = arrExternalSource[6];
                        ExternalSource.CurrentTransformerTurnsRatio = arrExternalSource[7];
                        if (arrExternalSource.Length == 8)
                        {
                            ExternalSource.AmplifierDCCoupled = "0";
                        }
                        else
                        {
                            ExternalSource.AmplifierDCCoupled = arrExternalSource[8];
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the text in fixed section order from the current properties, whether Map set them
    /// or callers did. Each section's Text is written, then its value between blank lines, or a
    /// single empty line when the value is blank.
    /// </summary>
    public string GetTestProgramOutput()
    {
        StringBuilder output = new();

        output.AppendLine(Definition.Text);
        output.AppendLine(string.IsNullOrWhiteSpace(Definition?.Value) ? "" : Environment.NewLine + Definition?.Value + Environment.NewLine);

        output.AppendLine(Part.Text);
        output.AppendLine(string.IsNullOrWhiteSpace(Part?.Value) ? "" : Environment.NewLine + Part.Value + Environment.NewLine);

        output.AppendLine(Fixture.Text);
        
        if(Fixture?.Value == "" || Fixture?.Value == null)
        {
            output.AppendLine(Environment.NewLine + Part.Value + Environment.NewLine);
        }
        else
        {
            output.AppendLine(string.IsNullOrWhiteSpace(Fixture?.Value) ? $"{Environment.NewLine}{Environment.NewLine}" : Environment.NewLine + Fixture.Value + Environment.NewLine);
        }
        

        output.AppendLine(Schematic.Text);
        // Each schematic row already starts with its own line break, so only one trailing NewLine
        // is added.
        output.AppendLine(GetSchematicValues(Schematic?.Values) + Environment.NewLine);


        output.AppendLine(Header.Text);
        output.AppendLine(string.IsNullOrWhiteSpace(Header?.Value) ? "" : Environment.NewLine + Header.Value + Environment.NewLine);

        // AqlValue is written only when set, so a header without one adds no extra empty line.
        if (Header.AqlValue != null && Header.AqlValue != "") 
            output.AppendLine(string.IsNullOrWhiteSpace(Header?.AqlValue) ? "" : Environment.NewLine + Header.AqlValue + Environment.NewLine);


        output.AppendLine(Bins.Text);
        output.AppendLine(string.IsNullOrWhiteSpace(Bins?.Value) ? "" : Environment.NewLine + Bins.Value + Environment.NewLine);

        output.AppendLine(ListingGeneral.Text);
        // Listing values already end every line with NewLine, as Map builds them, so no closing
        // blank line is added.
        output.AppendLine(string.IsNullOrWhiteSpace(ListingGeneral?.Value) ? "" : Environment.NewLine + ListingGeneral.Value);

        // Audit and diagnostic sections appear only when their Value is non-empty; an audit
        // holding only a RunAuditTest line is therefore left out entirely.
        if(!string.IsNullOrEmpty(ListingAudit.Value))
        {
            output.AppendLine(ListingAudit.Text);
            output.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.RunAuditTest) ? "" : Environment.NewLine + ListingAudit.RunAuditTest);
            output.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.Value) ? "" : Environment.NewLine + ListingAudit.Value);
        }
            

        if (!string.IsNullOrEmpty(ListingDiagnostic.Value))
        {
            output.AppendLine(ListingDiagnostic.Text);
            output.AppendLine(string.IsNullOrWhiteSpace(ListingDiagnostic?.Value) ? "" : Environment.NewLine + ListingDiagnostic.Value);
        }
            

        // Only one heading is written for the three error-code groups, followed by an empty line.
        if (!string.IsNullOrEmpty(ListingGenErrorColorcode.Value))
        {
            output.AppendLine(ListingGenErrorColorcode.Text);
            output.AppendLine();
        }
        else if (!string.IsNullOrEmpty(ListingAudErrorColorcode.Value))
        {
            output.AppendLine(ListingAudErrorColorcode.Text);
            output.AppendLine();
        }
        else if (!string.IsNullOrEmpty(ListingDiagErrorColorcode.Value))
        {
            output.AppendLine(ListingAudErrorColorcode.Text);
            output.AppendLine();
        }
            

        // The groups are joined in general, audit, diagnostic order, the same order whose
        // cumulative numbering Map uses to split them, so with unchanged listings each line goes
        // back to its group when the output is parsed again.
        if (!string.IsNullOrEmpty(ListingGenErrorColorcode.Value) || !string.IsNullOrEmpty(ListingAudErrorColorcode.Value) || !string.IsNullOrEmpty(ListingDiagErrorColorcode.Value))
            output.AppendLine((string.IsNullOrWhiteSpace(ListingGenErrorColorcode?.Value) ? "" : ListingGenErrorColorcode.Value)
                              + (string.IsNullOrWhiteSpace(ListingAudErrorColorcode?.Value) ? "" : ListingAudErrorColorcode.Value)
                              + (string.IsNullOrWhiteSpace(ListingDiagErrorColorcode?.Value) ? "" : ListingDiagErrorColorcode.Value));

        output.AppendLine(CustomTextOption.Text);

        // CustomTextOption.Value is separate from the Values array and is written only when
        // non-blank.
        output.AppendLine(string.IsNullOrWhiteSpace(CustomTextOption?.Value) ? "" : Environment.NewLine + CustomTextOption?.Value + Environment.NewLine);

        // bool.ToString gives "True" or "False", written here as "TRUE" or "FALSE", which
        // bool.Parse reads back.
        output.AppendLine(CustomTextOption?.DisplayTextOnAT.ToString().ToUpperInvariant());
        // All seven slots 0 to 6 must be non-empty for any of them to be written; if even one is
        // missing, seven "*" lines are written instead, so the section always has seven text
        // lines.
        if (CustomTextOption.Values[0] != null && CustomTextOption.Values[0] != "" 
            && CustomTextOption.Values[1] != null && CustomTextOption.Values[1] != "" 
            && CustomTextOption.Values[2] != null && CustomTextOption.Values[2] != "" 
            && CustomTextOption.Values[3] != null && CustomTextOption.Values[3] != "" 
            && CustomTextOption.Values[4] != null && CustomTextOption.Values[4] != "" 
            && CustomTextOption.Values[5] != null && CustomTextOption.Values[5] != "" 
            && CustomTextOption.Values[6] != null && CustomTextOption.Values[6] != "")
        {
            output.AppendLine("");
            output.AppendLine(CustomTextOption.Values[0]);
            output.AppendLine(CustomTextOption.Values[1]);
            output.AppendLine(CustomTextOption.Values[2]);
            output.AppendLine(CustomTextOption.Values[3]);
            output.AppendLine(CustomTextOption.Values[4]);
            output.AppendLine(CustomTextOption.Values[5]);
            output.AppendLine(CustomTextOption.Values[6]);
        }
        else
        {
            output.AppendLine("");
            output.AppendLine("*");
            output.AppendLine("*");
            output.AppendLine("*");
            output.AppendLine("*");
            output.AppendLine("*");
            output.AppendLine("*");
            output.AppendLine("*");
        }
       

        // The section is written only for a real source: empty, null or "None" omits it. The nine
        // fields follow the order Map reads them, and AmplifierDCCoupled is always included, so a
        // source parsed from an eight-field row comes back with nine fields ending in 0.
        if(ExternalSource.SourceType != "" && ExternalSource.SourceType != null && ExternalSource.SourceType != "None")
        {

            string externalSource = ExternalSource.SourceType + "," 
                + ExternalSource.Type + "," 
                + ExternalSource.AmplifierVoltageGain + "," 
                + ExternalSource.TransformerPrimary + "," 
                + ExternalSource.TransformerSecondary + "," 
                + ExternalSource.ManualTrimTolerance + "," 
                + ExternalSource.CurrentTransformer + "," 
                + ExternalSource.CurrentTransformerTurnsRatio + ","
                + ExternalSource.AmplifierDCCoupled;

            output.AppendLine("");
            output.AppendLine(ExternalSource.Text);
            output.AppendLine("");
            output.AppendLine(externalSource);
        }

        return output.ToString();
    }
    /// <summary>
    /// Puts each row on its own line, starting with a line break, as "start, side, part, name,
    /// node" with the side written by enum name; Map trims each field after splitting on commas, so
    /// this form parses back. A node name containing a comma would shift the fields on the way
    /// back. An empty list yields an empty string.
    /// </summary>
    private string GetSchematicValues(List<SchematicValue> schematics)
    {
        var sb = new StringBuilder();
        foreach (SchematicValue item in schematics)
        {
            sb.AppendLine();
            sb.Append(item.StartMarker.ToString() + ", ");
            sb.Append(item.PlatformSide.ToString() + ", ");
            sb.Append(item.PartNumber.ToString() + ", ");
            sb.Append(item.NodeName + ", ");

            sb.Append(item.NodeNumber.ToString());
        }

        return sb.ToString();
    }

    private void GetFixtureValue()
    {
        // Copies the fixture id from the shared program options in GlobalVariableService; Fixture
        // must already exist.
        Fixture.Value = GlobalVariableService.ProgramOption.FixtureId;
    }
    /// <summary>
    /// Turns each non-blank line of a general listing into one entry through ExtractTest, keeping
    /// their order; null, empty or whitespace input yields an empty list.
    /// </summary>
    public List<TestTakenGeneral> GetTestTakenListGeneral(string listingValue)
    {
        var listTestTaken = new List<TestTakenGeneral>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        var groupingservice = new TestTypesGroupingService();

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            listTestTaken.Add(ExtractTest(item));
        }
        return listTestTaken;
    }

    /// <summary>
    /// Same as GetTestTakenListGeneral, but each line goes through ExtractTestAudit; a RunAuditTest
    /// line is not part of ListingAudit.Value, so it is not passed here by Map's output.
    /// </summary>
    public List<TestTakenAudit> GetTestTakenListAudit(string listingValue)
    {
        var listTestTaken = new List<TestTakenAudit>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        var groupingservice = new TestTypesGroupingService();

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            listTestTaken.Add(ExtractTestAudit(item));
        }
        return listTestTaken;
    }

    /// <summary>
    /// Same as GetTestTakenListGeneral, with each line going through ExtractTestDiagnostic.
    /// </summary>
    public List<TestTakenDiagnostic> GetTestTakenListDiagnostic(string listingValue)
    {
        var listTestTaken = new List<TestTakenDiagnostic>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        var groupingservice = new TestTypesGroupingService();

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            listTestTaken.Add(ExtractTestDiagnostic(item));
        }
        return listTestTaken;
    }


    /// <summary>
    /// Each line is normalised before ExtractGenErrorColorcode: it is split on commas and the first
    /// character of the second and third fields is dropped, which removes the space after each
    /// comma. For "12, 3, 5" the result is "12,3,5". Lines need at least three fields, fields past
    /// the third are discarded, and an empty second or third field makes Remove throw.
    /// </summary>
    public List<TestTakenGenErrorColorCode> GetTestTakenListGenErrorCode(string listingValue)
    {
        var listTestTaken = new List<TestTakenGenErrorColorCode>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            string[] arrSplit = item.TrimEnd().Split(',');
            string output = $"{arrSplit[0]},{arrSplit[1].Remove(0, 1)},{arrSplit[2].Remove(0, 1)}";
            listTestTaken.Add(ExtractGenErrorColorcode(output));
        }
        return listTestTaken;
    }

    /// <summary>
    /// Same normalisation as GetTestTakenListGenErrorCode, then each line goes through
    /// ExtractAudErrorColorcode.
    /// </summary>
    public List<TestTakenAudErrorColorCode> GetTestTakenListAudErrorCode(string listingValue)
    {
        var listTestTaken = new List<TestTakenAudErrorColorCode>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            string[] arrSplit = item.TrimEnd().Split(',');
            string output = $"{arrSplit[0]},{arrSplit[1].Remove(0, 1)},{arrSplit[2].Remove(0, 1)}";
            listTestTaken.Add(ExtractAudErrorColorcode(output));
        }
        return listTestTaken;
    }

    /// <summary>
    /// Same normalisation as GetTestTakenListGenErrorCode, then each line goes through
    /// ExtractDiagErrorColorcode.
    /// </summary>
    public List<TestTakenDiagErrorColorCode> GetTestTakenListDiagErrorCode(string listingValue)
    {
        var listTestTaken = new List<TestTakenDiagErrorColorCode>();
        if (string.IsNullOrWhiteSpace(listingValue))
            return listTestTaken;

        string[] arrListingValue = listingValue.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                           .Where(x => !string.IsNullOrWhiteSpace(x))
                                                           .ToArray();

        foreach (var item in arrListingValue)
        {
            string[] arrSplit = item.TrimEnd().Split(',');
            string output = $"{arrSplit[0]},{arrSplit[1].Remove(0, 1)},{arrSplit[2].Remove(0, 1)}";
            listTestTaken.Add(ExtractDiagErrorColorcode(output));
        }
        return listTestTaken;
    }

}
