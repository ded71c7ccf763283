using System.Collections.Generic;
using Model.Enums;
using Model.ExternalSource;
using Model.ProgramOption;

namespace Model.TestProgram
{
    /// <summary>
    /// The sections of an .atp program. Every section exists from the start, so a program read
    /// without an optional section can still be written out; a Value stays null until the file
    /// has lines in that section, but Part's and Header's, which Open compares with "", start empty.
    /// </summary>
    public class TestProgram
    {
        public Definition Definition { get; set; } = new Definition();
        public Part Part { get; set; } = new Part();
        public Fixture Fixture { get; set; } = new Fixture();
        public Schematic Schematic { get; set; } = new Schematic();
        public Header Header { get; set; } = new Header();
        public Bins Bins { get; set; } = new Bins();
        public ListingGeneral ListingGeneral { get; set; } = new ListingGeneral();
        public ListingAudit ListingAudit { get; set; } = new ListingAudit();
        public ListingDiagnostic ListingDiagnostic { get; set; } = new ListingDiagnostic();
        public ListingGenErrorColorCode ListingGenErrorColorcode { get; set; } = new ListingGenErrorColorCode();
        public ListingAudErrorColorCode ListingAudErrorColorcode { get; set; } = new ListingAudErrorColorCode();
        public ListingDiagErrorColorCode ListingDiagErrorColorcode { get; set; } = new ListingDiagErrorColorCode();
        public CustomTextOption CustomTextOption { get; set; } = new CustomTextOption();
        public ExternSource ExternalSource { get; set; } = new ExternSource();
    }

    /// <summary>
    /// A section of the program file: Text is its marker line, Value the lines under it.
    /// </summary>
    public abstract class Section
    {
        protected Section(string text)
        {
            Text = text;
        }

        public string Text { get; }
        public string Value { get; set; }
    }

    public class Definition : Section { public Definition() : base("[Definition]") { } }
    public class Part : Section { public Part() : base("[Part]") { Value = ""; } }
    public class Fixture : Section { public Fixture() : base("[Fixture]") { } }
    public class Bins : Section { public Bins() : base("[Bins]") { } }
    public class ListingGeneral : Section { public ListingGeneral() : base("[Listing]") { } }
    public class ListingDiagnostic : Section { public ListingDiagnostic() : base("[Diagnostic]") { } }
    public class ListingGenErrorColorCode : Section { public ListingGenErrorColorCode() : base("[Error Codes]") { } }
    public class ListingAudErrorColorCode : Section { public ListingAudErrorColorCode() : base("[Error Codes]") { } }
    public class ListingDiagErrorColorCode : Section { public ListingDiagErrorColorCode() : base("[Error Codes]") { } }

    /// <summary>
    /// The schematic as written in the file, one value per node (not the live SchematicDefinition.Schematic).
    /// </summary>
    public class Schematic : Section
    {
        public Schematic() : base("[Schematic]") { }

        public List<SchematicValue> Values { get; set; } = new List<SchematicValue>();
    }

    public class SchematicValue
    {
        public byte StartMarker { get; set; }
        public EnumPlatformSide PlatformSide { get; set; }
        public byte PartNumber { get; set; }
        public string NodeName { get; set; }
        public byte NodeNumber { get; set; }
    }

    /// <summary>
    /// Value is the option line; AqlValue the AQL line written under it when AQL is on. Open reads
    /// the option line character by character even when the file has none, so it starts empty.
    /// </summary>
    public class Header : Section
    {
        public Header() : base("[Header]") { Value = ""; }

        public string AqlValue { get; set; }
    }

    /// <summary>
    /// RunAuditTest is the first line under [Audit]: after how many parts the audit tests run.
    /// </summary>
    public class ListingAudit : Section
    {
        public ListingAudit() : base("[Audit]") { }

        public string RunAuditTest { get; set; }
    }
}
