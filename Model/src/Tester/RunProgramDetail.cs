namespace Model.Tester
{
    /// <summary>
    /// One result line the tester sends back after a program run.
    /// </summary>
    public class RunProgramDetail
    {
        public int Index { get; set; }
        public string TestName { get; set; }
        public string SubType { get; set; }
        public EnumPassFail PassFail { get; set; }
        public string PassFailHex { get; set; }
        public string Result { get; set; }
        public string Sign { get; set; }
    }
}
