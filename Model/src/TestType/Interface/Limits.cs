using System.Collections.Generic;

namespace Model.TestType.Interface
{
    /// <summary>
    /// Any limit part of a test; a test with no limits (CTY) is typed with this alone.
    /// </summary>
    public interface ILimit
    {
    }

    /// <summary>
    /// LimitOptionValue picks the mode: "%" or "+/-" use Nominal, Negative and Positive; "><", ">"
    /// and "<" use Minimum and/or Maximum.
    /// </summary>
    public interface ILimitMinMax : ILimit
    {
        string Label { get; set; }
        IOption LimitOptionValue { get; set; }
        float Nominal { get; set; }
        IOption NominalUnit { get; set; }
        float Negative { get; set; }
        float Positive { get; set; }
        float Minimum { get; set; }
        IOption MinimumUnit { get; set; }
        float Maximum { get; set; }
        IOption MaximumUnit { get; set; }
    }

    public interface ILimitAny : ILimit
    {
        string Label { get; set; }
        List<ILimitObject> LimitsObjects { get; set; }
    }

    public interface ILimitObject
    {
        string LimitLabel { get; set; }
        float LimitValue { get; set; }
        IOption Option { get; set; }
    }

    public interface ILimitMatchingXYResistance : ILimit
    {
        string Label { get; set; }
        float XResistance { get; set; }
        IOption XResistanceUnit { get; set; }
        float YResistance { get; set; }
        IOption YResistanceUnit { get; set; }
        float NegativeErrorPercent { get; set; }
        float PositiveErrorPercent { get; set; }
    }

    public interface ILimitMatchingNominalRatio : ILimit
    {
        string Label { get; set; }
        float NominalRatio { get; set; }
        float NegativeError { get; set; }
        float PositiveError { get; set; }
    }

    /// <summary>
    /// "%" mode: Primary:Secondary with the error percentages; "#" mode: the turns of each side
    /// with their +/- tolerance.
    /// </summary>
    public interface ILimitPrimarySecondaryRatioAndTurns : ILimit
    {
        string Label { get; set; }
        IOption LimitOptionValue { get; set; }
        float Primary { get; set; }
        float Secondary { get; set; }
        float NegativeErrorPercent { get; set; }
        float PositiveErrorPercent { get; set; }
        float PrimaryTurns { get; set; }
        float PrimaryTurnsPosNeg { get; set; }
        float SecondaryTurns { get; set; }
        float SecondaryTurnsPosNeg { get; set; }
    }
}
