namespace BranoRex
{
    /// <summary>
    /// The placeholder dialog the test-program window holds until it knows the test's group.
    /// </summary>
    public class frmTest : FormTest
    {
        public frmTest(int testTypeIndex) : base(testTypeIndex)
        {
        }
    }
}
