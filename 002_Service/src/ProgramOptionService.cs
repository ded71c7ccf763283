/*
 * Turns program options into text. GetHeader packs a HeaderOption into one line of flag
 * characters, followed by a second AQL line when AQL is enabled. GetACSources lists every
 * EnumExternalACResource member as a pair of its name and its number.
 */
using Model.Enums;
using Model.ProgramOption;
using Model.TestProgram;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Service
{
    public class ProgramOptionService
    {
        /// <summary>
        /// Each flag takes one character, in this fixed order: operator, batch, serial, stop on
        /// fail, results printing (its enum number, which takes two characters if above 9),
        /// date/time, send results, send retry, AQL enable, two fixed "0"s, ALC error, a fixed "1",
        /// then the Kelvin code. With all flags off, ResultsPrinting 0 and Kelvin disabled, the
        /// line is "00000000000010".
        /// </summary>
        public Header GetHeader(HeaderOption headerOption)
        {
            StringBuilder valueBuilder = new StringBuilder();
            valueBuilder.Append((headerOption.OperatorNumbering ? "1" : "0"));
            valueBuilder.Append((headerOption.BatchNumbering ? "1" : "0"));
            valueBuilder.Append((headerOption.SerialNumbering ? "1" : "0"));
            valueBuilder.Append((headerOption.StopOnFail ? "1" : "0"));
            valueBuilder.Append(((int)headerOption.ResultsPrinting).ToString());
            valueBuilder.Append((headerOption.DateAndTimeOnReports ? "1" : "0"));
            valueBuilder.Append((headerOption.SendResultsToServer ? "1" : "0"));
            valueBuilder.Append((headerOption.SendRetryResultsToServer ? "1" : "0"));
            valueBuilder.Append((headerOption.Aql.Enable ? "1" : "0"));
            valueBuilder.Append("00");
            valueBuilder.Append((headerOption.ALCError ? "1" : "0"));
            valueBuilder.Append("1");
            // A KelvinPreCheckUp value that is not matched here appends nothing, which leaves the
            // line one character shorter.
            switch (headerOption.KelvinPreCheckUp)
            {
                case EnumKelvinPreCheckUp.KelvinDisableAll:
                    valueBuilder.Append("0");
                    break;
                case EnumKelvinPreCheckUp.KelvinShortFailOpenPass:
                    valueBuilder.Append("D");
                    break;
                case EnumKelvinPreCheckUp.KelvinShortPassOpenFail:
                    valueBuilder.Append("F");
                    break;
            }
            // The AQL line has the form enable,count,enable,percent. For example, parts enabled
            // with 5 and percent disabled gives "1,5,0,0".
            if (headerOption.Aql.Enable)
            {
                valueBuilder.Append(Environment.NewLine);
                //AQL
                if (headerOption.Aql.NumberPartsEnable)
                {
                    valueBuilder.Append("1,");
                    valueBuilder.Append(headerOption.Aql.NumberOfParts);
                }
                else
                {
                    valueBuilder.Append("0,");
                    valueBuilder.Append("0");
                }
                if (headerOption.Aql.PercentPartsEnable)
                {
                    valueBuilder.Append(",1,");
                    valueBuilder.Append(headerOption.Aql.PercentOfParts);
                }
                else
                {
                    valueBuilder.Append(",0,");
                    valueBuilder.Append("0");
                }
            }
            return new Header
            {
                Value = valueBuilder.ToString()
            };
        }

        /// <summary>
        /// Enum.GetValues returns the members in ascending numeric order. Each pair holds a member
        /// name and its integer value as text, so a member with value 2 gives (name, "2").
        /// </summary>
        public List<KeyValuePair<string, string>> GetACSources()
        {
            Array eACRs = Enum.GetValues(typeof(EnumExternalACResource));

            return
                (from object eACR in eACRs
                 select
                     new KeyValuePair<string, string>
                     (
                         eACR.ToString(),
                         ((int)eACR).ToString()
                     ))
                     .ToList();
        }
    }
}
