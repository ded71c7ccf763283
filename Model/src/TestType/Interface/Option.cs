namespace Model.TestType.Interface
{
    /// <summary>
    /// A choice among units or modes: OptionChoices holds the choices separated by ';'.
    /// </summary>
    public interface IOption
    {
        string OptionChoices { get; set; }
        string OptionValue { get; set; }
        Range Range1 { get; set; }
        Range Range2 { get; set; }
    }

    public class Option : IOption
    {
        public string OptionChoices { get; set; }
        public string OptionValue { get; set; }
        public Range Range1 { get; set; }
        public Range Range2 { get; set; }
    }

    /// <summary>
    /// The bounds a value may take, in base units, and the same bounds as text for the user.
    /// </summary>
    public class Range
    {
        public float Min { get; set; }
        public float Max { get; set; }
        public string MinMaxReadableRange { get; set; }
    }

    public class TextValue
    {
        public string Label { get; set; }
        public float Value { get; set; }
    }

    public class TextStringValue
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
