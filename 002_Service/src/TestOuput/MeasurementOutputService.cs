/*
 * Shows a measurement on a new tab-indented line as its label, a colon and the chosen option value
 * as written.
 */
using Service.Helper;
using System;

namespace Service.TestOuput
{
    public class MeasurementOutputService
    {
        public static string MeasurementUIOutput(Model.TestType.Interface.IMeasurement measurement)
        {
            string result = "";

            result = Environment.NewLine + "\t";

            result += measurement.Label + ": " + measurement.MeasurementOptionValue.OptionValue;

            return result;
        }
    }
}
