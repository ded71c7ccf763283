using Model.Enums;

namespace Model.ProgramOption
{
    /// <summary>
    /// The options of a part's program (Program > Options).
    /// </summary>
    public class ProgramOption
    {
        public string FixtureId { get; set; }
        public int RunAuditTestEvery { get; set; }
        public HeaderOption HeaderOption { get; set; } = new HeaderOption();
        public CustomTextOption CustomTextOption { get; set; } = new CustomTextOption();
    }

    /// <summary>
    /// The options written as the [Header] line.
    /// </summary>
    public class HeaderOption
    {
        public bool OperatorNumbering { get; set; }
        public bool BatchNumbering { get; set; }
        public bool SerialNumbering { get; set; }
        public bool StopOnFail { get; set; }
        public EnumResultsPrinting ResultsPrinting { get; set; }
        public bool DateAndTimeOnReports { get; set; }
        public bool SendResultsToServer { get; set; }
        public bool SendRetryResultsToServer { get; set; }
        public bool ALCError { get; set; }
        public EnumKelvinPreCheckUp KelvinPreCheckUp { get; set; }
        public Aql Aql { get; set; } = new Aql();
    }

    /// <summary>
    /// Acceptable quality level sampling: test a number of parts and/or a percentage of parts.
    /// </summary>
    public class Aql
    {
        public bool Enable { get; set; }
        public bool NumberPartsEnable { get; set; }
        public int? NumberOfParts { get; set; }
        public bool PercentPartsEnable { get; set; }
        public double? PercentOfParts { get; set; }
    }

    /// <summary>
    /// The [Custom Text] section: whether the tester shows the text, and its seven lines.
    /// </summary>
    public class CustomTextOption
    {
        public string Text { get; } = "[Custom Text]";
        public string Value { get; set; } = "";
        public bool DisplayTextOnAT { get; set; }
        public string[] Values { get; set; } = new string[7];
    }
}
