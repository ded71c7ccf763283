/*
 * Turns a user offset setting into text, one form for file output and one for display. Both take a
 * prefix from the unit string through GetUnitPrefix, scale the stored number with RealValue, and
 * then choose the text by whether the offset is enabled and has a value. A missing value counts as
 * zero before scaling.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;

namespace Service.TestOuput
{
    public class UserOffsetOutputService
    {
        public static string UserOffsetFileOutput(IUserOffset userOffset)
        {
            string output = "";
            string underOffsetUnitPrefix = Service.Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);
            // A null value is scaled as 0. Example: value 5 with prefix "m" gives 5 * 0.001 =
            // 0.005.
            var userOffsetUnitValue = RealValue((userOffset.UserOffsetValue ?? 0).ToString(), underOffsetUnitPrefix);
            if (userOffset.UserOffsetEnable)
            {
                string postUserOffsetUnitPrefix = Service.Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);
                // An enabled offset with no value writes zero, the same as a disabled one.
                if (!userOffset.UserOffsetValue.HasValue)
                {
                    output = ", " + 0.ToString().ToBetween1And999();
                }
                else
                {
                    output = ", " + userOffsetUnitValue.ToString().ToBetween1And999();
                }

            }
            else
            {
                output = ", " + 0.ToString().ToBetween1And999();
            }

            return output ;
        }

        public static string UserOffsetUIOutput(IUserOffset userOffset)
        {

            string output = "";
            string unit = "";
            string underOffsetUnitPrefix = Service.Helper.Output.GetUnitPrefix(userOffset.UserOffsetValueUnit);
            double userOffsetUnitValue = 0;
            // Ratio units carry no prefix, so the raw number is shown unscaled and the unit text
            // stays empty.
            if (userOffset.UserOffsetValueUnit!= "Ratio [X/Y]")
            {
                userOffsetUnitValue = RealValue((userOffset.UserOffsetValue ?? 0).ToString(), underOffsetUnitPrefix);
                if (string.IsNullOrWhiteSpace(underOffsetUnitPrefix))
                {
                    unit = userOffset.UserOffsetValueUnit;
                }
                else
                {
                    // Replace removes every occurrence of the prefix, not only the leading one.
                    // For example, "mOhm" with prefix "m" becomes "Oh", which the next check turns
                    // back into "Ohm".
                    unit = userOffset.UserOffsetValueUnit.Replace(underOffsetUnitPrefix, "");
                    if (unit == "Oh")
                    {
                        unit = "Ohm";
                    }
                }
            }
            else
            {
                userOffsetUnitValue = userOffset.UserOffsetValue ?? 0;
                underOffsetUnitPrefix = "";
            }

            if (userOffset.UserOffsetEnable)
            {

                if (!userOffset.UserOffsetValue.HasValue)
                {
                    output = ", " + 0.ToString().ToBetween1And999UI() ;
                }
                else
                {
                    // The unit follows the number directly, with no space between them.
                    output = " "+ userOffsetUnitValue.ToString().ToBetween1And999UI() + unit;
                }

            }
            else
            {
                // When the offset is disabled, the text is zero followed by the prefix instead of
                // the unit name. For ratios the prefix is empty.
                output = 0.ToString().ToBetween1And999UI() +" "+ underOffsetUnitPrefix;
            }

            return Environment.NewLine + "\tUser Offset: "+ output;
        }

        private static double RealValue(string Value, string Unit)
        {
            // An empty string gives 0, and so does any prefix not listed below. "k" and "K" both
            // mean thousands, and "H" is treated like no prefix.
            if (Value != "")
            {
                var R_Value = System.Convert.ToDouble(Value);
                if (Unit == "E") { return (double)R_Value * 1E+18; }
                if (Unit == "P") { return (double)R_Value * 1E+15; }
                if (Unit == "T") { return (double)R_Value * 1E+12; }
                if (Unit == "G") { return (double)R_Value * 1E+09; }
                if (Unit == "M") { return (double)R_Value * 1E+06; }
                if (Unit == "k" || Unit == "K") { return (double)R_Value * 1000; }
                if (Unit == "H" || Unit == "") { return (double)R_Value; }
                if (Unit == "m") { return (double)R_Value * 0.001; }
                if (Unit == "u") { return (double)R_Value * 0.000001; }
                if (Unit == "n") { return (double)R_Value * 0.000000001; }
                if (Unit == "p") { return (double)R_Value * 0.000000000001; }
                if (Unit == "f") { return (double)R_Value * 0.000000000000001; }
                if (Unit == "a") { return (double)R_Value * 0.000000000000000001; }
            }
            return 0;
        }

    }
}
