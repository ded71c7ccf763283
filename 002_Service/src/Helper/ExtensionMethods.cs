namespace Service.Helper
{
    using System;
    using System.Globalization;

    public static class ExtensionMethods
    {
        /// <summary>
        /// The prefixes a value is moved between, largest first, with their powers of ten. They
        /// are the ones the program parser scales back (TestTypesGroupingService.RealValue).
        /// </summary>
        private static readonly string[] Prefixes = { "E", "P", "T", "G", "M", "k", "", "m", "u", "n", "p", "f", "a" };
        private static readonly int[] Powers = { 18, 15, 12, 9, 6, 3, 0, -3, -6, -9, -12, -15, -18 };

        /// <summary>
        /// Writes a base-unit value for the program file: the number moved to between 1 and 999
        /// with four decimals and its SI prefix after it, for example "4700" gives "4.7000k",
        /// "0.005" gives "5.0000m" and "0" gives "0.0000". The text is read with the current
        /// culture, as the callers write it with ToString().
        /// </summary>
        public static string ToBetween1And999(this string value)
        {
            double number;
            string prefix;
            Scale(value, out number, out prefix);
            return number.ToString("0.0000", CultureInfo.InvariantCulture) + prefix;
        }

        /// <summary>
        /// Screen form of ToBetween1And999: the same prefix, with no trailing zeros, for example
        /// "4700" gives "4.7k" and "1000" gives "1k". The caller appends the unit after it.
        /// </summary>
        public static string ToBetween1And999UI(this string value)
        {
            double number;
            string prefix;
            Scale(value, out number, out prefix);
            return number.ToString("0.####", CultureInfo.InvariantCulture) + prefix;
        }

        /// <summary>
        /// Picks the largest prefix that keeps the number at 1 or more. Values below 1a keep the
        /// smallest prefix, and 0 has no prefix. The number is rounded to four decimals first,
        /// so 999.99999 becomes 1.0000k rather than 1000.0000.
        /// </summary>
        private static void Scale(string value, out double number, out string prefix)
        {
            double baseValue = double.Parse(value, NumberStyles.Float);
            number = 0;
            prefix = "";
            if (baseValue == 0)
            {
                return;
            }

            for (int i = 0; i < Prefixes.Length; i++)
            {
                number = Math.Round(baseValue / Math.Pow(10, Powers[i]), 4);
                prefix = Prefixes[i];
                if (Math.Abs(number) >= 1)
                {
                    return;
                }
            }
        }
    }
}
