using Model.Enums;

namespace Model.TestProgram
{
    /// <summary>
    /// A test of a listing: FileOutput is its program line, UIOutput its text in the editor and
    /// Test the test object that both were made from.
    /// </summary>
    public class TestTakenGeneral
    {
        public EnumTestType EnmTestType { get; set; }
        public string FileOutput { get; set; }
        public string UIOutput { get; set; }
        public dynamic Test { get; set; }
    }

    public class TestTakenAudit
    {
        public EnumTestType EnmTestType { get; set; }
        public string FileOutput { get; set; }
        public string UIOutput { get; set; }
        public dynamic Test { get; set; }
    }

    public class TestTakenDiagnostic
    {
        public EnumTestType EnmTestType { get; set; }
        public string FileOutput { get; set; }
        public string UIOutput { get; set; }
        public dynamic Test { get; set; }
    }

    /// <summary>
    /// An [Error Codes] line: the test it belongs to (numbered across all listings), its colour and
    /// its error code.
    /// </summary>
    public class TestTakenGenErrorColorCode
    {
        public int TestNumber { get; set; }
        public string HexColor { get; set; }
        public string ErrorCode { get; set; }
        public string FileOutput { get; set; }
    }

    public class TestTakenAudErrorColorCode
    {
        public int TestNumber { get; set; }
        public string HexColor { get; set; }
        public string ErrorCode { get; set; }
        public string FileOutput { get; set; }
    }

    public class TestTakenDiagErrorColorCode
    {
        public int TestNumber { get; set; }
        public string HexColor { get; set; }
        public string ErrorCode { get; set; }
        public string FileOutput { get; set; }
    }
}
