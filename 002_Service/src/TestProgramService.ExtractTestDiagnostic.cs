/*
 * Turns one comma-separated test result line into a TestTakenDiagnostic. The first field names an
 * EnumTestType member, and reflection on TestInstance calls the method with that same name to get
 * a fresh model object for the test. The static TestTypesGrouping.TestTypesGroupings table then
 * decides which group the test type belongs to. Each group pairs a TestTypesGroupingService
 * method, which fills the model from the split fields, with a UIOutputService method, which builds
 * the display output from the filled model. The first group in the chain that lists the type is
 * used, and if none lists it, Test and UIOutput keep their default values.
 */
using Model;
using Model.TestProgram;
using Service.TestOuput;
using Service.TestType;

namespace Service
{
    public partial class TestProgramService : Model.TestProgram.TestProgram
    {
        /// <summary>
        /// TestLine must not be null, because Split is called on it directly. Its first field must
        /// be an exact, case-sensitive EnumTestType member name, otherwise Enum.Parse throws before
        /// anything is built.
        /// </summary>
        public static TestTakenDiagnostic ExtractTestDiagnostic(string TestLine)
        {
            // A new grouping service is created on each call and is only used for the GT1 to GT29
            // parsing calls below, not for choosing the group.
            TestTypesGroupingService testtypegrouping = new TestTypesGroupingService();
            // The split keeps every field, including the type name, so the group methods receive
            // the full array. For example, "X,1,2" gives three elements with lstResults[0] equal
            // to "X". An empty line gives a single empty element, and Enum.Parse then throws.
            var lstResults = TestLine.Split(',');
            // The enum is converted to an int because the grouping table entries are matched by
            // comparing their EnmTestType against this integer in every branch below.
            int testTypeIndex = (int)(Model.Enums.EnumTestType)Enum.Parse(typeof(Model.Enums.EnumTestType), lstResults[0]);
            // The enum form is what the group methods and the reflection lookup take, and
            // testtype.ToString() supplies the method name on TestInstance.
            Model.Enums.EnumTestType testtype = (Model.Enums.EnumTestType)testTypeIndex;

            TestTakenDiagnostic dtest = new TestTakenDiagnostic();
            dtest.EnmTestType = (Model.Enums.EnumTestType)testTypeIndex;
            // The raw input line is stored unchanged next to the parsed result.
            dtest.FileOutput = TestLine.ToString();

            TestInstance ti = new TestInstance();
            // GetMethod looks up a public method named exactly like the enum member and invokes it
            // with no arguments on the new TestInstance. If no such method exists, GetMethod
            // returns null and the Invoke call throws. The result is held as dynamic, so the calls
            // to the group methods below are bound at run time against its actual type.
            dynamic testModel = ti.GetType().GetMethod(testtype.ToString()).Invoke(ti, null);
            List<TestTypesGrouping> rslts = new List<TestTypesGrouping>();
            // All branches below read from this one table reference, so the group membership of a
            // test type is decided entirely by the contents of TestTypesGroupings.
            rslts = TestTypesGrouping.TestTypesGroupings;

            // Each branch filters the table to one group and then looks for an entry with this
            // test type's index. Groups are tried in order, so if a type were listed in several
            // groups, only the earliest matching branch would run. A type in a late group causes
            // every earlier group to be filtered first.
            if(rslts.Where(x=>x.GroupType == Model.Enums.EnumGroupType.GRP_1).ToList().Exists(x=>x.EnmTestType == testTypeIndex))
            {
                // The parsed model is stored first because the UI output call on the next line
                // reads it back from dtest.Test, so these two lines must stay in this order.
                dtest.Test = testtypegrouping.GT1(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT1((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_2).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT2(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT2((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_3).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT3(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT3((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_4).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Every numbered branch follows the same pattern: group N selects GTN on both
                // services, and the two calls have to be kept paired when a group is added or
                // renumbered.
                dtest.Test = testtypegrouping.GT4(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT4((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_5).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT5(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT5((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_6).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT6(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT6((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_7).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT7(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT7((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_8).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT8(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT8((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_9).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT9(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT9((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_10).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The cast on testtype is a no-op, since it is already an EnumTestType. It repeats
                // the form used in every branch.
                dtest.Test = testtypegrouping.GT10(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT10((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_11).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT11(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT11((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_12).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT12(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT12((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_13).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT13(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT13((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_14).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT14(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT14((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_15).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // For a type in this group, fifteen filtered scans of the table run before this
                // point, because each else-if rebuilds its filtered list from the start.
                dtest.Test = testtypegrouping.GT15(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT15((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_16).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT16(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT16((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_17).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT17(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT17((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_18).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT18(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT18((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_19).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT19(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT19((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_20).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // Because the parsing call for this group receives the same lstResults array, any
                // field positions it reads are counted with index 0 being the type name.
                dtest.Test = testtypegrouping.GT20(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT20((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_21).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT21(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT21((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_22).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT22(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT22((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_23).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT23(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT23((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_24).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT24(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT24((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_25).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT25(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT25((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.Trim).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The Trim group skips field parsing entirely. The model built by reflection goes
                // to the UI step exactly as TestInstance created it, and the UI method used is
                // GT26 even though the group is not numbered.
                dtest.Test = testModel;
                dtest.UIOutput = UIOutputService.GT26((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_27).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The numbered pattern resumes after the Trim branch. In this chain, GT26 exists
                // only on UIOutputService and has no grouping-service call.
                dtest.Test = testtypegrouping.GT27(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT27((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_28).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                dtest.Test = testtypegrouping.GT28(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT28((Model.Enums.EnumTestType)testtype, dtest.Test);
            }
            else if (rslts.Where(x => x.GroupType == Model.Enums.EnumGroupType.GRP_29).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This is the last group tested. A type listed in no group falls through every
                // branch with no exception raised.
                dtest.Test = testtypegrouping.GT29(testtype, testModel, lstResults);
                dtest.UIOutput = UIOutputService.GT29((Model.Enums.EnumTestType)testtype, dtest.Test);
            }

            // When no branch matched, the result still carries EnmTestType and FileOutput, but
            // Test and UIOutput are left at their defaults, so callers should check them before
            // use.
            return dtest;
        }
    }
}
