namespace Model.Enums
{
    /// <summary>
    /// PLATFORM and CORE are written by name in the [Schematic] section. A winding is on the LEFT
    /// (primary, P) or RIGHT (secondary, S) side.
    /// </summary>
    public enum EnumPlatformSide
    {
        LEFT,
        RIGHT,
        PLATFORM,
        CORE,
        P = LEFT,
        S = RIGHT,
    }
}
