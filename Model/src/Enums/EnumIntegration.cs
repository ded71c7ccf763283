namespace Model.Enums
{
    /// <summary>
    /// Measurement integration; the program file holds its first letter (S, M, F).
    /// </summary>
    public enum EnumIntegration
    {
        Slow,
        Medium,
        Fast,
    }
}
