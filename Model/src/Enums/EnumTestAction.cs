/*
 * Two members, Add as 0 and Edit as 1, with no explicit values.
 */
namespace Model.Enums
{
    public enum EnumTestAction
    {
        Add,
        Edit,
    }
}
