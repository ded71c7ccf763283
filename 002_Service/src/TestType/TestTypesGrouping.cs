/*
 * Maps each test type to the group it is reported under, as a fixed table of 56 pairs. The table
 * is built in the getter of one static property, so every read returns a new list. Each pair
 * stores the test type as the int value of its EnumTestType member rather than as the enum, so
 * callers match it against integer codes. No test type appears in more than one pair, so a lookup
 * by test type finds at most one group. A group can own several test types, and those entries are
 * not always next to each other in the list.
 */
using System.Collections.Generic;
using Model.Enums;

namespace Service.TestType;

/// <summary>
/// One row of the grouping table, pairing a group with a single test type; the static
/// TestTypesGroupings property is where the full set of rows lives.
/// </summary>
public class TestTypesGrouping
{
    /// <summary>
    /// Group that the test type in EnmTestType belongs to; several rows may share the same value,
    /// for example 爪, which has seventeen rows.
    /// </summary>
    public EnumGroupType GroupType { get; set; }
    /// <summary>
    /// Test type held as the int value of an EnumTestType member, so equality checks need an int,
    /// e.g. (int)EnumTestType.ILK. A value not cast from a listed member matches no row.
    /// </summary>
    public int EnmTestType { get; set; }


    /// <summary>
    /// Full table of group and test type pairs. A caller that wants all test types of a group
    /// filters on GroupType; one that wants the group of a test type finds the row whose
    /// EnmTestType equals the type's int value.
    /// </summary>
    public static List<TestTypesGrouping> TestTypesGroupings
    {
        // A new list and new row objects are built on each read, so a caller that adds, removes or
        // edits rows changes only its own copy, and the next read again yields all 56 rows. The
        // cost is that each read allocates the whole table again.
        get
        {
            // Rows of one group are not always adjacent: 绝缘油, 损耗, 容升 and 油液位检查 each get more rows
            // near the end of the list. For example, 损耗 has ILK and IR here and IRF later. Code
            // that groups by GroupType has to collect across the whole list rather than take a run
            // of rows.
            List<TestTypesGrouping> testTypesGroupings = new List<TestTypesGrouping>
            {
                new()
                {
                    // The first seventeen rows all belong to 爪, LS through WATP, so filtering on 爪
                    // yields seventeen test types in this order. Most groups that follow have one
                    // row each; 变比 has four and 冲击合闸 has three.
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LS
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LP
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LSB
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LPB
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.ZB
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LSBX
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.LPBX
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.ZBX
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.QL
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.D
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.RLS,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.RLP,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.MAGX,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.WATX,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.ANGL,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.MAGP,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.WATP,
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.ILK,
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.IR,
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘油,
                    EnmTestType = (int)EnumTestType.R
                },
                new()
                {
                    GroupType = EnumGroupType.接地,
                    EnmTestType = (int)EnumTestType.SURG
                },
                new()
                {
                    GroupType = EnumGroupType.短路,
                    EnmTestType = (int)EnumTestType.CTY
                },
                new()
                {
                    GroupType = EnumGroupType.低电压,
                    EnmTestType = (int)EnumTestType.R2
                },

                new()
                {
                    GroupType = EnumGroupType.高电压,
                    EnmTestType = (int)EnumTestType.L2
                },
                new()
                {
                    GroupType = EnumGroupType.阻抗,
                    EnmTestType = (int)EnumTestType.LL
                },
                new()
                {
                    GroupType = EnumGroupType.励磁,
                    EnmTestType = (int)EnumTestType.C
                },
                new()
                {
                    GroupType = EnumGroupType.零序,
                    EnmTestType = (int)EnumTestType.C2
                },
                new()
                {
                    GroupType = EnumGroupType.过励磁,
                    EnmTestType = (int)EnumTestType.TR
                },
                new()
                {
                    GroupType = EnumGroupType.容升,
                    EnmTestType = (int)EnumTestType.TRL
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.LVOC
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.VOC
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.VOCX
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.VOCP
                },
                new()
                {
                    GroupType = EnumGroupType.绕组,
                    EnmTestType = (int)EnumTestType.PHAS
                },
                new()
                {
                    GroupType = EnumGroupType.接线组别,
                    EnmTestType = (int)EnumTestType.ILOS
                },

                new()
                {
                    GroupType = EnumGroupType.非油检查,
                    EnmTestType = (int)EnumTestType.RLOS
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘,
                    EnmTestType = (int)EnumTestType.LBAL
                },
                new()
                {
                    GroupType = EnumGroupType.吸收比,
                    EnmTestType = (int)EnumTestType.GBAL
                },
                new()
                {
                    GroupType = EnumGroupType.主绝缘,
                    EnmTestType = (int)EnumTestType.RESP
                },
                
                new()
                {
                    GroupType = EnumGroupType.铁芯,
                    EnmTestType = (int)EnumTestType.MAGI
                },
                new()
                {
                    GroupType = EnumGroupType.铁芯,
                    EnmTestType = (int)EnumTestType.PWRF
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.STRW
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.STRX
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.STRP
                },
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.HPDC
                }, 
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.HPAC
                },
                new()
                {
                    GroupType = EnumGroupType.温度计,
                    EnmTestType = (int)EnumTestType.Z
                },
                new()
                {
                    GroupType = EnumGroupType.测温装置,
                    EnmTestType = (int)EnumTestType.WATT
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_绕组连同套管一起的工频耐压,
                    EnmTestType = (int)EnumTestType.TRIM
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_绕组连同套管一起的介质损耗因数和电容值,
                    EnmTestType = (int)EnumTestType.OUT
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_测量绕组连同套管的直流泄漏电流,
                    EnmTestType = (int)EnumTestType.WAIT
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘油,
                    EnmTestType = (int)EnumTestType.VS
                },
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.HPF
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.IRF
                },
                new()
                {
                    GroupType = EnumGroupType.容升,
                    EnmTestType = (int)EnumTestType.CTM
                },
                new()
                {
                    GroupType = EnumGroupType.暂态地电压,
                    EnmTestType = (int)EnumTestType.CTP
                },
            };
            // Returned directly with no sorting, so callers see the rows in declaration order.
            // Callers that depend on ordering get 爪 first and CTP under 暂态地电压 last.
            return testTypesGroupings;
        }
    }
}
