/*
 * Parses comma-separated error-code lines into general, audit and diagnostic color-code records,
 * and joins the service's general, audit and diagnostic listings into one text block. Each of the
 * three parsers reads the same three-field layout (test number, hex color, error code) and
 * rebuilds a normalized output line. GetAllTest reads the inherited listing properties and writes
 * them in a fixed order: general, then audit, then diagnostic.
 */
using SchematicDefinition;
using Model.TestProgram;
using System.Text;
using System.Runtime;
using System.IO.Ports;
using Model;
using System;
using Newtonsoft.Json.Linq;
using Service.TestType;

namespace Service
{
    public partial class TestProgramService : TestProgram
    {
        public static TestTakenGenErrorColorCode ExtractGenErrorColorcode(string ErrorCodeLine)
        {
            // Trailing whitespace is trimmed first so the last field has no line break; fields are
            // read by position and any past the third are ignored. Example: "5,#FF0000,E12\r\n"
            // gives TestNumber 5 and FileOutput "5, #FF0000, E12". Fewer than three fields throws
            // IndexOutOfRangeException, and a non-numeric first field throws FormatException.
            var elements = ErrorCodeLine.TrimEnd().Split(',');
            var Gen = new TestTakenGenErrorColorCode()
            {
                TestNumber = Convert.ToInt32(elements[0]),
                HexColor = (elements[1]),
                ErrorCode = elements[2],
                FileOutput = $"{elements[0]}, {elements[1]}, {elements[2]}"
            };
            return Gen;
        }

        public static TestTakenAudErrorColorCode ExtractAudErrorColorcode(string ErrorCodeLine)
        {
            // Same layout and failure cases as the general parser.
            var elements = ErrorCodeLine.TrimEnd().Split(',');
            var Aud = new TestTakenAudErrorColorCode()
            {
                TestNumber = Convert.ToInt32(elements[0]),
                HexColor = (elements[1]),
                ErrorCode = elements[2],
                FileOutput = $"{elements[0]}, {elements[1]}, {elements[2]}"
            };
            return Aud;
        }

        public static TestTakenDiagErrorColorCode ExtractDiagErrorColorcode(string ErrorCodeLine)
        {
            // Same layout and failure cases as the general parser.
            var elements = ErrorCodeLine.TrimEnd().Split(',');
            var Diag = new TestTakenDiagErrorColorCode()
            {
                TestNumber = Convert.ToInt32(elements[0]),
                HexColor = (elements[1]),
                ErrorCode = elements[2],
                FileOutput = $"{elements[0]}, {elements[1]}, {elements[2]}"
            };
            return Diag;
        }

        public string GetAllTest()
        {
            var sb = new StringBuilder();

            // AppendLine still writes a line break when the general listing is blank, so output
            // always begins with that line.
            sb.AppendLine(string.IsNullOrWhiteSpace(ListingGeneral?.Value) ? string.Empty : ListingGeneral.Value);

            // The audit block is written only when its value is non-empty: header text, then
            // run-audit text and value, each preceded by an extra line break.
            if (!string.IsNullOrEmpty(ListingAudit.Value))
            {
                sb.AppendLine(ListingAudit.Text);
                // A blank run-audit entry still leaves an empty line.
                sb.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.RunAuditTest) ? "" : "\r\n" + ListingAudit.RunAuditTest);
                sb.AppendLine(string.IsNullOrWhiteSpace(ListingAudit?.Value) ? string.Empty : "\r\n" + ListingAudit.Value);
            }

            // The diagnostic block follows the same rule, without a run step.
            if (!string.IsNullOrEmpty(ListingDiagnostic.Value))
            {
                sb.AppendLine(ListingDiagnostic.Text);
                sb.AppendLine(string.IsNullOrWhiteSpace(ListingDiagnostic?.Value) ? string.Empty : "\r\n" + ListingDiagnostic.Value);
            }

            return sb.ToString();
        }
    }
}
