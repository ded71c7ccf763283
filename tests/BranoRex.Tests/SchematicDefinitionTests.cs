using System.Linq;
using SchematicDefinition;
using SchematicDefinition.Properties;
using Xunit;

namespace BranoRex.Tests {
    /// <summary>
    /// The rules a SchematicDefinition.Schematic enforces as windings, cores and screens are added and removed
    /// </summary>
    public class SchematicDefinitionTests {
        static string[] Names(SchematicPart[] Parts) {
            return Parts.Select(p => string.Join("-", p.TerminalNames)).ToArray();
        }

        [Fact]
        public void Cores_OnePerSide_TwoAtMost_NamedCore1Core2() {
            Schematic s = new Schematic();
            s.AddCore(CoreSide.Left);
            s.AddCore(CoreSide.Left);
            // The second core finds the left side taken and CORE1 in use.
            Assert.Equal(new[] { "CORE1" }, Names(s.LeftCores));
            Assert.Equal(new[] { "CORE2" }, Names(s.RightCores));
            SchematicException e = Assert.Throws<SchematicException>(() => s.AddCore(CoreSide.Right));
            Assert.Equal(Resources.UnknownIssue, e.Message);
            Assert.Equal(2, s.PartCount);
            // With CORE1 removed, a new core takes its free name and side.
            s.RemovePartNumber(1);
            s.AddPart(new SchematicCore(CoreSide.Right, 1, "CORE2", 0));
            Assert.Equal(new[] { "CORE1" }, Names(s.LeftCores));
            Assert.Equal(new byte[] { 1, 2 }, s.Parts.Select(p => p.PartNumber));
        }

        [Fact]
        public void Screens_TwoPerSide_FourAtMost_NamedScrn1To4() {
            Schematic s = new Schematic();
            for (int i = 0; i < 4; i++)
                s.AddScreen(CoreSide.Right);
            Assert.Equal(new[] { "SCRN1", "SCRN2" }, Names(s.RightScreens));
            Assert.Equal(new[] { "SCRN3", "SCRN4" }, Names(s.LeftScreens));
            Assert.Throws<SchematicException>(() => s.AddScreen(CoreSide.Left));
            Assert.Equal(4, s.PartCount);
            // A screen named other than SCRN1-4 cannot be made, and one already on the schematic
            // under a foreign name stops further screens.
            Assert.Throws<SchematicException>(() => s.Screens[0].TerminalNames = new[] { "SCRN5" });
            s.RemovePartNumber(4);
            s.RemovePartNumber(3);
            s.InsertPartNumber(1, new SchematicScreen(CoreSide.Left, 1, "X1", 0));
            Assert.Throws<SchematicException>(() => s.AddScreen(CoreSide.Left));
        }

        [Theory]
        [InlineData("H1", "CORE1", "WindingCoreName")]
        [InlineData("SCRN2", "L1", "WindingScreenName")]
        [InlineData("h1", "H1", "WindingHighLowName")]
        [InlineData("H1234567", "L1", "NameTooLong")]
        [InlineData("", "L1", "NameTooShort")]
        [InlineData("H 1", "L1", "InvalidCharacter")]
        public void Winding_RefusesBadTerminals(string High, string Low, string Message) {
            SchematicException e = Assert.Throws<SchematicException>(() =>
                new SchematicWinding(new SchematicNode(CoreSide.Left, 1, High), new SchematicNode(CoreSide.Left, 1, Low)));
            Assert.Equal(Resources.ResourceManager.GetString(Message), e.Message);
            Assert.False(SchematicWinding.ValidateTerminalNames(High, Low));
        }

        [Fact]
        public void WindingTerminals_SharedOnlyOnOneSide_AndNotBoth() {
            Schematic s = new Schematic();
            s.AddWinding(CoreSide.Left, "h1", "H2");
            Assert.Equal(new[] { "H1-H2" }, Names(s.LeftWindings));
            // One shared terminal on the same side is allowed, both are not.
            Assert.True(s.ValidateNewWindingTerminalNames(CoreSide.Left, "H2", "H3"));
            s.AddWinding(CoreSide.Left, "H2", "H3");
            Assert.False(s.ValidateNewWindingTerminalNames(CoreSide.Left, "H3", "H1"));
            Assert.Throws<SchematicException>(() => s.AddWinding(CoreSide.Left, "H3", "H1"));
            // A name used on the left may not appear on the right, not even once.
            Assert.False(s.ValidateNewWindingTerminalNames(CoreSide.Right, "X1", "H3"));
            Assert.Throws<SchematicException>(() => s.AddPart(new SchematicWinding(CoreSide.Right, 1, "X1", "H3", 0, 0)));
            // The name check is case-sensitive before upper-casing, so a valid name in lower case fails.
            Assert.False(s.ValidateNewWindingTerminalNames(CoreSide.Right, "x1", "X2"));
            s.AddPart(new SchematicWinding(CoreSide.Right, 1, "X1", "X2", 3, 4));
            Assert.Equal(new[] { "X1-X2" }, Names(s.RightWindings));
            Assert.Equal(3, s.Windings.Length);
            Assert.Equal(new[] { "1, R, 3, X1, 3", "1, R, 3, X2, 4" }, s.Parts[2].GetSchematicLines());
            // Both ends of a winding share one side and one part number.
            SchematicException e = Assert.Throws<SchematicException>(() =>
                new SchematicWinding(new SchematicNode(CoreSide.Left, 1, "Y1"), new SchematicNode(CoreSide.Right, 1, "Y2")));
            Assert.Equal(Resources.WindingCoreSideAgreement, e.Message);
            e = Assert.Throws<SchematicException>(() =>
                new SchematicWinding(new SchematicNode(CoreSide.Left, 1, "Y1"), new SchematicNode(CoreSide.Left, 2, "Y2")));
            Assert.Equal(Resources.WindingPartNumberAgreement, e.Message);
        }

        [Fact]
        public void PartNumbers_FollowAddRemoveRenameAndMove() {
            Schematic s = new Schematic();
            s.AddWinding(CoreSide.Left, "A1", "A2");
            s.AddCore(CoreSide.Left);
            s.AddWinding(CoreSide.Right, "B1", "B2");
            s.AddScreen(CoreSide.Right);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, s.Parts.Select(p => p.PartNumber));
            // A rename removes the part without renumbering and puts the new one back at its number.
            s.RemovePartNumberRename(3);
            s.AddPartRename(new SchematicWinding(CoreSide.Right, 1, "C1", "C2", 0, 0), true, 3);
            Assert.Equal(new[] { "A1-A2", "CORE1", "C1-C2", "SCRN1" }, Names(s.Parts));
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, s.Parts.Select(p => p.PartNumber));
            s.MovePart(4, 1);
            Assert.Equal(new[] { "SCRN1", "A1-A2", "CORE1", "C1-C2" }, Names(s.Parts));
            s.RemovePartNumber(2);
            Assert.Equal(new[] { "SCRN1", "CORE1", "C1-C2" }, Names(s.Parts));
            Assert.Equal(new byte[] { 1, 2, 3 }, s.Parts.Select(p => p.PartNumber));
            Assert.Equal(new byte[] { 1, 2, 3, 3 }, s.Nodes.Select(n => n.PartNumber));
        }
    }
}
