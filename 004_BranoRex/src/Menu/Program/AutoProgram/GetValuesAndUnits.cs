/*
 * Converts between raw values and SI-prefixed text, picks a test voltage and frequency for a
 * measured value, and runs measurements over a serial port. GetUnit chooses a prefix letter for a
 * value, NearestValue turns a letter back into its multiplier, and TrueValue divides a value by
 * that multiplier and formats it. IsTestMeasureSuccess and GetTestMeasureValue both build a
 * command from the shared static MeasureCommand, send it through Measure, and search the returned
 * reply text, so MeasureCommand must be set before either is called.
 */
using System;
using System.Collections.Generic;
using AT5600ControlLibrary;

namespace BranoRex.Menu.Program.AutoProgram
{
    public class GetValuesAndUnits
    {
        /// <summary>
        /// Convert Scale info to how many times
        /// </summary>
        /// <param name="Unit">Eg: E,P,T,G,M,K,m,uy</param>
        /// <returns>Times Value</returns>
        public static Double NearestValue(string Unit)
        {
            // Matching is case-sensitive: "k" and "K" both give 1E+3, but "M" is mega and "m" is
            // milli. Any other string, null included, falls through to 0, so a caller that
            // multiplies by the result gets 0 rather than an error.
            switch (Unit)
            {
                case "E": return 1E+18;
                case "P": return 1E+15;
                case "T": return 1E+12;
                case "G": return 1E+9;
                case "M": return 1E+6;
                case "k": return 1E+3;
                case "K": return 1E+3;

                case "m": return 1E-3;
                case "u": return 1E-6;
                case "n": return 1E-9;
                case "p": return 1E-12;
                case "f": return 1E-15;
                case "a": return 1E-18;

                // An empty unit has no prefix and gives 1.
                case "": return 1;
            }
            return 0;
        }

