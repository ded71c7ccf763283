/*
 * Turns a polarity option into text. The UI form shows the label followed by Positive, Negative or
 * the option as written. The file form writes ', ' followed by '+', '-' or 'X'.
 */
using System;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class PolarityOutputService
    {
        public static string PolarityUIOutput(Model.TestType.Interface.IPolarity polarity)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append($"{Environment.NewLine}\t{polarity.Label}: ");

            // '+' is tested before '-', so an option containing both counts as positive in both
            // methods.
            if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("+"))
            {
                builder.Append($"Positive");
            }
            else if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("-"))
            {
                builder.Append($"Negative");
            }
            else
            {
                // An option with neither sign is shown exactly as written.
                builder.Append(polarity.PolarityOptionValue.OptionValue);
            }

            result = builder.ToString();
            return result;
        }

        public static string PolarityFileOutput(Model.TestType.Interface.IPolarity polarity)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append($", ");

            if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("+"))
            {
                builder.Append($"+");
            }
            else if (polarity.PolarityOptionValue.OptionValue.ToLower().Contains("-"))
            {
                builder.Append($"-");
            }
            else
            {
                // An option with neither sign gives 'X' in the file field.
                builder.Append($"X");
            }

            result = builder.ToString();
            return result;
        }
    }
}
