namespace Model.Tester
{
    /// <summary>
    /// PASS and FAIL are aliases.
    /// </summary>
    public enum EnumPassFail
    {
        Pass,
        Fail,
        PASS = Pass,
        FAIL = Fail,
    }
}
