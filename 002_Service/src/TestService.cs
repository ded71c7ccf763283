namespace Service
{
    /// <summary>
    /// The test-program window creates one beside its ProgramOptionService. It has no members,
    /// as the window calls none.
    /// </summary>
    public class TestService
    {
    }
}
