using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Text;

namespace Service.TestOuput
{
    /// <summary>
    /// A compensation object is off when it is marked "DisableLoadComp" or holds 0; the tester
    /// then skips it.
    /// </summary>
    public class CompensationOutputService
    {
        private const string Disabled = "DisableLoadComp";

        /// <summary>
        /// One field per compensation object in list order: "**********" for one that is off,
        /// otherwise its value scaled to base units by ToBetween1And999, for example 5 with
        /// "mOhm" gives "5.0000m". TestTypesGroupingService reads "**********" back as off; a
        /// "Test Fixture Scaling" (group 19) is read as a number only, so 0 dB is written as 0.
        /// </summary>
        public static string CompensationAnyFileOutput(ICompensationAny compensation)
        {
            StringBuilder builder = new StringBuilder();
            foreach (ICompensationObject compensationObject in compensation.CompensationObjects)
            {
                if (IsOff(compensationObject) && compensationObject.Label != "Test Fixture Scaling")
                {
                    builder.Append(", **********");
                }
                else
                {
                    string prefix = Output.GetUnitPrefix(compensationObject.Option.OptionValue);
                    builder.Append($", {Conversion.ToBase(compensationObject.Value, prefix).ToString().ToBetween1And999()}");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Only compensation that is on is shown, as "Label: value unit"; the test-program
        /// window looks for "Load Compensation" in this text to tell whether any test uses it.
        /// </summary>
        public static string CompensationAnyUIOutput(ICompensationAny compensation)
        {
            StringBuilder builder = new StringBuilder();
            foreach (ICompensationObject compensationObject in compensation.CompensationObjects)
            {
                if (!IsOff(compensationObject))
                {
                    string prefix = Output.GetUnitPrefix(compensationObject.Option.OptionValue);
                    string unit = string.IsNullOrEmpty(prefix) ? compensationObject.Option.OptionValue : compensationObject.Option.OptionValue.Substring(prefix.Length);
                    builder.Append($"{Environment.NewLine}\t{compensationObject.Label}: {Conversion.ToBase(compensationObject.Value, prefix).ToString().ToBetween1And999UI()}{unit}");
                }
            }

            return builder.ToString();
        }

        private static bool IsOff(ICompensationObject compensationObject)
        {
            return compensationObject.DisableLoadComp == Disabled || compensationObject.Value == 0;
        }
    }
}
