using Model.TestType.Interface;
using Service.Helper;

namespace Service.TestType
{
    /// <summary>
    /// Builds the bounds of a test value from text with SI prefixes, as the test defaults write
    /// them: SetRange("100m", "40", "W") holds 0.1 to 40 and reads "100mW to 40W".
    /// </summary>
    public class RangeService
    {
        /// <summary>
        /// Min and Max are in base units, so they compare directly with a measured value. The
        /// readable text keeps the bounds as written, each followed by the unit.
        /// </summary>
        public static Range SetRange(string min, string max, string unit)
        {
            return new Range
            {
                Min = ToBaseValue(min),
                Max = ToBaseValue(max),
                MinMaxReadableRange = $"{min}{unit} to {max}{unit}",
            };
        }

        /// <summary>
        /// The span of a test signal given in volts: 1 mV to 5 V.
        /// </summary>
        public static Range SignalVoltageCommon()
        {
            return SetRange("1m", "5", "V");
        }

        /// <summary>
        /// The span of a test frequency: 20 Hz to 3 MHz.
        /// </summary>
        public static Range FrequencyCommon()
        {
            return SetRange("20", "3M", "Hz");
        }

        /// <summary>
        /// "4.7k" gives 4700 and "-360" gives -360: the number scaled by the letters after it.
        /// </summary>
        private static float ToBaseValue(string value)
        {
            return Conversion.ToBase(Common.GetFloatNumberOnly(value), Common.GetAlphaStringOnly(value));
        }
    }
}
