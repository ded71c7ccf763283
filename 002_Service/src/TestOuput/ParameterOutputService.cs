/*
 * Formats a test's parameter objects for a file record, a measure record and the UI. Each object
 * falls into one of three cases by its option string. If the option is empty or null, the value is
 * converted through GetUnitPrefix and ToBase. If it is 'auto' in any letter case, each method
 * handles it its own way. Otherwise the option is a unit, and the value is converted with that
 * unit's prefix. File and measure fields are each led by a comma, and each UI entry starts a
 * tab-indented line.
 */
using Model.TestType.Interface;
using System;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class ParameterOutputService
    {
        /// <summary>
        /// Writes one field led by ', ' for each parameter object, in list order. An 'auto'
        /// parameter writes the fixed field ', 0.0000' only when its label is exactly 'Winding
        /// Inductance'. Any other auto parameter adds no field, so the record then has fewer fields
        /// than there are objects.
        /// </summary>
        public static string ParameterFileOutput(Model.TestType.Interface.IParameter parameter)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (Model.TestType.Interface.IParameterObject parameterObject in parameter.ParametersObjects)
            {
                // The empty-or-null test comes first, so the ToLower call in the else branch never
                // sees null.
                if (parameterObject.Option.OptionValue == "" || parameterObject.Option.OptionValue == null)
                {
                    string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);
                    builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}");
                }
                else
                {
                    if (parameterObject.Option.OptionValue.ToLower() == "auto")
                    {
                        if (parameterObject.ParameterLabel == "Winding Inductance")
                        {
                            builder.Append($", 0.0000");
                        }
                    }
                    else
                    {
                        string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);
                        builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}");
                    }
                }
            }

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Uses the same cases as ParameterFileOutput, except that every 'auto' parameter writes
        /// autoValueReplacement.
        /// </summary>
        public static string ParameterMeasureOutput(Model.TestType.Interface.IParameter parameter,string autoValueReplacement)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (Model.TestType.Interface.IParameterObject parameterObject in parameter.ParametersObjects)
            {
                if (parameterObject.Option.OptionValue == "" || parameterObject.Option.OptionValue == null)
                {
                    string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);
                    builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}");
                }
                else
                {
                    if (parameterObject.Option.OptionValue.ToLower() == "auto")
                    {
                        // This field is led by ',' with no space, so a replacement of '1.5' gives
                        // ',1.5'.
                        builder.Append($",{autoValueReplacement}");
                    }
                    else
                    {
                        string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);
                        builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}");
                    }
                }
            }

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Shows each parameter on its own tab-indented line as its label, value and unit.
        /// </summary>
        public static string ParameterUIOutput(Model.TestType.Interface.IParameter parameter)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            foreach (Model.TestType.Interface.IParameterObject parameterObject in parameter.ParametersObjects)
            {
                if (parameterObject.Option.OptionValue == "" || parameterObject.Option.OptionValue == null)
                {
                    string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);

                    string unit = "";
                    // Here the option is empty or null, so a blank prefix leaves the unit as that
                    // empty value, and a null unit prints as nothing in the interpolated string.
                    if (string.IsNullOrWhiteSpace(prefix)) { unit = parameterObject.Option.OptionValue; }
                    else { unit = parameterObject.Option.OptionValue.Replace(prefix, ""); }

                    // 'Number Of Impulses' shows the ToBase result as it is, without
                    // ToBetween1And999UI.
                    if (parameterObject.ParameterLabel == "Number Of Impulses")
                    {
                        builder.Append($"{Environment.NewLine}\t{parameterObject.ParameterLabel}: {Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString()}{unit}");
                    }
                    else
                    {
                        builder.Append($"{Environment.NewLine}\t{parameterObject.ParameterLabel}: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}{unit}");
                    }
                }
                else
                {
                    if (parameterObject.Option.OptionValue.ToLower() == "auto")
                    {
                        // An auto parameter shows the option text itself, in its own letter case,
                        // instead of a value.
                        builder.Append($"{Environment.NewLine}\t{parameterObject.ParameterLabel}: {parameterObject.Option.OptionValue}");
                    }
                    else
                    {
                        string prefix = Service.Helper.Output.GetUnitPrefix(parameterObject.Option.OptionValue);
                        string unit = "";
                        // The prefix is cut off by length from the front, so 'mOhm' with prefix
                        // 'm' becomes 'Ohm' directly and needs no 'Oh' repair.
                        if (string.IsNullOrWhiteSpace(prefix)) { unit = parameterObject.Option.OptionValue; }
                        else { unit = parameterObject.Option.OptionValue.Substring(prefix.Length); }

                        builder.Append($"{Environment.NewLine}\t{parameterObject.ParameterLabel}: {Helper.ExtensionMethods.ToBetween1And999UI(Helper.Conversion.ToBase(parameterObject.ParameterValue, prefix).ToString())}{unit}");
                    }
                }
            }

            result = builder.ToString();
            return result;
        }

        /// <summary>
        /// Handles a single parameter object with the same cases as the list version.
        /// </summary>
        public static string ParameterFileOutput(Model.TestType.Interface.IParameterObject parameter)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (parameter.Option.OptionValue == "" || parameter.Option.OptionValue == null)
            {
                string prefix = Service.Helper.Output.GetUnitPrefix(parameter.Option.OptionValue);
                builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameter.ParameterValue, prefix).ToString())}");
            }
            else
            {
                // An 'auto' option always yields an empty string here, whatever the label.
                if (parameter.Option.OptionValue.ToLower() == "auto")
                {
                    builder.Append($"");
                }
                else
                {
                    string prefix = Service.Helper.Output.GetUnitPrefix(parameter.Option.OptionValue);
                    builder.Append($", {Helper.ExtensionMethods.ToBetween1And999(Helper.Conversion.ToBase(parameter.ParameterValue, prefix).ToString())}");
                }
            }

            result = builder.ToString();
            return result;
        }
    }
}
