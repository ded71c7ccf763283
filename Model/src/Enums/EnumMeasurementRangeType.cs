/*
 * Two members with no explicit numbers, so Inductance is 0.
 */
namespace Model.Enums
{
    public enum EnumMeasurementRangeType
    {
        Inductance,
        InductanceOfTheEnergizedWinding,
    }
}
