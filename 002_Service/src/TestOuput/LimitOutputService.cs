/*
 * Turns a test's limit settings into text in two forms. The file form writes each value as a field
 * led by ', ', with the number passed through Conversion.ToBase and ToBetween1And999. The UI form
 * puts each value on a tab-indented labelled line, formats it with ToBetween1And999UI and shows
 * the unit without its prefix. Each limit kind has a File and a UI method. For min/max and
 * ratio-and-turns limits, LimitOptionValue picks the fields, and an option that matches no branch
 * yields an empty string. Paired UI entries are joined by the literal '@@@' rather than a new
 * line.
 */
using System;

namespace Service.TestOuput
{
    public class LimitOutputService
    {
        /// <summary>
        /// Picks the fields by LimitOptionValue. '%' and '+/-' write nominal, negative and
        /// positive. '&gt;&lt;' writes minimum and maximum, '&gt;' writes only the minimum and
        /// '&lt;' only the maximum. Errors use the format "00.00", so 5 becomes 05.00 and 12.345
        /// becomes 12.35.
        /// </summary>
        public static string LimitMinMaxFileOutput(Model.TestType.Interface.ILimitMinMax limitMinMax)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // The '%' branch puts a literal '-' before the negative error, so Negative 5 and
            // Positive 5 give ', -05.00, 05.00' after the nominal field.
            if (limitMinMax.LimitOptionValue.OptionValue == "%")
            {
                string prefix = Service.Helper.Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);
                // The nominal value is converted with the prefix taken from NominalUnit, so its
                // unit shows up in the number and not as text.
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Nominal, prefix).ToString())}, -{limitMinMax.Negative.ToString("00.00")}, {limitMinMax.Positive.ToString("00.00")}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "+/-")
            {
                // The '+/-' branch writes the same three fields, but with no '-' before the
                // negative error, so Negative 5 gives ', 05.00'.
                string prefix = Service.Helper.Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Nominal, prefix).ToString())}, {limitMinMax.Negative.ToString("00.00")}, {limitMinMax.Positive.ToString("00.00")}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "><")
            {
                // Minimum and maximum each carry their own unit, so each gets its own prefix and
                // conversion.
                string prefixMin = Service.Helper.Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                string prefixMax = Service.Helper.Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Minimum, prefixMin).ToString())}, {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Maximum, prefixMax).ToString())}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == ">")
            {
                string prefixMin = Service.Helper.Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Minimum, prefixMin).ToString())}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "<")
            {
                string prefixMax = Service.Helper.Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMinMax.Maximum, prefixMax).ToString())}");
            }

            // If no option matches, nothing is appended and an empty string comes back.
            return builder.ToString();
        }

        /// <summary>
        /// Handles the same options as LimitMinMaxFileOutput. Each value is followed by its unit
        /// text with the unit's prefix removed.
        /// </summary>
        public static string LimitMinMaxUIOutput(Model.TestType.Interface.ILimitMinMax limitMinMax)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (limitMinMax.LimitOptionValue.OptionValue == "%" ||
                limitMinMax.LimitOptionValue.OptionValue == "+/-")
            {
                string prefix = Service.Helper.Output.GetUnitPrefix(limitMinMax.NominalUnit.OptionValue);

                string nominalUnit = "";
                // With a blank prefix, the unit string is shown unchanged.
                if (string.IsNullOrWhiteSpace(prefix))
                {
                    nominalUnit = limitMinMax.NominalUnit.OptionValue;
                }
                else
                {
                    // Replace removes every occurrence of the prefix, not just the leading one. So
                    // 'mOhm' with prefix 'm' becomes 'Oh', and the next line turns that back into
                    // 'Ohm'.
                    nominalUnit = limitMinMax.NominalUnit.OptionValue.Replace(prefix, "");
                    if (nominalUnit == "Oh") { nominalUnit = "Ohm"; }
                }

                // Negative is made positive and written back into limitMinMax, so the literal '-'
                // below gives a single minus sign: -3 becomes 3 and shows as -03.00. A later call
                // on the same object sees the positive value.
                if (limitMinMax.Negative < 0)
                {
                    limitMinMax.Negative = limitMinMax.Negative * -1;
                }

                if (limitMinMax.LimitOptionValue.OptionValue == "%")
                {
                    // '%' shows both errors as percentages with two decimals. '@@@' puts the
                    // minimum and maximum error in one entry.
                    builder.Append(Environment.NewLine + "\t" + "Nominal Value: " + $"{Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Nominal, prefix).ToString())}" + nominalUnit);
                    builder.Append(Environment.NewLine + "\t" + "Minimum Error: " + "-" + limitMinMax.Negative.ToString("00.00") + "%" + "@@@");
                    builder.Append($"Maximum Error: {limitMinMax.Positive.ToString("00.00")}%");
                }
                else
                {
                    builder.Append(Environment.NewLine + "\t" + "Nominal Value: " + $"{Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Nominal, prefix).ToString())}" + nominalUnit);
                    // '+/-' shows the errors as amounts with four decimals plus the nominal unit:
                    // 0.5 with unit V shows as -0.5000 V.
                    builder.Append(Environment.NewLine + "\t" + "Minimum Error: " + "-" + limitMinMax.Negative.ToString("0.0000") + " " + nominalUnit + "@@@");
                    builder.Append($"Maximum Error: {limitMinMax.Positive.ToString("0.0000")} {nominalUnit}");
                }
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "><")
            {
                // '><' works out the minimum and maximum units separately. Each gets the same
                // prefix removal and 'Oh' repair.
                string prefixMin = Service.Helper.Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);
                string prefixMax = Service.Helper.Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);

                string minUnit = "";
                if (string.IsNullOrWhiteSpace(prefixMin))
                {
                    minUnit = limitMinMax.MinimumUnit.OptionValue;
                }
                else
                {
                    minUnit = limitMinMax.MinimumUnit.OptionValue.Replace(prefixMin,"");
                    if (minUnit == "Oh") { minUnit = "Ohm"; }
                }

                string maxUnit = "";
                if (string.IsNullOrWhiteSpace(prefixMax))
                {
                    maxUnit = limitMinMax.MaximumUnit.OptionValue;
                }
                else
                {
                    maxUnit = limitMinMax.MaximumUnit.OptionValue.Replace(prefixMax, "");
                    if (maxUnit == "Oh") { maxUnit = "Ohm"; }
                }

                // The minimum entry ends with '@@@', so the maximum follows it in the same entry.
                builder.Append(Environment.NewLine + "\t" + "Minimum Value: " + $"{Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Minimum, prefixMin).ToString())}{minUnit}" + "@@@");
                builder.Append($"Maximum Value: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Maximum, prefixMax).ToString())}{maxUnit}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == ">")
            {
                // '>' and '<' show only the bound they use, each on its own line with no '@@@'.
                string prefixMin = Service.Helper.Output.GetUnitPrefix(limitMinMax.MinimumUnit.OptionValue);

                string minUnit = "";
                if (string.IsNullOrWhiteSpace(prefixMin))
                {
                    minUnit = limitMinMax.MinimumUnit.OptionValue;
                }
                else
                {
                    minUnit = limitMinMax.MinimumUnit.OptionValue.Replace(prefixMin, "");
                    if (minUnit == "Oh") { minUnit = "Ohm"; }
                }

                builder.Append(Environment.NewLine + "\t" + "Minimum Value: " + $"{Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Minimum, prefixMin).ToString())}{minUnit}");
            }
            else if (limitMinMax.LimitOptionValue.OptionValue == "<")
            {
                string prefixMax = Service.Helper.Output.GetUnitPrefix(limitMinMax.MaximumUnit.OptionValue);

                string maxUnit = "";
                if (string.IsNullOrWhiteSpace(prefixMax))
                {
                    maxUnit = limitMinMax.MaximumUnit.OptionValue;
                }
                else
                {
                    maxUnit = limitMinMax.MaximumUnit.OptionValue.Replace(prefixMax, "");
                    if (maxUnit == "Oh") { maxUnit = "Ohm"; }
                }

                builder.Append(Environment.NewLine + "\t" + "Maximum Value: " + $"{Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMinMax.Maximum, prefixMax).ToString())}{maxUnit}");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Writes X resistance, Y resistance, the negative percent with a leading '-', then the
        /// positive percent, each as a field led by ', '. X and Y are converted with the prefixes
        /// of their own units.
        /// </summary>
        public static string LimitMatchingXYResistanceFileOutput(Model.TestType.Interface.ILimitMatchingXYResistance limitMatchingXyResistance)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            string prefixX = Service.Helper.Output.GetUnitPrefix(limitMatchingXyResistance.XResistanceUnit.OptionValue);
            string prefixY= Service.Helper.Output.GetUnitPrefix(limitMatchingXyResistance.YResistanceUnit.OptionValue);

            builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMatchingXyResistance.XResistance, prefixX).ToString())}");
            builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitMatchingXyResistance.YResistance, prefixY).ToString())}");
            builder.Append($", -{limitMatchingXyResistance.NegativeErrorPercent.ToString("00.00")}");
            builder.Append($", {limitMatchingXyResistance.PositiveErrorPercent.ToString("00.00")}");

            result = builder.ToString();
            return result;
        }

        public static string LimitMatchingXYResistanceUIOutput(Model.TestType.Interface.ILimitMatchingXYResistance limitMatchingXyResistance)
        {
            // NegativeErrorPercent is made positive in the passed object before formatting, so the
            // '-' written below gives one minus sign.
            if (limitMatchingXyResistance.NegativeErrorPercent < 0)
            {
                limitMatchingXyResistance.NegativeErrorPercent = limitMatchingXyResistance.NegativeErrorPercent * -1;
            }

            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            string prefixX = Service.Helper.Output.GetUnitPrefix(limitMatchingXyResistance.XResistanceUnit.OptionValue);
            string prefixY = Service.Helper.Output.GetUnitPrefix(limitMatchingXyResistance.YResistanceUnit.OptionValue);

            string xunit = "";
            if (string.IsNullOrWhiteSpace(prefixX))
            {
                xunit = limitMatchingXyResistance.XResistanceUnit.OptionValue;
            }
            else
            {
                // Uses the same prefix removal and 'Oh' to 'Ohm' repair as LimitMinMaxUIOutput,
                // once for each resistance unit.
                xunit = limitMatchingXyResistance.XResistanceUnit.OptionValue.Replace(prefixX, "");
                if (xunit == "Oh") { xunit = "Ohm"; }
            }

            string yunit = "";
            if (string.IsNullOrWhiteSpace(prefixY))
            {
                yunit = limitMatchingXyResistance.YResistanceUnit.OptionValue;
            }
            else
            {
                yunit = limitMatchingXyResistance.YResistanceUnit.OptionValue.Replace(prefixY, "");
                if (yunit == "Oh") { yunit = "Ohm"; }
            }

            // X and Y share one entry joined by '@@@', and so do the minimum and maximum error.
            builder.Append(Environment.NewLine + "\t" + $"X Resistance: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMatchingXyResistance.XResistance, prefixX).ToString())}{xunit}" + "@@@");
            builder.Append($"Y Resistance: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitMatchingXyResistance.YResistance, prefixY).ToString())}{yunit}");
            builder.Append(Environment.NewLine + "\t" + "Minimum Error: " + $"-{limitMatchingXyResistance.NegativeErrorPercent.ToString("00.00")}%" + "@@@");
            builder.Append($"Maximum Error: {limitMatchingXyResistance.PositiveErrorPercent.ToString("00.00")}%");

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// The nominal ratio has no unit, so it skips ToBase and goes to ToBetween1And999 straight
        /// from its ToString text.
        /// </summary>
        public static string LimitMatchingNominalRatioFileOutput(Model.TestType.Interface.ILimitMatchingNominalRatio limitMatchingNominalRatio)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(limitMatchingNominalRatio.NominalRatio.ToString())}");
            builder.Append($", -{limitMatchingNominalRatio.NegativeError.ToString("00.00")}");
            builder.Append($", {limitMatchingNominalRatio.PositiveError.ToString("00.00")}");

            result = builder.ToString();
            return result;
        }

        public static string LimitMatchingNominalRatioUIOutput(Model.TestType.Interface.ILimitMatchingNominalRatio limitMatchingNominalRatio)
        {
            // The negative error is made positive in the object, as in the other UI methods,
            // before the literal '-' is added.
            if (limitMatchingNominalRatio.NegativeError < 0)
            {
                limitMatchingNominalRatio.NegativeError = limitMatchingNominalRatio.NegativeError * -1;
            }

            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append(Environment.NewLine + "\t" + $"Nominal Ratio(X/Y): {Helper.ExtensionMethods.ToBetween1And999UI(limitMatchingNominalRatio.NominalRatio.ToString())}");
            builder.Append(Environment.NewLine + "\t" + $"Negative Error: -{limitMatchingNominalRatio.NegativeError.ToString("00.00")}%" + "@@@");
            builder.Append($"Positive Error: {limitMatchingNominalRatio.PositiveError.ToString("00.00")}%");

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Writes one field led by ', ' for each limit object, in list order. Each value is
        /// converted with the prefix of its own option. An empty LimitsObjects list gives an empty
        /// string.
        /// </summary>
        public static string LimitAnyFileOutput(Model.TestType.Interface.ILimitAny parameter)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (Model.TestType.Interface.ILimitObject limitObject in parameter.LimitsObjects)
            {
                string prefix = Service.Helper.Output.GetUnitPrefix(limitObject.Option.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(limitObject.LimitValue, prefix).ToString())}");
            }

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Shows each limit object on its own tab-indented line: its LimitLabel, the formatted
        /// value and its unit with the prefix removed.
        /// </summary>
        public static string LimitAnyUIOutput(Model.TestType.Interface.ILimitAny limitAny)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (Model.TestType.Interface.ILimitObject limitObject in limitAny.LimitsObjects)
            {
                string prefix = Service.Helper.Output.GetUnitPrefix(limitObject.Option.OptionValue);
                string unit = "";
                if (string.IsNullOrWhiteSpace(prefix))
                {
                    unit = limitObject.Option.OptionValue;
                }
                else
                {
                    unit = limitObject.Option.OptionValue.Replace(prefix, "");
                    if (unit == "Oh") { unit = "Ohm"; }
                }

                builder.Append(Environment.NewLine + "\t" + $"{limitObject.LimitLabel}: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(limitObject.LimitValue, prefix).ToString())}{unit}");
            }

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// '%' writes the ratio as primary:secondary in one field, then the negative error with a
        /// leading '-', then the positive error. '#' writes four fields: primary turns and its
        /// tolerance, then secondary turns and its tolerance. A tolerance of 2 shows as 02.00. Any
        /// other option gives an empty string.
        /// </summary>
        public static string LimitPrimarySecondaryRatioAndTurnsFileOutput(Model.TestType.Interface.ILimitPrimarySecondaryRatioAndTurns limitRatioAndTurns)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (limitRatioAndTurns.LimitOptionValue.OptionValue == "%")
            {
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(limitRatioAndTurns.Primary.ToString())}:{Helper.ExtensionMethods.ToBetween1And999(limitRatioAndTurns.Secondary.ToString())}");
                builder.Append($", -{limitRatioAndTurns.NegativeErrorPercent.ToString("00.00")}");
                builder.Append($", {limitRatioAndTurns.PositiveErrorPercent.ToString("00.00")}");
            }
            else if (limitRatioAndTurns.LimitOptionValue.OptionValue == "#")
            {
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(limitRatioAndTurns.PrimaryTurns.ToString())}, {limitRatioAndTurns.PrimaryTurnsPosNeg.ToString("00.00")}");
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(limitRatioAndTurns.SecondaryTurns.ToString())}, {limitRatioAndTurns.SecondaryTurnsPosNeg.ToString("00.00")}");
            }

            result = builder.ToString();
            return result;
        }

        public static string LimitPrimarySecondaryRatioAndTurnsUIOutput(Model.TestType.Interface.ILimitPrimarySecondaryRatioAndTurns limitRatioAndTurns)
        {
            // The negative percent is made positive in the object even when the '#' branch is
            // taken, though that branch does not show it.
            if (limitRatioAndTurns.NegativeErrorPercent < 0)
            {
                limitRatioAndTurns.NegativeErrorPercent = limitRatioAndTurns.NegativeErrorPercent * -1;
            }

            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (limitRatioAndTurns.LimitOptionValue.OptionValue == "%")
            {
                builder.Append(Environment.NewLine + "\t" + $"Turns Ratio: {Helper.ExtensionMethods.ToBetween1And999UI(limitRatioAndTurns.Primary.ToString())}:{Helper.ExtensionMethods.ToBetween1And999UI(limitRatioAndTurns.Secondary.ToString())}");
                builder.Append(Environment.NewLine + "\t" + $"Minimum Error: -{limitRatioAndTurns.NegativeErrorPercent.ToString("00.00")}%" + "@@@");
                builder.Append($"Maximum Error: {limitRatioAndTurns.PositiveErrorPercent.ToString("00.00")}%");
            }
            else if (limitRatioAndTurns.LimitOptionValue.OptionValue == "#")
            {
                // Each turns count is shown with its tolerance after '+/-', and primary and
                // secondary are joined by '@@@'.
                builder.Append(Environment.NewLine + "\t" + $"Primary Turns: {Helper.ExtensionMethods.ToBetween1And999UI(limitRatioAndTurns.PrimaryTurns.ToString())} +/- {limitRatioAndTurns.PrimaryTurnsPosNeg.ToString("00.00")}" + "@@@");
                builder.Append($"Secondary Turns: {Helper.ExtensionMethods.ToBetween1And999UI(limitRatioAndTurns.SecondaryTurns.ToString())} +/- {limitRatioAndTurns.SecondaryTurnsPosNeg.ToString("00.00")}");
            }

            result = builder.ToString();
            return result;
        }
    }
}
