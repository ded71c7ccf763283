/*
 * Holds the limit parts of a test as plain property bags behind their interfaces, with no checks
 * or links between fields. Only LimitAny starts a collection, an empty list; every IOption
 * property starts null until set.
 */
using System.Collections.Generic;
using Model.TestType.Interface;

namespace Model.TestType.Implementation
{
    /// <summary>
    /// A nominal with negative and positive tolerances beside an explicit minimum and maximum. The
    /// nominal, minimum and maximum each carry their own unit option, and nothing here keeps them
    /// consistent.
    /// </summary>
    public class LimitMinMax : ILimitMinMax
    {
        public string Label { get; set; }
        public IOption LimitOptionValue { get; set; }
        public float Nominal { get; set; }
        public IOption NominalUnit { get; set; }
        public float Negative { get; set; }
        public float Positive { get; set; }
        public float Minimum { get; set; }
        public IOption MinimumUnit { get; set; }
        public float Maximum { get; set; }
        public IOption MaximumUnit { get; set; }
    }

    public class LimitAny : ILimitAny
    {
        public string Label { get; set; }
        public string Note { get; set; }
        public List<ILimitObject> LimitsObjects { get; set; } = new List<ILimitObject>();
    }

    public class LimitObject : ILimitObject
    {
        public string LimitLabel { get; set; }
        public float LimitValue { get; set; }
        public IOption Option { get; set; }
    }

    /// <summary>
    /// Two resistances, each with its own unit option, plus the allowed negative and positive error
    /// as percentages.
    /// </summary>
    public class LimitMatchingXYResistance : ILimitMatchingXYResistance
    {
        public string Label { get; set; }
        public float XResistance { get; set; }
        public IOption XResistanceUnit { get; set; }
        public float YResistance { get; set; }
        public IOption YResistanceUnit { get; set; }
        public float NegativeErrorPercent { get; set; }
        public float PositiveErrorPercent { get; set; }
    }

    public class LimitMatchingNominalRatio : ILimitMatchingNominalRatio
    {
        public string Label { get; set; }
        public float NominalRatio { get; set; }
        public float NegativeError { get; set; }
        public float PositiveError { get; set; }
    }

    /// <summary>
    /// A primary/secondary pair with percentage errors, plus separate primary and secondary turn
    /// counts, each with a single PosNeg value beside it.
    /// </summary>
    public class LimitPrimarySecondaryRatioAndTurns : ILimitPrimarySecondaryRatioAndTurns
    {
        public string Label { get; set; }
        public IOption LimitOptionValue { get; set; }
        public float Primary { get; set; }
        public float Secondary { get; set; }
        public float NegativeErrorPercent { get; set; }
        public float PositiveErrorPercent { get; set; }
        public float PrimaryTurns { get; set; }
        public float PrimaryTurnsPosNeg { get; set; }
        public float SecondaryTurns { get; set; }
        public float SecondaryTurnsPosNeg { get; set; }
    }
}
