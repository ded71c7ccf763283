/*
 * Checks user-entered numbers and terminal selections. Problems are reported either by throwing an
 * Exception whose message is built from localized resource strings or, for the terminal checks, by
 * showing a MessageBox and returning flags through out parameters. Numbers arrive as a float plus
 * a unit string: GetUnitPrefix splits off the prefix letter, and Helper.Conversion.ToBase converts
 * the value before it is compared with the limits. ValidateInputRange and ValidateInputRangeWait
 * first try Base, which yields a string only for small prefixes whose scaled float comes out
 * exactly zero, and then compare that string instead. Terminal checks use Winding entries, whose
 * string Id groups terminal Values into windings.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Service
{
    public class InputValidationService
    {
        #region Range base value; To catch if input is E-05 or something
        /// <summary>
        /// Scales value by the power of ten for the prefix letter, but returns a non-empty result
        /// only for the prefixes d through y, and only when the float product is exactly 0. In that
        /// case it returns a zero literal with as many decimals as the prefix exponent. For
        /// example, value 0 with "m" gives "0.000", and value 1e-30 with "y" underflows the float
        /// product to 0 and gives a 24-decimal zero string. Every other case, including the large
        /// prefixes and unknown letters, returns "", which callers read as "convert with ToBase
        /// instead".
        /// </summary>
        private static string Base(float value, string unitPrefix)
        {
            string windingValue = "";
            float windingValue2 = 0;
            switch (unitPrefix)
            {
                case "Y":
                    windingValue2 = value* (float)(Math.Pow(10.0, 24.0));
                    break;

                case "Z":
                    windingValue2 = value* (float)(Math.Pow(10.0, 21.0));
                    break;

                case "E":
                    windingValue2 = value* (float)(Math.Pow(10.0, 18.0));
                    break;

                case "P":
                    windingValue2 = value* (float)(Math.Pow(10.0, 15.0));
                    break;

                case "T":
                    windingValue2 = value* (float)(Math.Pow(10.0, 12.0));
                    break;

                case "G":
                    windingValue2 = value* (float)(Math.Pow(10.0, 9.0));
                    break;

                case "M":
                    windingValue2 = value* (float)(Math.Pow(10.0, 6.0));
                    break;

                case "k":
                    windingValue2 = value* (float)(Math.Pow(10.0, 3.0));
                    break;

                case "h":
                    windingValue2 = value* (float)(Math.Pow(10.0, 2.0));
                    break;

                case "d":
                    windingValue2 = value* (float)(Math.Pow(10.0, -1.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.0";
                    }
                    break;

                case "c":
                    windingValue2 = value* (float)(Math.Pow(10.0, -2.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.00";
                    }
                    break;

                // Prefix letters are case-sensitive: "m" here scales by 10^-3, while "M" above
                // scales by 10^6.
                case "m":
                    windingValue2 = value* (float)(Math.Pow(10.0, -3.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000";
                    }
                    break;

                case "u":
                    windingValue2 = value* (float)(Math.Pow(10.0, -6.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000";
                    }
                    break;

                case "n":
                    windingValue2 = value* (float)(Math.Pow(10.0, -9.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000";
                    }
                    break;

                case "p":
                    windingValue2 = value* (float)(Math.Pow(10.0, -12.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000000";
                    }
                    break;

                case "f":
                    windingValue2 = value* (float)(Math.Pow(10.0, -15.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000000000";
                    }
                    break;

                case "a":
                    windingValue2 = value* (float)(Math.Pow(10.0, -18.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000000000000";
                    }
                    break;

                case "z":
                    windingValue2 = value* (float)(Math.Pow(10.0, -21.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000000000000000";
                    }
                    break;

                case "y":
                    windingValue2 = value* (float)(Math.Pow(10.0, -24.0));
                    if (windingValue2 == 0)
                    {
                        windingValue = "0.000000000000000000000000";
                    }
                    break;

                default:
                    windingValue2 = value;
                    break;
            }
            return windingValue;
        }
        #endregion

        /// <summary>
        /// Throws when the converted value lies outside [range.Min, range.Max], with both ends
        /// inclusive. A null fieldname falls back to a fixed label for the message. The message
        /// shows the raw value and unit as entered, not the converted value.
        /// </summary>
        public static void ValidateInputRange(string fieldname, Model.TestType.Interface.Range range,
            string unit, float value)
        {
            fieldname = fieldname ?? "load compensation";
            string windingvalue;
            float windingValue2 = 0;
            bool BaseResolution = false;
            // A non-empty Base result means the value scaled to exactly zero; the same call is
            // repeated on the next line and gives the same string.
            if (Base(value, GetUnitPrefix(unit)) != "")
            {
                windingvalue = Base(value, GetUnitPrefix(unit));
                BaseResolution = true;
            }
            else
            {
                // In the usual path, the float from ToBase is kept for the comparison and also
                // turned into text.
                windingValue2 = Helper.Conversion.ToBase(value, GetUnitPrefix(unit));
                windingvalue = windingValue2.ToString();
            }
            int x = 0;
            if (windingvalue.Contains("."))
            {
                string[] s = windingvalue.Split('.');
                if (s.Length > 1)
                {
                    x = s[1].Length;
                }
            }
            if (windingvalue.Contains("E-"))
            {
                x = int.Parse(windingvalue.Replace("E-", "*").Split('*')[1]);
            }
            //Base is checked for the range
            if (BaseResolution)
            {
                if (!(Convert.ToDouble(windingvalue) >= range.Min && Convert.ToDouble(windingvalue) <= range.Max))
                {
                    throw new Exception(
                        Properties.Resources.NotWithinRange1 +
                        " " + fieldname +
                        " " + Properties.Resources.NotWithinRange2 +
                        " " + value.ToString() + unit +
                        " " + Properties.Resources.NotWithinRange3 +
                        " " + range.MinMaxReadableRange);
                }
            }
            else
            {
                // A NaN value fails both comparisons, so it is reported as out of range.
                if (!(windingValue2 >= range.Min && windingValue2 <= range.Max))
                {
                    throw new Exception(
                        Properties.Resources.NotWithinRange1 +
                        " " + fieldname +
                        " " + Properties.Resources.NotWithinRange2 +
                        " " + value.ToString() + unit +
                        " " + Properties.Resources.NotWithinRange3 +
                        " " + range.MinMaxReadableRange);
                }
            }
        }

        /// <summary>
        /// Requires the ratio of the converted min to the converted max to lie between 0.001 and
        /// 1000 inclusive. Each value is converted with its own unit's prefix, so the two may be
        /// entered with different prefixes.
        /// </summary>
        public static void XYResultsValidate(string fieldname, float minValue, string minUnit,
            float maxValue, string maxUnit)
        {
            // converted to same units
            float minTV = Helper.Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float maxTV = Helper.Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));

            // ratio and reverse ratio ->> used to check above
            // 0.001 < YorN < 1000
            // XorN is min
            // YorN is max

            float tv1 = minTV / maxTV;
            // Worked example: a converted min of 0.0005 and max of 1 give tv1 = 0.0005, which is
            // below 0.001, so the first check throws; min and max both 2 give 1 and pass. A zero
            // max makes tv1 infinite or NaN, and a zero min makes it 0, so both fail.
            float tv2 = maxTV / minTV;
            // 0.001<=tv1<=1000f
            if (0.001 <= tv1 && tv1 <= 1000f)
            {
                // nothing
            }
            else
            {
                throw new Exception(Properties.Resources.ResultRatio1 + " [(X/Y) = result] " + Properties.Resources.ResultRatio2 + " 0.001 to 1000.");
            }
            if (0.001 <= tv1 && tv2 <= 1000f)
            {
                // nothing
            }
            else
            {
                throw new Exception(Properties.Resources.ResultRatio3 + " [(Y/X) = result] " + Properties.Resources.ResultRatio2 + " 0.001 to 1000.");
            }
        }

        /// <summary>
        /// Accepts 0.0001 through 10000 inclusive; zero, negative values and NaN throw. It differs
        /// from NominalRatioValidateC2 only in its limits, which are one decade wider at each end.
        /// </summary>
        public static void NominalRatioValidate(string fieldname, float NominalValue)
        {
            // 0.0001<=v<=10000!
            float value = NominalValue;
            if (0.0001 <= value && value <= 10000f)
            {
                // nothing
            }
            else
            {
                throw new Exception(Properties.Resources.NominalValue + " 0.0001 to 10000.");
            }
        }

        /// <summary>
        /// Accepts 0.001 through 1000 inclusive, so a value such as 0.0005 passes
        /// NominalRatioValidate but throws here.
        /// </summary>
        public static void NominalRatioValidateC2(string fieldname, float NominalValue)
        {
            // 0.001<=nv<=1000!
            float value = NominalValue;
            if (0.001 <= value && value <= 1000f)
            {
                // nothing
            }
            else
            {
                throw new Exception(Properties.Resources.NominalValue + " 0.001 to 1000.");
            }
        }

        /// <summary>
        /// Performs the same check as ValidateInputIfMinIsLessThanMax. Equal converted values also
        /// throw, so min 5 with max 5 is rejected.
        /// </summary>
        public static void ValidateInputMinMaxDegs(string fieldname, float minValue, string minUnit, float maxValue, string maxUnit)
        {
            float minTV = Helper.Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float maxTV = Helper.Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));
            if (minTV >= maxTV)
            {
                throw new Exception(Properties.Resources.MinLessMax1 + fieldname + "," + Properties.Resources.MinLessMax2);
            }
        }

        /// <summary>
        /// Throws unless the converted min is strictly below the converted max. In the message,
        /// fieldname sits directly between the two resource strings.
        /// </summary>
        public static void ValidateInputIfMinIsLessThanMax(
            string fieldname,
            float minValue,
            string minUnit, float maxValue, string maxUnit)
        {
            // converted to same units
            float minTV = Helper.Conversion.ToBase(minValue, GetUnitPrefix(minUnit));
            float maxTV = Helper.Conversion.ToBase(maxValue, GetUnitPrefix(maxUnit));
            //invalid if min is not less than max
            if (minTV >= maxTV)
            {
                throw new Exception(Properties.Resources.MinLessMax1 + fieldname + "," + Properties.Resources.MinLessMax2);
            }
        }

        /// <summary>
        /// Only strictly negative values throw; 0, negative zero and NaN all pass because each of
        /// them compares false against 0.
        /// </summary>
        public static void ValidatePositiveInput(string fieldname, float value)
        {
            if (value < 0)
            {
                throw new Exception(Properties.Resources.NotNegativeNumber1 + " " + fieldname + " " + Properties.Resources.NotNegativeNumber2 + " " + value.ToString() + " " + Properties.Resources.NotNegativeNumber3);
            }
        }

        /// <summary>
        /// Reports through out flags instead of throwing. Every failure shows an error box and sets
        /// HighLow true, including empty or equal terminals, a terminalValue1 that matches no
        /// winding, and a non-numeric Id. If either terminal is missing from the set gathered from
        /// terminalValue1's winding and the windings linked to it, the user is asked whether to
        /// continue: No sets bNo and Yes sets HighLow. Both flags stay false when the pair is
        /// connected.
        /// </summary>
        public static void ValidateTerminalValues(List<Model.Schematic.Winding> windings, string terminalValue1, string terminalValue2, out bool HighLow, Model.Enums.EnumTestType TestType, out bool bNo)
        {
            bool NoRes = false, HighLowRes = false;
            #region Winding display message
            try
            {
                if (string.IsNullOrWhiteSpace(terminalValue1) || string.IsNullOrWhiteSpace(terminalValue2))
                {
                    throw new Exception(Properties.Resources.TerminalNotEmpty);
                }
                if (terminalValue1 == terminalValue2)
                {
                    // The energised test types LVOC, VOC, VOCX and VOCP get their own message;
                    // every other type gets the generic high/low message.
                    switch (TestType)
                    {
                        case Model.Enums.EnumTestType.LVOC:
                        case Model.Enums.EnumTestType.VOC:
                        case Model.Enums.EnumTestType.VOCX:
                        case Model.Enums.EnumTestType.VOCP:
                            throw new Exception(Properties.Resources.EnergisedHiLoNotTheSame);//Energised Low cannot be the same
                        default:
                            throw new Exception(Properties.Resources.HiLoNotTheSame);// Hi and Low cannot be the same
                    }
                }
                // Takes the first winding entry that carries terminalValue1; its Id is trimmed and
                // then parsed, so " 3" becomes 3.
                int t1WindingId = int.Parse((windings.Where(x => x.Value == terminalValue1).Select(x => x.Id).First()).Trim());
                List<string> LocalTerminalUsed = new List<string>();
                // Seeds the connected set with every terminal whose trimmed Id equals the parsed
                // winding number.
                LocalTerminalUsed.AddRange(windings.Where(x => x.Id.Trim() == t1WindingId.ToString()).Select(x => x.Value).ToList());
                // Walks the lower ids from t1WindingId-1 down to 1 in one pass. A winding joins
                // the set when any of its terminals is already in it, and then all of its
                // terminals are added. Example: with windings 1{A,B}, 2{B,C} and 3{C,D} and
                // terminal D, the set starts as {C,D}, id 2 adds B and C, and id 1 adds A and B.
                for (int i = t1WindingId - 1; i > 0; i--)
                {
                    List<Model.Schematic.Winding> localWindings = windings.Where(x => int.Parse(x.Id) == i).ToList();
                    foreach (var sw in localWindings)
                    {
                        if (LocalTerminalUsed.Exists(x => x == sw.Value))
                        {
                            LocalTerminalUsed.AddRange(localWindings.Select(x => x.Value));
                            break;
                        }
                    }
                }
                // Then walks the higher ids in one pass, bounded by windings.Count (the number of
                // entries). Values can be added twice, which does not matter because the list is
                // only tested for membership.
                for (int i = t1WindingId + 1; i < windings.Count; i++)
                {
                    List<Model.Schematic.Winding> localWindings = windings.Where(x => int.Parse(x.Id) == i).ToList();
                    foreach (var sw in localWindings)
                    {
                        if (LocalTerminalUsed.Exists(x => x == sw.Value))
                        {
                            LocalTerminalUsed.AddRange(localWindings.Select(x => x.Value));
                            break;
                        }
                    }
                }
                // Prompts when either terminal is missing from the gathered set.
                if (!LocalTerminalUsed.Exists(x => x == terminalValue1) || !LocalTerminalUsed.Exists(x => x == terminalValue2))
                {
                    DialogResult r = MessageBox.Show(Properties.Resources.HiLoNotTheSameWinding1 + Environment.NewLine +
                        Properties.Resources.HiLoNotTheSameWinding2, "Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (r == DialogResult.No)
                    {
                        NoRes = true;
                    }
                    else
                    {
                        HighLowRes = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks above ends up here, so callers see HighLow true
                // both for errors and for a confirmed Yes.
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HighLowRes = true;
            }
            #endregion
            bNo = NoRes;
            HighLow = HighLowRes;
        }

        /// <summary>
        /// Only null or exactly empty strings throw; whitespace-only terminals pass.
        /// </summary>
        public static void ValidateUsedCInterwinding(string HighTerminal, string LowTerminal)
        {
            if (HighTerminal == "" || LowTerminal == "" || HighTerminal == null || LowTerminal == null)
            {
                throw new Exception(Properties.Resources.HiLoNotEmpty);
            }
        }

        /// <summary>
        /// Validate terminal used intersection
        /// </summary>
        public static void ValidateTerminalUsedIntersection(List<Model.Schematic.Winding> windings, List<string> highTerminalUsed, List<string> lowTerminalUsed, Model.Enums.EnumTestType TestType)
        {
            // Empty lists throw before any winding lookup is done.
            if (highTerminalUsed.Count == 0 || lowTerminalUsed.Count == 0)
            {
                throw new Exception(Properties.Resources.TerminalNotEmpty);
            }
            List<string> id1 = windings.Where(x => highTerminalUsed.Contains(x.Value)).Select(x => x.Id).ToList();
            List<string> id2 = windings.Where(x => lowTerminalUsed.Contains(x.Value)).Select(x => x.Id).ToList();
            // If any winding Id holds both a high and a low terminal, the selection is rejected.
            // For example, high {A} and low {B} throw when both terminals belong to winding Id
            // "1". Ids are compared as raw, untrimmed strings.
            List<string> commonId = id1.Intersect(id2).ToList();
            if (commonId.Count > 0)
            {
                throw new Exception(Properties.Resources.WindingHiLoCannotTheSame);
            }
        }

        /// <summary>
        /// Shows an error box and sets HighLow true when the optional terminal already appears in
        /// terminalValueList. Any exception raised by the lookup itself, such as for a null list,
        /// is handled the same way.
        /// </summary>
        public static void ValidateOptionalTerminalValue(List<string> terminalValueList, string optionalTerminalValue, out bool HighLow)
        {
            bool HighLowRes = false;
            try
            {
                if (terminalValueList.Contains(optionalTerminalValue))
                {
                    throw new Exception(Properties.Resources.OptionalValue);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                HighLowRes = true;
            }
            HighLow = HighLowRes;
        }

        /// <summary>
        /// Returns "" for blank units and for units that parse as an EnumBaseUnit name. The default
        /// Enum.TryParse is case-sensitive and also accepts numeric strings. Any other unit gives
        /// its first character, so "kHz" yields "k" as long as "kHz" is not itself an enum name.
        /// </summary>
        public static string GetUnitPrefix(string unit)
        {
            string prefix = "";
            //single letters represent unit base are Hz, V and A
            if (string.IsNullOrWhiteSpace(unit))
            {
                return prefix;
            }
            Model.Enums.EnumBaseUnit result;
            if (!Enum.TryParse<Model.Enums.EnumBaseUnit>(unit, out result))
            {
                // ok we really have a prefix
                prefix = unit.Substring(0, 1);
            }
            return prefix;
        }

        /// <summary>
        /// Strips the prefix letter: "mV" gives "V", and "kHz" gives "Hz" because its lowercase
        /// form is not "hz". "Hz", "HZ" and "hz" all become "Hz", and any casing of "db" becomes
        /// "dB". A single character is returned unchanged.
        /// </summary>
        public static string GetUnit(string unit)
        {
            //get units without prefix
            if (unit == null)
            {
                return "";
            }
            if (unit.Length == 0)
            {
                return "";
            }
            if (unit.ToLower() == "hz")
            {
                return "Hz";
            }
            if (unit.ToLower() == "db")
            {
                return "dB";
            }
            if (unit.Length > 1)
            {
                // These units have no prefix letter; without this list, "sec" would come back as
                // "ec".
                if (unit == "sec" || unit == "Sec" || unit == "Vsec" || unit == "VSec") //safeguard if we have more than 2 letters
                {
                    return unit;
                }
                else
                {
                    return unit.Substring(1, unit.Length - 1);
                    //get unit without prefix
                }
            }
            else
            {
                return unit.Substring(0, 1);
                //get last letter with prefix only
            }
        }

        /// <summary>
        /// Limits are 0 to 99.99 inclusive. The empty unit gives an empty prefix, so Base returns
        /// "" and the value is compared after ToBase with no prefix.
        /// </summary>
        public static void ValidateInput_GtE0_Lt100(string fieldname, float value)
        {
            ValidateInputRange(fieldname, new Model.TestType.Interface.Range()
            {
                Min = 0,
                Max = 99.99f,
                MinMaxReadableRange = "00.00-99.99"
            }, "", value);
        }

        /// <summary>
        /// Rejects values below 10, while exactly 10 passes. The value is compared as given, with
        /// no unit conversion.
        /// </summary>
        public static void ValidateMaximumCurrentInput(float Value)
        {
            if (Value < 10)
            {
                throw new Exception(Properties.Resources.MaxCurrent + " 10uA.");
            }
        }

        #region Range base value; To catch if input is E-05 or something
        /// <summary>
        /// Runs the same steps as ValidateInputRange; only the fallback name used for a null
        /// fieldname differs.
        /// </summary>
        public static void ValidateInputRangeWait(string fieldname, Model.TestType.Interface.Range range,
                    string unit, float value)
        {
            fieldname = fieldname ?? "Duration";
            string windingvalue;
            float windingValue2 = 0;
            bool BaseResolution = false;
            if (Base(value, GetUnitPrefix(unit)) != "")
            {
                windingvalue = Base(value, GetUnitPrefix(unit));
                BaseResolution = true;
            }
            else
            {
                windingValue2 = Helper.Conversion.ToBase(value, GetUnitPrefix(unit));
                windingvalue = windingValue2.ToString();
            }
            int x = 0;
            if (windingvalue.Contains("."))
            {
                string[] s = windingvalue.Split('.');
                if (s.Length > 1)
                {
                    x = s[1].Length;
                }
            }
            if (windingvalue.Contains("E-"))
            {
                x = int.Parse(windingvalue.Replace("E-", "*").Split('*')[1]);
            }
            // Base is checked for the range
            if (BaseResolution)
            {
                if (!(Convert.ToDouble(windingvalue) >= range.Min && Convert.ToDouble(windingvalue) <= range.Max))
                {
                    throw new Exception(
                        Properties.Resources.NotWithinRange1 +
                        " " + fieldname +
                        " " + Properties.Resources.NotWithinRange2 +
                        " " + value.ToString() + unit +
                        " " + Properties.Resources.NotWithinRange3 +
                        " " + range.MinMaxReadableRange);
                }
            }
            else
            {
                if (!(windingValue2 >= range.Min && windingValue2 <= range.Max))
                {
                    throw new Exception(
                        Properties.Resources.NotWithinRange1 +
                        " " + fieldname +
                        " " + Properties.Resources.NotWithinRange2 +
                        " " + value.ToString() + unit +
                        " " + Properties.Resources.NotWithinRange3 +
                        " " + range.MinMaxReadableRange);
                }
            }
        }
    }
    #endregion
}
