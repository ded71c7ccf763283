using System;
using System.Linq;
using Model.Enums;
using Model.TestType;
using Service.TestType;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// EnumTestType, TestInstance, the test catalogue and the group table must agree: the name of a
    /// test picks its TestInstance method, its value picks its catalogue row, its group picks the
    /// GTn parser that casts it.
    /// </summary>
    public class ModelTests
    {
        // The tests frmMain.FindHiddenTest refuses without ShowAllTest.
        private static readonly string[] Hidden = { "MAGP", "VOCP", "WATP", "STRP", "VS", "HPF", "IRF", "CTM", "CTP" };

        private static dynamic Create(EnumTestType type)
        {
            // As TestProgramService.ExtractTest does.
            var instance = new TestInstance();
            return instance.GetType().GetMethod(type.ToString()).Invoke(instance, null);
        }

        [Fact]
        public void EveryTestTypeCreatesItsDefaultTestOfThatType()
        {
            var types = (EnumTestType[])Enum.GetValues(typeof(EnumTestType));
            Assert.Equal(56, types.Length);
            foreach (var type in types)
            {
                dynamic test = Create(type);
                Assert.Equal(type, (EnumTestType)test.TestType);
            }
        }

        [Fact]
        public void CatalogueRowIsTheTestOfThatValueAndHidesOnlyTheHiddenTests()
        {
            var all = TestList.Get(true);
            var shown = TestList.Get(false);

            Assert.Equal(56, all.Count);
            for (int i = 0; i < all.Count; i++)
            {
                Assert.StartsWith(((EnumTestType)i) + " - ", all[i]);
            }
            Assert.Equal(all.Where(row => !Hidden.Contains(row.Split(' ')[0])), shown);
            // The row index is cast to EnumTestType, so the shown rows keep their indices.
            Assert.Equal(all.Take(shown.Count), shown);
        }

        [Fact]
        public void EveryTestIsInOneGroupWhoseParserAcceptsIt()
        {
            var rows = TestTypesGrouping.TestTypesGroupings;
            foreach (EnumTestType type in Enum.GetValues(typeof(EnumTestType)))
            {
                var row = Assert.Single(rows, r => r.EnmTestType == (int)type);
                // TRIM (group 26) has no GTn: its line carries no fields.
                var parse = typeof(TestTypesGroupingService).GetMethod("GT" + (int)row.GroupType);
                if (type == EnumTestType.TRIM)
                {
                    Assert.Null(parse);
                    continue;
                }
                Assert.True(parse.ReturnType.IsInstanceOfType(Create(type)), $"{type} in group {(int)row.GroupType}");
            }
        }
    }
}
