namespace Model.Enums
{
    /// <summary>
    /// The tester job a background worker runs. CompSc/CompOc/CompLoad (what the menu passes) and
    /// ShortCircuit/OpenCircuit (what frmAutoProgram switches on) are aliases.
    /// </summary>
    public enum EnumActivity
    {
        DOWNLOAD,
        SHORTCIRCUIT,
        OPENCIRCUIT,
        LOADCOMPENSATION,
        ProgramExecution,
        CompSc = SHORTCIRCUIT,
        CompOc = OPENCIRCUIT,
        CompLoad = LOADCOMPENSATION,
        ShortCircuit = SHORTCIRCUIT,
        OpenCircuit = OPENCIRCUIT,
    }
}
