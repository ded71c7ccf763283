using Model.TestType.Implementation;
using Model.TestType.Interface;

namespace Service.TestType
{
    /// <summary>
    /// Creates the limit parts of the default tests. Values start at 0; each option carries the
    /// choices and the Range1 that bound what the user may enter.
    /// </summary>
    public class LimitService
    {
        /// <summary>
        /// limitOption picks the mode ("%", "+/-", "&gt;&lt;", "&gt;", "&lt;"). Only the phase tests pass
        /// negativeUnit and positiveUnit (0 to 90 degrees for the "+/-" errors) and only LVOC a
        /// note; the limit has no member that holds them, so they are not kept.
        /// </summary>
        public static ILimitMinMax LimitMinMax(IOption limitOption, IOption nominalUnit, IOption minimumUnit, IOption maximumUnit, IOption negativeUnit, IOption positiveUnit, string label, string note = "") => new LimitMinMax
        {
            Label = label,
            LimitOptionValue = limitOption,
            NominalUnit = nominalUnit,
            MinimumUnit = minimumUnit,
            MaximumUnit = maximumUnit,
        };

        /// <summary>
        /// One entry of a limit list (ILimitAny).
        /// </summary>
        public static ILimitObject LimitObject(IOption option, string label) => new LimitObject
        {
            LimitLabel = label,
            Option = option,
        };

        public static ILimitMatchingXYResistance LimitMatchingXYResistance(IOption xResistanceUnit, IOption yResistanceUnit, string label) => new LimitMatchingXYResistance
        {
            Label = label,
            XResistanceUnit = xResistanceUnit,
            YResistanceUnit = yResistanceUnit,
        };

        /// <summary>
        /// The ratio has no unit and the limit no option, so the range has nowhere to be kept.
        /// </summary>
        public static ILimitMatchingNominalRatio LimitMatchingNominalRatio(Range range, string label) => new LimitMatchingNominalRatio
        {
            Label = label,
        };

        /// <summary>
        /// Starts in the "%" mode (primary:secondary with error percentages); "#" switches to the
        /// turns of each side. The range bounds the ratio values.
        /// </summary>
        public static ILimitPrimarySecondaryRatioAndTurns LimitPrimarySecondaryRatioAndTurns(Range range, string label) => new LimitPrimarySecondaryRatioAndTurns
        {
            Label = label,
            LimitOptionValue = new Option
            {
                OptionChoices = "%;#",
                OptionValue = "%",
                Range1 = range,
            },
        };
    }
}
