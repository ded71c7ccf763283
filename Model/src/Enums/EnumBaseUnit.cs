namespace Model.Enums
{
    /// <summary>
    /// Units with no SI prefix, as they appear in the option choices: a unit named here is not
    /// split into a prefix letter and a unit.
    /// </summary>
    public enum EnumBaseUnit
    {
        Ohm,
        H,
        F,
        V,
        A,
        W,
        Hz,
        Vs,
        Vsec,
        Sec,
        sec,
        Degs,
        dB,
    }
}
