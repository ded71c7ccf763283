namespace Model.Enums
{
    /// <summary>
    /// Written in the header as its number ('0', '1', '3'). No/Yes/PartsFailed are aliases.
    /// </summary>
    public enum EnumResultsPrinting
    {
        Off = 0,
        LOG = 1,
        GLP = 3,
        No = Off,
        Yes = LOG,
        PartsFailed = GLP,
    }
}
