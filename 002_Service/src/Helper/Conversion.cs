/*
 * Scales float values between SI-prefixed units and base units, and converts integers to and from
 * hexadecimal and binary text. ToBase multiplies by the power of ten for a prefix and ToUnit
 * divides by it, so for a known prefix one undoes the other up to float rounding. Both accept the
 * same case-sensitive prefixes as Common.GetMathPowerValue. The hex helpers do not depend on the
 * scaling methods, and RunProgramService uses HexToInt to read pass/fail codes.
 */
namespace Service.Helper
{
    using System;
    using System.Globalization;

    public static class Conversion
    {
        /// <summary>
        /// Turns a value in prefixed units into base units. For example, 2.5 with "k" gives 2.5 ×
        /// 10^3 = 2500, and 470 with "n" gives 4.7e-7. The power is computed in double and cast to
        /// float before the multiply, so the result has float precision.
        /// </summary>
        public static float ToBase(float value, string unitPrefix)
        {
            float returnValue = 0;

            switch (unitPrefix)
            {
                case "Y":
                    // A float tops out near 3.4e38, so under "Y" any value above roughly 3.4e14
                    // becomes infinity.
                    returnValue = value * (float)Math.Pow(10, 24);
                    break;

                case "Z":
                    returnValue = value * (float)Math.Pow(10, 21);
                    break;

                case "E":
                    returnValue = value * (float)Math.Pow(10, 18);
                    break;

                case "P":
                    returnValue = value * (float)Math.Pow(10, 15);
                    break;

                case "T":
                    returnValue = value * (float)Math.Pow(10, 12);
                    break;

                case "G":
                    returnValue = value * (float)Math.Pow(10, 9);
                    break;

                case "M":
                    returnValue = value * (float)Math.Pow(10, 6);
                    break;

                case "k":
                    returnValue = value * (float)Math.Pow(10, 3);
                    break;

                case "h":
                    returnValue = value * (float)Math.Pow(10, 2);
                    break;

                case "d":
                    returnValue = value * (float)Math.Pow(10, -1);
                    break;

                case "c":
                    returnValue = value * (float)Math.Pow(10, -2);
                    break;

                case "m":
                    returnValue = value * (float)Math.Pow(10, -3);
                    break;

                case "u":
                    returnValue = value * (float)Math.Pow(10, -6);
                    break;

                case "n":
                    returnValue = value * (float)Math.Pow(10, -9);
                    break;

                case "p":
                    returnValue = value * (float)Math.Pow(10, -12);
                    break;

                case "f":
                    returnValue = value * (float)Math.Pow(10, -15);
                    break;

                case "a":
                    returnValue = value * (float)Math.Pow(10, -18);
                    break;

                case "z":
                    returnValue = value * (float)Math.Pow(10, -21);
                    break;

                case "y":
                    returnValue = value * (float)Math.Pow(10, -24);
                    break;

                // Any other string, including an empty one or null, matches no case and returns
                // the value unchanged. A bare unit symbol such as "V" therefore needs no special
                // handling.
                default:
                    returnValue = value;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Reverses ToBase: it turns a base-unit value into the given prefix by dividing by its
        /// power of ten, so 2500 with "k" gives 2.5.
        /// </summary>
        public static float ToUnit(float value, string unitPrefix)
        {
            float returnValue = 0;
            switch (unitPrefix)
            {
                case "Y":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 24);
                    break;

                case "Z":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 21);
                    break;

                case "E":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 18);
                    break;

                case "P":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 15);
                    break;

                case "T":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 12);
                    break;

                case "G":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 9);
                    break;

                case "M":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 6);
                    break;

                case "k":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 3);
                    break;

                case "h":
                    returnValue = value * 1.0f / (float)Math.Pow(10, 2);
                    break;

                case "d":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -1);
                    break;

                case "c":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -2);
                    break;

                case "m":
                    // For the negative exponents the divisor is below 1, so dividing enlarges the
                    // value: 0.0025 with "m" is 0.0025 / 10^-3 = 2.5.
                    returnValue = value * 1.0f / (float)Math.Pow(10, -3);
                    break;

                case "u":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -6);
                    break;

                case "n":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -9);
                    break;

                case "p":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -12);
                    break;

                case "f":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -15);
                    break;

                case "a":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -18);
                    break;

                case "z":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -21);
                    break;

                case "y":
                    returnValue = value * 1.0f / (float)Math.Pow(10, -24);
                    break;

                // Unknown or empty prefixes leave the value as it is, matching ToBase, so a round
                // trip through both methods changes nothing.
                default:
                    returnValue = value;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Parses the hex text as a 32-bit int and prints it in base 2 with no leading zeros, so
        /// "0F" gives "1111". Text that is not hex throws FormatException, and "FFFFFFFF" reads as
        /// -1 and comes back as 32 ones.
        /// </summary>
        public static string HexToBinary(string hexValue)
        {
            var returnValue = Convert.ToString(Convert.ToInt32(hexValue, 16), 2);
            return returnValue;
        }

        /// <summary>
        /// Unlike HexToBinary, this method does not accept a "0x" prefix. "FF" gives 255, and eight
        /// hex digits with the top bit set give a negative number.
        /// </summary>
        public static int HexToInt(string hexValue)
        {
            return int.Parse(hexValue, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Returns upper-case hex with at least two digits: 10 gives "0A" and 255 gives "FF". Only
        /// one-digit results are padded, so 256 gives the three-digit "100".
        /// </summary>
        public static string IntToHex(int intValue)
        {
            var returnValue = intValue.ToString("X");

            // Make sure each bytes are added with 0 to ensure correct communication.
            if (returnValue.Length > 1)
            {
                return intValue.ToString("X");
            }
            else
            {
                return "0" + intValue.ToString("X");
            }
        }

        /// <summary>
        /// Returns base-2 text without leading zeros, so 5 gives "101". A negative value gives its
        /// 32-bit two's-complement form.
        /// </summary>
        public static string IntToBinary(int intValue)
        {
            return Convert.ToString(intValue, 2);
        }
    }
}
