/*
 * Encodes relay states for a file record and shows them as a table in the UI. The file form packs
 * the on/off options into one number written through Conversion.IntToHex. The UI form prints the
 * label, then a row of relay indexes and a row of their states, in 10-character columns.
 */
using Model.TestType.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Service.TestOuput
{
    public class RelayOutputService
    {
        public static string ParameterFileOutput(Model.TestType.Interface.IRelay relay)
        {
            string result = "";
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            int count = 0;
            List <Model.TestType.Interface.IRelayObject> relayObjects = relay.RelayObjects;
            // Relay i sets bit i when its option, trimmed and lower-cased, is 'on'. For example,
            // relays 0 and 2 on give 1 + 4 = 5. Any other text counts as off.
            for (int i = 0; i < relayObjects.Count; i++)
            {
                if ((relayObjects[i].Option.OptionValue.Trim().ToLower() == "on"))
                {
                    count += (int)Math.Pow(2, i);
                }
            }
            builder.Append($", {Service.Helper.Conversion.IntToHex(count)}");

            result = builder.ToString();
            return result;
        }

        public static string RelayUIOutput(Model.TestType.Interface.IRelay relay)
        {
            string result = "";
            int padCount = 10;

            string switchNumbers = "";
            string switchOptions = "";
            for (int i = 0; i < relay.RelayObjects.Count; i++)
            {
                switchNumbers += $"{i}".PadRight(padCount);
                // A null option prints as an empty column, so the two rows stay aligned.
                switchOptions += $"{relay.RelayObjects[i].Option.OptionValue ?? ""}".PadRight(padCount);
            }

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append($"{relay.Label}");
            builder.Append($"{Environment.NewLine}\t"+$"{"Relay:".PadRight(padCount)}{switchNumbers}");
            builder.Append($"{Environment.NewLine}\t" + $"{"State:".PadRight(padCount)}{switchOptions}");

            result = builder.ToString();
            return result;
        }
    }
}
