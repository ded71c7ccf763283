namespace Service.Helper
{
    public static class Output
    {
        /// <summary>
        /// The SI prefix letters a unit can start with, as Conversion.ToBase scales them. Hecto,
        /// deci and centi are left out, so "dB" keeps its "d".
        /// </summary>
        private const string Prefixes = "YZEPTGMkmunpfazy";

        /// <summary>
        /// Returns the SI prefix of a unit, for example "m" for "mOhm", "k" for "kHz" and "" for
        /// "Hz", "Ohm", "dB" or "Degs". A prefix counts only when a capital letter follows it, so
        /// the unit itself is never read as a prefix. Null or empty gives "".
        /// </summary>
        public static string GetUnitPrefix(string unit)
        {
            if (string.IsNullOrEmpty(unit) || unit.Length < 2)
            {
                return "";
            }

            if (Prefixes.IndexOf(unit[0]) >= 0 && char.IsUpper(unit[1]))
            {
                return unit.Substring(0, 1);
            }

            return "";
        }
    }
}
