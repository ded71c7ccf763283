/*
 * Turns one comma-separated result line into a TestTakenGeneral that holds the parsed test type,
 * the raw line, a filled test object and its UI output. The first field names the test type, and
 * reflection on TestInstance supplies a default result object for that type. The shared
 * TestTypesGrouping table then decides which numbered group handles the line. For group n,
 * TestTypesGroupingService.GTn builds the test from that default and the fields, and
 * UIOutputService.GTn renders the test just built.
 */
using Service.TestOuput;
using Service.TestType;

namespace Service
{
    public partial class TestProgramService : Model.TestProgram.TestProgram
    {
        /// <summary>
        /// Static, so it keeps no state between lines; each call reads only its argument and the
        /// shared grouping table. A null line throws at the Split, and no error is caught anywhere
        /// in the method.
        /// </summary>
        public static Model.TestProgram.TestTakenGeneral ExtractTest(string TestLine)
        {
            // One grouping-service instance per call; only the GTn branch that matches uses it.
            TestTypesGroupingService grp = new TestTypesGroupingService();
            // Splits on every comma with no trimming, so empty fields stay in place. For example
            // "X,1,,3" gives four parts, with an empty third one. The whole array, code field
            // included, is later handed to the group handler.
            string[] parts = TestLine.Split(',');

            // The first field must spell a member of EnumTestType as Enum.Parse accepts it. An
            // empty line yields a single empty part, which makes Enum.Parse throw
            // ArgumentException.
            Model.Enums.EnumTestType enumTestType = (Model.Enums.EnumTestType)Enum.Parse(typeof(Model.Enums.EnumTestType), parts[0]);
            // The grouping table stores test types as ints, so the enum is cast here for the
            // Exists comparisons below.
            int testTypeIndex = (int)enumTestType;

            Model.TestProgram.TestTakenGeneral t = new Model.TestProgram.TestTakenGeneral();
            t.EnmTestType = enumTestType;
            // Keeps the raw input line unchanged alongside the parsed result.
            t.FileOutput = TestLine.ToString();

            TestInstance ti = new TestInstance();
            // Calls the parameterless method on TestInstance whose name equals the enum member's
            // name. Its return value is the starting test object that the group handlers fill in.
            // If no such method exists, GetMethod returns null and the Invoke call throws. Because
            // the result is dynamic, the GTn overload and the assignment to t.Test are resolved at
            // run time.
            dynamic tstResult = ti.GetType().GetMethod(enumTestType.ToString()).Invoke(ti, null);

            List<TestTypesGrouping> lst = new List<TestTypesGrouping>();
            // lst now refers to whatever TestTypesGrouping.TestTypesGroupings returns; the empty
            // list created just above is not used.
            lst = TestTypesGrouping.TestTypesGroupings;

            // Groups are tried in this fixed order and the first one listing the type wins, so a
            // type listed under two group kinds is handled only by the earlier branch. Each check
            // filters the table by group kind and then looks for the type's int.
            if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.PumpTest).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The builder gets the enum, the default object from reflection and all split
                // fields, and its return value becomes the stored test.
                t.Test = grp.GT1(enumTestType, tstResult, parts);
                // Runs after t.Test is assigned because the UI text is rendered from the built
                // test, not from the raw fields.
                t.UIOutput = UIOutputService.GT1(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Vacum).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT2(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT2(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Pressure).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT3(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT3(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Leak).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT4(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT4(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Balance).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT5(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT5(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.HasErrors).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT6(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT6(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.HasErrorsAndMethod).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT7(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT7(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.ALeak).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT8(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT8(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Data1Step).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT9(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT9(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Data2Step).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT10(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT10(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.LeakMethodErrors).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Branch numbers are not enum values: this is the eleventh group kind tried, so it
                // uses the eleventh builder and renderer pair.
                t.Test = grp.GT11(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT11(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.SlowLeak).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT12(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT12(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.FastDataAvg).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT13(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT13(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.OnePointTwoChannel).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT14(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT14(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.ENLeak).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT15(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT15(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.LeakUnit).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT16(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT16(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.DischargeOrEvacuation).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT17(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT17(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.EScanBalance).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT18(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT18(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.CalibrationData).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT19(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT19(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.CalibrationDataCompressor).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT20(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT20(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Compression).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT21(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT21(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.CODataSum).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT22(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT22(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.LeakOnePoint).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT23(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT23(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.LeakOnePointCompressor).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT24(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT24(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.ReferenceCompressor).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT25(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT25(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Trim).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // A TRIM line is its code alone: the default test is the test.
                t.Test = tstResult;
                // This branch has no builder call, so the renderer numbered 26 receives the
                // reflection default directly; builder number 26 is never called here.
                t.UIOutput = UIOutputService.GT26(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Io).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT27(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT27(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Memory).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                t.Test = grp.GT28(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT28(enumTestType, t.Test);
            }
            else if (lst.Where(x => x.GroupType == Model.Enums.EnumGroupType.Token).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The last group kind tried. If the type belongs to none of them, no branch runs
                // and t.Test and t.UIOutput keep whatever values the TestTakenGeneral constructor
                // gave them.
                t.Test = grp.GT29(enumTestType, tstResult, parts);
                t.UIOutput = UIOutputService.GT29(enumTestType, t.Test);
            }
            // Returned whether or not a group matched; EnmTestType and FileOutput are always
            // filled by this point.
            return t;
        }
    }
}
