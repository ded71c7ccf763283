/*
 * Renders the objects of a wait step as text. The file form writes every object as a comma-led
 * value, converted with Conversion.ToBase using the unit prefix of its option. The display form
 * lists only a nonzero Duration, on a new tab-indented line followed by its unit.
 */
using Model.TestType.Interface;
using Service.Helper;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Service.TestOuput
{
    public class WaitOutputService
    {
        public static string WaitFileOutput(IWait wait)
        {
            StringBuilder output = new StringBuilder();
            foreach (var item in wait.WaitObjects)
            {
                var unitPrefix = Service.Helper.Output.GetUnitPrefix(item.Option.OptionValue);
                // Objects are written in collection order without labels, so only their position
                // identifies each value.
                output.Append(", " + Service.Helper.Conversion.ToBase(item.Value, unitPrefix).ToString().ToBetween1And999());
            }
            return output.ToString();
        }

        public static string WaitUIOutput(IWait wait)
        {
            string output = "";
            foreach (var item in wait.WaitObjects)
            {
                if (item.Label== "Duration" && item.Value!=0)
                {
                    var unitPrefix = Service.Helper.Output.GetUnitPrefix(item.Option.OptionValue);


                    var unit = "";
                    if (string.IsNullOrWhiteSpace(unitPrefix))
                    {
                        unit = item.Option.OptionValue;
                    }
                    else
                    {
                        // Removing the prefix from the option text leaves the unit. A leftover of
                        // "ec" is shown as "Sec".
                        unit = item.Option.OptionValue.Replace(unitPrefix, "");
                        if (unit == "ec")
                        {
                            unit = "Sec";
                        }
                    }
                   
                    if (item.Label != null && item.Label != "")
                    {
                       // The unit is appended straight after the number, with no space.
                       output += $"{Environment.NewLine}\t{item.Label}: {Service.Helper.Conversion.ToBase(item.Value, unitPrefix).ToString().ToBetween1And999UI()}{unit}";
                    }
                }
                
            }
            return output;
        }
    }
}
