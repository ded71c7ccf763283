/*
 * Turns one comma-separated text line into a TestTakenAudit record. The first field names an
 * EnumTestType, and reflection calls the same-named method on TestInstance to get a starting test
 * object. The static TestTypesGrouping.TestTypesGroupings list is searched to find the group
 * holding that type. The matching numbered GT method of TestTypesGroupingService fills the test
 * from the split fields, and the same-numbered UIOutputService method builds the UI output from
 * that result. A type listed in no group returns with only EnmTestType and FileOutput set.
 */
using Model.Enums;
using Model.TestProgram;
using Service.TestOuput;
using Service.TestType;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Service
{
    public partial class TestProgramService : Model.TestProgram.TestProgram
    {
        /// <summary>
        /// Static and reads no instance members. A null TestLine throws at the Split. Enum.Parse
        /// throws ArgumentException when the first field is neither an enum name nor a number. A
        /// numeric first field such as "999" parses even when undefined; its ToString is then
        /// "999", GetMethod finds nothing, and the Invoke call throws.
        /// </summary>
        public static TestTakenAudit ExtractTestAudit(string TestLine)
        {
            // A fresh service per call, used by every branch except the Trim group, which never
            // touches it.
            var testTypeService = new TestTypesGroupingService();

            // Split keeps empty fields and does no quoting, so "X,1,,2" gives four elements with
            // an empty third one. The whole array, including the type name at index 0, is what
            // each GT method receives.
            string[] parameters = TestLine.Split(',');

            //parameters[0] -> TestType

            EnumTestType enmTestType = (EnumTestType)Enum.Parse(typeof(EnumTestType), parameters[0]);
            // Grouping entries store the enum's integer value, so every group check compares
            // against this number rather than the enum itself. For example, a type whose value is
            // 7 takes the first branch whose group has an entry with EnmTestType 7.
            int testTypeIndex = (int)enmTestType;

            // FileOutput keeps the raw line unchanged. Test and UIOutput stay unset here and are
            // filled only by a matching branch below.
            TestTakenAudit thisTest = new TestTakenAudit
            {
                EnmTestType = enmTestType,
                FileOutput = TestLine.ToString()
            };

            // The reflected method is invoked on this instance, so it can be a public instance or
            // static method; either way it must take no parameters, since Invoke passes null
            // arguments.
            TestInstance testTypeInstance = new TestInstance();

            // GetMethod(string) finds only public methods and throws AmbiguousMatchException if
            // the name has overloads. The result is typed dynamic, so each GT call below picks its
            // overload at run time from the object's actual type.
            dynamic testInstance = testTypeInstance.GetType().GetMethod(enmTestType.ToString()).Invoke(testTypeInstance, null);

            List<TestTypesGrouping> testTypes = new List<TestTypesGrouping>();
            // The empty list created just above is discarded; every group check below filters
            // whatever TestTypesGroupings returns.
            testTypes = TestTypesGrouping.TestTypesGroupings;

            // Branches are tried in group order, starting with group I. If a type were listed in
            // several groups, the earliest matching group wins. Each check rescans the whole list,
            // so a type in no group costs one scan per branch, 29 in all.
            if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_I).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The GT result becomes Test, replacing nothing, because Test was unset until now.
                thisTest.Test = testTypeService.GT1(enmTestType, testInstance, parameters);
                // Must run after the line above, because the UI output is built from the already
                // filled Test rather than from the raw fields.
                thisTest.UIOutput = UIOutputService.GT1(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_II).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT2(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT2(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_III).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT3(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT3(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_IV).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT4(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT4(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_V).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT5(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT5(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_VI).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT6(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT6(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_VII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT7(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT7(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_VIII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT8(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT8(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_IX).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT9(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT9(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_X).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // GT method numbers follow the group's Roman numeral, so group X uses GT10 in both
                // services.
                thisTest.Test = testTypeService.GT10(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT10(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XI).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT11(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT11(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT12(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT12(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XIII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT13(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT13(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XIV).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT14(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT14(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XV).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT15(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT15(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XVI).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT16(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT16(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XVII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT17(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT17(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XVIII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT18(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT18(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XIX).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT19(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT19(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XX).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT20(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT20(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXI).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT21(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT21(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT22(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT22(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXIII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT23(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT23(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXIV).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT24(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT24(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXV).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT25(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT25(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.Trim).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // The Trim group skips TestTypesGroupingService entirely. The reflected instance
                // is stored as it is, so none of the line's fields after the type name are applied
                // to it.
                thisTest.Test = testInstance;
                // This group still uses UI method 26, matching its place between groups XXV and
                // XXVII.
                thisTest.UIOutput = UIOutputService.GT26(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXVII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // After the Trim branch, the numbering resumes at 27 for both services.
                thisTest.Test = testTypeService.GT27(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT27(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXVIII).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                thisTest.Test = testTypeService.GT28(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT28(enmTestType, thisTest.Test);
            }
            else if (testTypes.Where(x => x.GroupType == EnumGroupType.EnumGroupType_XXIX).ToList().Exists(x => x.EnmTestType == testTypeIndex))
            {
                // This is the last group tried; there is no final else, so an unmatched type falls
                // through with Test and UIOutput unset.
                thisTest.Test = testTypeService.GT29(enmTestType, testInstance, parameters);
                thisTest.UIOutput = UIOutputService.GT29(enmTestType, thisTest.Test);
            }
            // The returned record always carries EnmTestType and the raw line, whether or not a
            // group matched.
            return thisTest;
        }
    }
}