        /// <summary>
        /// Tests thresholds from the top down and returns the first prefix the value reaches, so
        /// 4700 gives "k" and 0.0047 gives "m". Values from 1 to below 1000 get the empty prefix,
        /// as do zero, negatives, NaN and anything below 1E-18, because they fail every test and
        /// reach the final return.
        /// </summary>
        public static string GetUnit(Double Value)
        {
            if (Value >= 1E+18) return "E";
            if (Value >= 1E+15) return "P";
            if (Value >= 1E+12) return "T";
            if (Value >= 1E+9) return "G";
            if (Value >= 1E+6) return "M";
            if (Value >= 1E+3) return "k";

            if (Value >= 100) return "";
            if (Value >= 10) return "";
            if (Value >= 1) return "";

            if (Value >= 0.001) return "m";
            if (Value >= 0.000001) return "u";
            if (Value >= 0.000000001) return "n";
            if (Value >= 0.000000000001) return "p";
            if (Value >= 0.000000000000001) return "f";
            if (Value >= 0.000000000000000001) return "a";
            return "";
        }
        /// <summary>
        /// Expresses Value in the units of prefix Unit by dividing by that prefix's multiplier,
        /// keeping at most four decimals. For example TrueValue(-0.0047, "m") strips the sign,
        /// computes 0.0047 / 1E-3 = 4.7 and returns "-4.7"; TrueValue(4700, GetUnit(4700)) returns
        /// "4.7".
        /// </summary>
        public static string TrueValue(Double Value, string Unit)
        {
            bool IsMinus = false;
            string Data = Value.ToString();
            string Char = Data.Substring(0, 1);
            if (Char == "-")
            {
                IsMinus = true;
                Data = Data.Remove(0, 1);
                Value = Convert.ToDouble(Data);
            }
            if (Unit == "E")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+18).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+18).ToString("0.####");
            }
            if (Unit == "P")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+15).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+15).ToString("0.####");
            }
            if (Unit == "T")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+12).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+12).ToString("0.####");
            }
            if (Unit == "G")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+9).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+9).ToString("0.####");
            }
            if (Unit == "M")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+6).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+6).ToString("0.####");
            }
            if (Unit == "k" || Unit == "K")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E+3).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E+3).ToString("0.####");
            }
            // An empty Unit formats the value unscaled, so 12.34567 gives "12.3457".
            if (Unit == "")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value).ToString("0.####");
                    return MinusVal;
                }
                return (Value).ToString("0.####");
            }
            if (Unit == "m")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-3).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-3).ToString("0.####");
            }
            if (Unit == "u")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-6).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-6).ToString("0.####");
            }
            if (Unit == "n")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-9).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-9).ToString("0.####");
            }
            if (Unit == "p")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-12).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-12).ToString("0.####");
            }
            if (Unit == "f")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-15).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-15).ToString("0.####");
            }
            if (Unit == "a")
            {
                if (IsMinus)
                {
                    string MinusVal = "-" + (Value / 1E-18).ToString("0.####");
                    return MinusVal;
                }
                return (Value / 1E-18).ToString("0.####");
            }
            // A Unit with no branch, such as "U", ends here: the magnitude is rounded to a whole
            // number with the culture's group separators, so 1234.6 gives "1,235" with comma
            // grouping.
            return Value.ToString("#,0");
        }

        /// <summary>
        /// Get Voltage and Freq by current
        /// </summary>
        public static float[] GetVoltageAndFreq(float MeasureValue, ref string[] Unit)
        {
            // Bands are tested in ascending order and the first limit the value does not exceed
            // wins. Unit must have at least two elements: Unit[0] receives the voltage unit and
            // Unit[1] the frequency unit, and the returned array is {voltage, frequency} in those
            // units. Zero and negative values take this first band, 50 mV at 3 MHz.
            if (MeasureValue <= 0.0000000003)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 50, 3 };
            }

            if (MeasureValue <= 0.000001)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 150, 1 };
            }

            if (MeasureValue <= 0.000003)
            {
                Unit[0] = "mV";
                Unit[1] = "MHz";
                return new float[] { 500, 1 };
            }

            if (MeasureValue <= 0.00001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 300 };
            }

            if (MeasureValue <= 0.00003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 100 };
            }

            if (MeasureValue <= 0.0001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 30 };
            }

            if (MeasureValue <= 0.0003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 10 };
            }

            if (MeasureValue <= 0.001)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 3 };
            }

            // Example: 0.002 is above 0.001 but not above 0.003, so it gets 500 mV at 1 kHz.
            if (MeasureValue <= 0.003)
            {
                Unit[0] = "mV";
                Unit[1] = "kHz";
                return new float[] { 500, 1 };
            }

            if (MeasureValue <= 0.01)
            {
                Unit[0] = "mV";
                Unit[1] = "Hz";
                return new float[] { 500, 300 };
            }

            if (MeasureValue <= 0.03)
            {
                Unit[0] = "mV";
                Unit[1] = "Hz";
                return new float[] { 500, 100 };
            }

            if (MeasureValue <= 0.1)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 1, 50 };
            }

            if (MeasureValue <= 0.3)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3, 50 };
            }

            if (MeasureValue <= 1)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3, 50 };
            }

            if (MeasureValue <= 3)
            {
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 3, 20 };
            }
                // Any value above 3, and NaN because every comparison above is false for it, gets
                // 5 V at 20 Hz.
                Unit[0] = "V";
                Unit[1] = "Hz";
                return new float[] { 5, 20 };
        }

        /// <summary>
        /// Replace is called on it by both command builders, so a null value throws
        /// NullReferenceException there.
        /// </summary>
        public static string MeasureCommand { get; set; }     

        public static bool IsTestMeasureSuccess()
        {
            // Measure stops reading this command's reply at A_ACK_MEAS_E or A_ERROR_E, so an error
            // reply, the empty result of a failed write, or a timeout all give false.
            string Data = Measure("E_MEAS_TEST_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + System.Environment.NewLine);

            if (Data.Contains("A_ACK_MEAS_E"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes command to the port from Service.GlobalVariableService.SetupCommunication and
        /// collects reply lines until that command type's terminator, a status line or a read
        /// timeout. The using declaration disposes the port on every return, including the early
        /// one after a failed write. Only E_MEAS_TEST_A, E_MEAS_SCOMP_A and E_CMEAS_A replies are
        /// kept; for any other command the lines are read and dropped.
        /// </summary>
        public static string Measure(string command)
        {
            string Buffer = "";

            using System.IO.Ports.SerialPort port = Service.GlobalVariableService.SetupCommunication;
            {
                // An exception from Open is not caught here and reaches the caller.
                port.Open();

                List<string> MeasureCommands = new List<string>();
                MeasureCommands.Add(command);

                foreach (string Command in MeasureCommands)
                {
                        try { 
                        port.Write(Command);
                        }
                    catch (System.Exception)
                    {
                        // Callers see the empty buffer as a reply with no ACK and no result lines.
                        return "";
                    }
                    do
                    {
                        // The loop leaves on a terminator or status line, or when a read passes the
                        // read timeout set on the port.
                        {
                            string Data;
                            try
                            {
                                // ReadLine strips the port's line terminator, so "\n" is put back
                                // on each kept line.
                                Data = port.ReadLine() + "\n";
                            }
                            catch (TimeoutException)
                            {
                                break;
                            }

                            // These status lines end reading for every command type and are never
                            // added to the buffer, because this test runs before the per-command
                            // ones.
                            if (Data.Contains("A_STAT,-1,0") || Data.Contains("A_STAT,0,0"))
                            {
                                break;
                            }

                            if (command.Contains("E_MEAS_TEST_A"))
                            {
                                // The terminating line is kept before leaving so
                                // IsTestMeasureSuccess can find A_ACK_MEAS_E in it.
                                if (Data.Contains("A_ACK_MEAS_E") || Data.Contains("A_ERROR_E"))
                                {
                                    Buffer += Data;
                                    break;
                                }
                                else
                                {
                                    Buffer += Data;
                                }
                            }
                            else if (command.Contains("E_MEAS_SCOMP_A"))
                            {
                                if (Data.Contains("A_SCOMP_E"))
                                {
                                    Buffer += Data;
                                    break;
                                }
                                else
                                {
                                    Buffer += Data;
                                }
                            }
                            else if (command.Contains("E_CMEAS_A"))
                            {
                                // Any line containing A_RES_E,2 ends an E_CMEAS_A reply, PASS or
                                // not; GetTestMeasureValue then checks for PASS in the kept text.
                                if (Data.Contains("A_RES_E,2"))
                                {
                                    Buffer += Data;
                                    break;
                                }
                                else
                                {
                                    Buffer += Data;
                                }
                            }
                        }
                    } while (true);
                }
            }
            return Buffer;
        }

        /// <summary>
        /// Returns the measured value from the last passing result block. It returns 0 when no
        /// passing value is found; an error in the measurement, such as a malformed reply, is
        /// thrown to the caller.
        /// </summary>
        public static float GetTestMeasureValue()
        {
            string Data = Measure("E_CMEAS_A," + MeasureCommand.Replace(", **********", "") + "\r\n" + System.Environment.NewLine);

            string[] DataLines = Data.Split(new string[] { Environment.NewLine },
                StringSplitOptions.RemoveEmptyEntries);

            bool IsValuePass = false;
            float FinalResult = 0;

            // Scans from the last line back. A_RES_E,2,PASS opens a passing block and the next
            // A_RES_E,0, line met supplies the value; meeting another A_RES_E,2, line first ends
            // the search with 0. Example: for lines "A_RES_E,0,...,12.5" then "A_RES_E,2,PASS",
            // PASS is met first, then the value line, giving 12.5.
            for (int i = DataLines.Length - 1; i >= 0; i--)
            {
                if (DataLines[i].Contains("A_RES_E,2,PASS"))
                {
                    IsValuePass = true;
                }
                else if (DataLines[i].Contains("A_RES_E,2,") && IsValuePass)
                {
                    IsValuePass = false;
                    break;
                }

                if (DataLines[i].Contains("A_RES_E,0,") && IsValuePass)
                {
                    // The value is the seventh comma-separated field of the "A_RES_E,0," line.
                    // A shorter line throws.
                    FinalResult = float.Parse(DataLines[i].Split(',')[6], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                }
            }
            return float.Parse(FinalResult.ToString());
        }
    }


}
