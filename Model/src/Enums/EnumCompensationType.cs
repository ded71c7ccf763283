namespace Model.Enums
{
    /// <summary>
    /// COMP_SC and COMP_OC are aliases of ShortCircuit and OpenCircuit.
    /// </summary>
    public enum EnumCompensationType
    {
        None,
        ShortCircuit,
        OpenCircuit,
        LoadCompensation,
        Exponent,
        COMP_SC = ShortCircuit,
        COMP_OC = OpenCircuit,
    }
}
