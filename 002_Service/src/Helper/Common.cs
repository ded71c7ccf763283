namespace Service.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Model.TestType.Interface;

    public class Common
    {
        /// <summary>
        /// Method that get the longest string inside the list.
        /// </summary>
        /// <param name="listString">The string list.</param>
        /// <returns>The longest string.</returns>
        public static string GetLongestStringInList(List<string> listString)
        {
            // OrderBy is stable, so among equal lengths the last one listed is returned. An empty
            // list gives null.
            var temp = listString.OrderBy(n => n.Length);
            return temp.LastOrDefault();
        }

        /// <summary>
        /// Method that get the shortest string inside the list.
        /// </summary>
        /// <param name="listString">The string list.</param>
        /// <returns>The shortest string.</returns>
        public static string GetShortestStringInList(List<string> listString)
        {
            // Among equal lengths, the first one listed is returned. An empty list gives null.
            var temp = listString.OrderBy(n => n.Length);
            return temp.FirstOrDefault();
        }

        /// <summary>
        /// Method that gets the index of the option value within its choices.
        /// </summary>
        /// <param name="option">The Option object.</param>
        /// <returns>The index of the option value, or -1 if not found.</returns>
        public static int GetIndexOfCheckOption(Option option)
        {
            // The choices are separated by semicolons and matched exactly, including case and
            // spaces, so a value with extra spacing gives -1.
            string[] enums = option.OptionChoices.Split(';');
            var returnOption = Array.IndexOf(enums, option.OptionValue);
            return returnOption;
        }

        /// <summary>
        /// Convert the ListBox items into string that separated by semicolon.
        /// </summary>
        /// <param name="list">The Listbox UI.</param>
        /// <returns>Returns string that combine all the listbox items separated by semicolon.</returns>
        public static string ConvertListboxToString(ListBox list)
        {
            var sb = new StringBuilder();
            // Joins the items with ";" and no trailing separator. An empty list gives "".
            for (var i = 0; i < list.Items.Count; i++)
            {
                if (i == 0)
                {
                    sb.Append(list.Items[i]);
                }
                else
                {
                    sb.Append(";" + list.Items[i]);
                }
            }

            return sb.ToString();
        }

        public static string GetAlphaStringOnly(string input)
        {
            string regex = @"[a-zA-Z]+";
            // Returns only the first run of ASCII letters. For example, "12.5kOhm" gives "kOhm".
            return System.Text.RegularExpressions.Regex.Match(input, regex).ToString().Trim();
        }

        public static string GetNumberOnly(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return "";
            }

            // Returns only the first signed decimal number in the text, or "" if there is none.
            // Commas are removed first, so "1,234.5 mV" gives "1234.5".
            string regex = @"-?\d+(\.\d+)?";
            input = input.Replace(",", "");
            return System.Text.RegularExpressions.Regex.Match(input.Trim(), regex).ToString().Trim().Replace(",", "");
        }

        public static float GetFloatNumberOnly(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
            {
                return 0;
            }

            input = input.Replace(",", "");
            // If no digit is present, the match is empty and float.Parse throws; only null or
            // whitespace input returns 0.
            return float.Parse(System.Text.RegularExpressions.Regex.Match(input, @"-?\d+(\.\d+)?").ToString().Trim().Replace(",", ""), System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool IsNumberPresent(string input)
        {
            // Throws on null input.
            return input.Any(char.IsDigit);
        }

        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// Returns the base-10 exponent for an SI prefix, for example "k" gives 3 and "u" gives -6.
        /// Prefixes are case-sensitive, so "M" gives 6 and "m" gives -3. An empty prefix, or a
        /// letter that is no prefix (the unit itself, such as the "V" of "V"), gives 0.
        /// </summary>
        public static int GetMathPowerValue(string unitPrefix)
        {
            int returnValue = 0;
            switch (unitPrefix)
            {
                case "Y":
                    returnValue = 24;
                    break;

                case "Z":
                    returnValue = 21;
                    break;

                case "E":
                    returnValue = 18;
                    break;

                case "P":
                    returnValue = 15;
                    break;

                case "T":
                    returnValue = 12;
                    break;

                case "G":
                    returnValue = 9;
                    break;

                case "M":
                    returnValue = 6;
                    break;

                case "k":
                    returnValue = 3;
                    break;

                case "h":
                    returnValue = 2;
                    break;

                case "d":
                    returnValue = -1;
                    break;

                case "c":
                    returnValue = -2;
                    break;

                case "m":
                    returnValue = -3;
                    break;

                case "u":
                    returnValue = -6;
                    break;

                case "n":
                    returnValue = -9;
                    break;

                case "p":
                    returnValue = -12;
                    break;

                case "f":
                    returnValue = -15;
                    break;

                case "a":
                    returnValue = -18;
                    break;

                case "z":
                    returnValue = -21;
                    break;

                case "y":
                    returnValue = -24;
                    break;

                default:
                    returnValue = 0;
                    break;
            }

            return returnValue;
        }
    }
}
