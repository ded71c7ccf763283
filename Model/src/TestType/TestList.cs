/*
 * Builds the list of tests the editor offers, one text row per test type. One fixed table gives
 * each EnumTestType its readable label, and a second names the tests shown only when all tests are
 * asked for. Get sorts, filters and formats the rows from these two tables. Both tables are static
 * and read-only and are set up once, when the class is first used, so every call with the same
 * flag returns equal rows in a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Model.Enums;

namespace Model.TestType
{
    /// <summary>
    /// The catalogue of tests the editor offers. Row i is the test (EnumTestType)i.
    /// </summary>
    public static class TestList
    {
        /// <summary>
        /// One entry per test type. Get builds rows only from these keys, so a type missing here
        /// gets no row and every later row moves up by one, breaking the rule that row i is test i.
        /// A duplicate key throws while the class is being initialised, and the class then cannot
        /// be used at all.
        /// </summary>
        private static readonly Dictionary<EnumTestType, string> Labels = new Dictionary<EnumTestType, string>
        {
            { EnumTestType.CTY, "Continuity" },
            { EnumTestType.R2, "Resistance Match" },
            { EnumTestType.L2, "Inductance Match" },
            { EnumTestType.R, "Winding Resistance" },
            { EnumTestType.LS, "Winding Inductance (Series circuit)" },
            { EnumTestType.LP, "Winding Inductance (Parallel Circuit)" },
            { EnumTestType.LSB, "Winding Inductance with Bias (Series Circuit)" },
            { EnumTestType.LPB, "Winding Inductance with Bias (Parallel Circuit)" },
            { EnumTestType.ZB, "Winding Impedance with Bias" },
            { EnumTestType.LSBX, "Inductance with External Bias (Series Circuit)" },
            { EnumTestType.LPBX, "Inductance with External Bias (Parallel Circuit)" },
            { EnumTestType.ZBX, "Impedance with External Bias" },
            { EnumTestType.QL, "Q Factor" },
            { EnumTestType.D, "D Factor" },
            { EnumTestType.RLS, "Equivalent Series Resistance" },
            { EnumTestType.RLP, "Equivalent Parallel Resistance" },
            { EnumTestType.Z, "Winding Impedance" },
            { EnumTestType.WATT, "Wattage" },
            { EnumTestType.MAGX, "Magnetising Current (External Source)" },
            { EnumTestType.WATX, "Wattage (External Source)" },
            { EnumTestType.ANGL, "Impedance Phase Angle" },
            { EnumTestType.PHAS, "Interwinding Phase" },
            { EnumTestType.STRW, "Stress Wattage" },
            { EnumTestType.STRX, "Stress Wattage (External Source)" },
            { EnumTestType.LL, "Leakage Inductance" },
            { EnumTestType.C, "Interwinding Capacitance" },
            { EnumTestType.C2, "Capacitance Match" },
            { EnumTestType.TR, "Turns Ratio" },
            { EnumTestType.TRL, "Turns Ratio (from Inductance)" },
            { EnumTestType.LVOC, "Low Open Circuit Voltage" },
            { EnumTestType.ILOS, "Insertion Loss" },
            { EnumTestType.RLOS, "Return Loss" },
            { EnumTestType.LBAL, "Longitudinal Balance" },
            { EnumTestType.GBAL, "General Longitudinal Balance" },
            { EnumTestType.RESP, "Frequency Response" },
            { EnumTestType.MAGI, "Magnetising Current" },
            { EnumTestType.PWRF, "Power Factor" },
            { EnumTestType.VOC, "Open Circuit Voltage" },
            { EnumTestType.VOCX, "Open Circuit Voltage (External Source)" },
            { EnumTestType.ILK, "Leakage Current" },
            { EnumTestType.IR, "Insulation Resistance" },
            { EnumTestType.HPDC, "High-Pot DC" },
            { EnumTestType.HPAC, "High-Pot AC" },
            { EnumTestType.SURG, "Surge Stress Test" },
            { EnumTestType.OUT, "Output To User Port" },
            { EnumTestType.TRIM, "Trimming Adjustment" },
            { EnumTestType.WAIT, "Wait" },
            { EnumTestType.VS, "Volt-Seconds" },
            { EnumTestType.MAGP, "Programmable Magnetizing Current (External Source - Programmable AC Source)" },
            { EnumTestType.WATP, "Programmable Wattage (External Source - Programmable AC Source)" },
            { EnumTestType.STRP, "Programmable Stress Wattage (External Source - Programmable AC Source)" },
            { EnumTestType.VOCP, "Programmable Open Circuit Voltage (External Source - Programmable AC Source)" },
            { EnumTestType.HPF, "High-Pot Filter" },
            { EnumTestType.IRF, "Insulation Resistance Filter" },
            { EnumTestType.CTM, "Current Transformer Magnitude" },
            { EnumTestType.CTP, "Current Transformer Phase" },
        };

        /// <summary>
        /// The tests offered only with ShowAllTest (the ones frmMain's FindHiddenTest refuses).
        /// </summary>
        private static readonly EnumTestType[] Hidden =
        {
            EnumTestType.MAGP, EnumTestType.VOCP, EnumTestType.WATP, EnumTestType.STRP, EnumTestType.VS,
            EnumTestType.HPF, EnumTestType.IRF, EnumTestType.CTM, EnumTestType.CTP,
        };

        /// <summary>
        /// One row "CODE - Label" per test in EnumTestType order; without showAll the hidden tests
        /// are left out. They come last in the enum, so every row index still equals its test.
        /// </summary>
        public static List<string> Get(bool showAll)
        {
            // Sorts by the enum's integer value, not by the order the entries are written in, and
            // filters after sorting, so the kept rows stay in order. The interpolation writes the
            // enum name, so R2 gives "R2 - Resistance Match". With showAll false, MAGP and the
            // other 8 hidden tests are skipped, leaving 47 rows; with showAll true, all 56 entries
            // appear.
            return Labels.Keys.OrderBy(t => (int)t)
                .Where(t => showAll || !Hidden.Contains(t))
                .Select(t => $"{t} - {Labels[t]}")
                .ToList();
        }
    }
}
