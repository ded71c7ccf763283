using Model.TestType.Interface;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    /// <summary>
    /// The second argument of a test line is a row of flag letters. These give the letters that
    /// describe the test's parameters and measurement: "C" for a signal given as a current and
    /// "V" for one given as a voltage, as TestTypesGroupingService reads them back.
    /// </summary>
    public class SecondArgumentOutputService
    {
        /// <summary>
        /// The flag of the first signal parameter. A test with no signal parameter gives "".
        /// </summary>
        public static string SignalParameterPrefixFileOutput(IParameter parameter)
        {
            IParameterObject signal = parameter.ParametersObjects.FirstOrDefault(IsSignal);
            return signal == null ? "" : SignalFlag(signal);
        }

        /// <summary>
        /// One flag per signal parameter, in list order, for example "VC" for a voltage X signal
        /// and a current Y signal.
        /// </summary>
        public static string SignalParameterPrefixMeasureOutput(IParameter parameter)
        {
            StringBuilder builder = new StringBuilder();
            foreach (IParameterObject signal in parameter.ParametersObjects.Where(IsSignal))
            {
                builder.Append(SignalFlag(signal));
            }

            return builder.ToString();
        }

        /// <summary>
        /// "A" when one of the voltages is left to the tester ("Auto"), otherwise "V".
        /// </summary>
        public static string VoltageSpecifiedOrAutoParameterPrefixFileOutput(IParameter parameter)
        {
            bool isAuto = parameter.ParametersObjects.Exists(p => (p.Option.OptionValue ?? "").ToLower() == "auto");
            return isAuto ? "A" : "V";
        }

        /// <summary>
        /// The first letter of the measurement option, for example "A" for "AC Voltage" and "M"
        /// for "Mean sense RMS Scaled"; TestTypesGroupingService.GetMeasurement matches it with
        /// the first letter of the choices.
        /// </summary>
        public static string MeasurementPrefixFileOutput(IMeasurement measurement)
        {
            return measurement.MeasurementOptionValue.OptionValue.Substring(0, 1);
        }

        private static bool IsSignal(IParameterObject parameterObject)
        {
            return parameterObject.ParameterLabel.ToLower().Contains("signal");
        }

        /// <summary>
        /// A unit ending in "A" (uA, mA, A) is a current.
        /// </summary>
        private static string SignalFlag(IParameterObject signal)
        {
            return (signal.Option.OptionValue ?? "").EndsWith("A") ? "C" : "V";
        }
    }
}
