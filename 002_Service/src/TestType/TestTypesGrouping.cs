using System.Collections.Generic;
using Model.Enums;

namespace Service.TestType;

/// <summary>
/// Static table that maps each test type to the category it is listed under, so test procedures can
/// be grouped by category. Rows are plain data; adding a test type to a category means adding one
/// row here.
/// </summary>
public class TestTypesGrouping
{
    /// <summary>
    /// Category key callers group or filter on; one category can own many test types, as with the
    /// ratio and loss categories below.
    /// </summary>
    public EnumGroupType GroupType { get; set; }
    /// <summary>
    /// Held as an int rather than EnumTestType, so every row casts the enum value. Comparisons
    /// against this property must cast the same way, and a value with no matching EnumTestType
    /// member is not rejected here.
    /// </summary>
    public int EnmTestType { get; set; }


    /// <summary>
    /// The getter builds a new list on every read, so callers get independent copies: changes made
    /// to the returned list or its items are never seen by later reads, and each access allocates
    /// the full table again. Cache the result locally when it is read in a loop.
    /// </summary>
    public static List<TestTypesGrouping> TestTypesGroupings
    {
        get
        {
            // A test type may appear in more than one row only if it is meant to belong to more
            // than one category. Nothing here checks for duplicates, so a repeated row would make
            // that test show up twice in its group. Order follows the listing and is the order
            // items come back within a group.
            List<TestTypesGrouping> testTypesGroupings = new List<TestTypesGrouping>
            {
                new()
                {
                    // The first block holds the routine-check style tests, all under the same
                    // category, followed by the loss, oil, grounding, impedance, ratio and other
                    // categories.
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.主绝缘工频耐压测试//常规检查-主绝缘工频耐压
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.绕组电阻测量//常规检查-绕组电阻
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.主绝缘电阻和极化指数//常规检查-主绝缘绝缘电阻和极化指数
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.铁芯接地绝缘电阻测量//常规检查-铁芯对地绝缘电阻
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.夹件接地绝缘电阻测量//常规检查-夹件对地绝缘电阻
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.吸收比测量//常规检查-吸收比
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.试验数据计算//常规检查-试验数据计算
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.阀侧绕组对地绝缘电阻//常规检查-阀侧绕组对地绝缘
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.阀侧绕组间的绝缘电阻//常规检查-阀侧绕组间的绝缘
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.直流试验后绝缘电阻测量//变压器套管常规检查-别绝缘电阻（直流）
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.套管局放,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.SF6气体密度,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.差频介损,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.暂态电压测量,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.地网初测,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.电阻测试,
                },
                new()
                {
                    GroupType = EnumGroupType.爪,
                    EnmTestType = (int)EnumTestType.电容测试,
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.铁损,
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.频域介损,
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘油,
                    EnmTestType = (int)EnumTestType.绝缘油试验
                },
                new()
                {
                    GroupType = EnumGroupType.接地,
                    EnmTestType = (int)EnumTestType.直阻测量
                },
                new()
                {
                    GroupType = EnumGroupType.短路,
                    EnmTestType = (int)EnumTestType.绕组拓扑
                },
                new()
                {
                    GroupType = EnumGroupType.低电压,
                    EnmTestType = (int)EnumTestType.低压短路阻抗
                },

                new()
                {
                    GroupType = EnumGroupType.高电压,
                    EnmTestType = (int)EnumTestType.高压短路阻抗
                },
                new()
                {
                    GroupType = EnumGroupType.阻抗,
                    EnmTestType = (int)EnumTestType.阻抗特性
                },
                new()
                {
                    GroupType = EnumGroupType.励磁,
                    EnmTestType = (int)EnumTestType.励磁感抗
                },
                new()
                {
                    GroupType = EnumGroupType.零序,
                    EnmTestType = (int)EnumTestType.零序阻抗
                },
                new()
                {
                    GroupType = EnumGroupType.过励磁,
                    EnmTestType = (int)EnumTestType.过励磁特性
                },
                new()
                {
                    GroupType = EnumGroupType.容升,
                    EnmTestType = (int)EnumTestType.容升试验
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.变比
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.三相变比
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.绝缘电阻和吸收比或极化指数
                },
                new()
                {
                    GroupType = EnumGroupType.变比,
                    EnmTestType = (int)EnumTestType.绕组的绝缘吸收比或极化指数
                },
                new()
                {
                    GroupType = EnumGroupType.绕组,
                    EnmTestType = (int)EnumTestType.绕组直流电阻测量
                },
                new()
                {
                    GroupType = EnumGroupType.接线组别,
                    EnmTestType = (int)EnumTestType.接线组标号和极性
                },

                new()
                {
                    GroupType = EnumGroupType.非油检查,
                    EnmTestType = (int)EnumTestType.绝缘电阻测量
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘,
                    EnmTestType = (int)EnumTestType.绝缘电阻极化指数
                },
                new()
                {
                    GroupType = EnumGroupType.吸收比,
                    EnmTestType = (int)EnumTestType.绝缘吸收比
                },
                new()
                {
                    GroupType = EnumGroupType.主绝缘,
                    EnmTestType = (int)EnumTestType.绕组连同套管一起的工频耐压
                },
                
                new()
                {
                    GroupType = EnumGroupType.铁芯,
                    EnmTestType = (int)EnumTestType.铁芯绝缘电阻测量
                },
                new()
                {
                    GroupType = EnumGroupType.铁芯,
                    EnmTestType = (int)EnumTestType.铁心接地绝缘电阻
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.冲击合闸试验
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.夹件接地绝缘电阻
                },
                new()
                {
                    GroupType = EnumGroupType.冲击合闸,
                    EnmTestType = (int)EnumTestType.除绕组连同套管一起的介质损耗因数和电容值
                },
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.检查油位
                }, 
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.工频耐压
                },
                new()
                {
                    GroupType = EnumGroupType.温度计,
                    EnmTestType = (int)EnumTestType.温度计的检查和校验
                },
                new()
                {
                    GroupType = EnumGroupType.测温装置,
                    EnmTestType = (int)EnumTestType.测温装置及其二次回路的检查和试验
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_绕组连同套管一起的工频耐压,
                    EnmTestType = (int)EnumTestType.绕组连同套管的工频耐压局放特性
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_绕组连同套管一起的介质损耗因数和电容值,
                    EnmTestType = (int)EnumTestType.绕组连同套管一起的介质损耗因数和电容值
                },
                new()
                {
                    GroupType = EnumGroupType.交接和预防性_测量绕组连同套管的直流泄漏电流,
                    EnmTestType = (int)EnumTestType.测量绕组连同套管的直流泄漏电流
                },
                new()
                {
                    GroupType = EnumGroupType.绝缘油,
                    EnmTestType = (int)EnumTestType.变压器主油箱中的绝缘油试验等
                },
                new()
                {
                    GroupType = EnumGroupType.油液位检查,
                    EnmTestType = (int)EnumTestType.阀侧引出直流套管电容
                },
                new()
                {
                    GroupType = EnumGroupType.损耗,
                    EnmTestType = (int)EnumTestType.阀侧变压器套管功率损耗和电容量
                },
                new()
                {
                    GroupType = EnumGroupType.容升,
                    EnmTestType = (int)EnumTestType.阀侧引出直流套管阻抗
                },
                new()
                {
                    GroupType = EnumGroupType.暂态地电压,
                    EnmTestType = (int)EnumTestType.暂态地电压
                },
            };
            // Never null or empty; the same fixed set of rows is returned on every read.
            return testTypesGroupings;
        }
    }
}
