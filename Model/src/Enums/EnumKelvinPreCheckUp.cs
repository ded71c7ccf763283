namespace Model.Enums
{
    /// <summary>
    /// The Kelvin pre-check of the header, written as '0', 'D' or 'F'. Off/DIAGNOSTICS/FULL and
    /// None/Diagnostic/Full are aliases.
    /// </summary>
    public enum EnumKelvinPreCheckUp
    {
        KelvinDisableAll,
        KelvinShortFailOpenPass,
        KelvinShortPassOpenFail,
        Off = KelvinDisableAll,
        DIAGNOSTICS = KelvinShortFailOpenPass,
        FULL = KelvinShortPassOpenFail,
        None = KelvinDisableAll,
        Diagnostic = KelvinShortFailOpenPass,
        Full = KelvinShortPassOpenFail,
    }
}
