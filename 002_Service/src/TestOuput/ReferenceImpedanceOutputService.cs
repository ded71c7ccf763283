/*
 * Formats a reference impedance: a real and an imaginary part, each with its own unit option. The
 * file form converts each part with its unit's prefix through ToBase and writes two fields led by
 * ', '. The UI form uses the raw parts and joins real and imaginary with '@@@'.
 */
using System;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class ReferenceImpedanceOutputService
    {
        public static string ReferenceImpedanceFileOutput(Model.TestType.Interface.IReferenceImpedance referenceImpedance)
        {
            string result = "";

            string prefixR = Helper.Output.GetUnitPrefix(referenceImpedance.RealOptionValue.OptionValue);
            string prefixI = Helper.Output.GetUnitPrefix(referenceImpedance.ImaginaryOptionValue.OptionValue);

            result = $", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(referenceImpedance.Real, prefixR).ToString())}, {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(referenceImpedance.Imaginary, prefixI).ToString())}";
            return result;
        }

        public static string ReferenceImpedanceUIOutput(Model.TestType.Interface.IReferenceImpedance referenceImpedance)
        {
            string result = "";

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Each part's ToBetween1And999 text is split into its number and its letters. The
            // letters are printed right before the unit option, after a space that follows the
            // number.
            float realNum = Helper.Common.GetFloatNumberOnly(Helper.ExtensionMethods.ToBetween1And999(referenceImpedance.Real.ToString()));
            string realPre = Helper.Common.GetAlphaStringOnly(Helper.ExtensionMethods.ToBetween1And999(referenceImpedance.Real.ToString()));

            float imagNum = Helper.Common.GetFloatNumberOnly(Helper.ExtensionMethods.ToBetween1And999(referenceImpedance.Imaginary.ToString()));
            string imagPre = Helper.Common.GetAlphaStringOnly(Helper.ExtensionMethods.ToBetween1And999(referenceImpedance.Imaginary.ToString()));

            builder.Append($"{Environment.NewLine}\tReal Impedance: {realNum} {realPre}{referenceImpedance.RealOptionValue.OptionValue}" + "@@@");
            builder.Append($"Imaginary Impedance: {imagNum} {imagPre}{referenceImpedance.ImaginaryOptionValue.OptionValue}");

            result = builder.ToString();
            return result;
        }
    }
}
