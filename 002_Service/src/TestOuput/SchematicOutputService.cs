/*
 * Writes a schematic's winding layout as file fields: ', X', the number of winding groups in
 * format "00.00" (3 groups give 03.00), then one field per group. Windings whose Value contains
 * SCRN or CORE are dropped before grouping by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Service.TestOuput
{
    public class SchematicOutputService
    {
        public static string SchematicFileOutput(List<Model.Schematic.Winding> windings)
        {
            var learnGrping = windings.Where(x => !x.Value.Contains("SCRN") & !x.Value.Contains("CORE")).GroupBy(u => u.Id)
                            .Select(grp => new
                            {
                                GroupId = grp.Key,
                                WindingList = grp.ToList()
                            })
                            .ToList();

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append($", X, {learnGrping.Count.ToString("00.00")}");

            foreach (var winding in learnGrping)
            {
                // Each group writes the values of its first two windings, separated by a space. A
                // group with only one winding makes index 1 throw, so every Id needs at least two.
                builder.Append($", {winding.WindingList[0].Value} {winding.WindingList[1].Value}");
            }

            // The record is also printed to the console before it is returned.
            Console.WriteLine(builder.ToString());
            string result = builder.ToString();
            return result;
        }
    }
}
