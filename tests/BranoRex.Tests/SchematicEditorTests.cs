/*
 * Drives frmSchematicEditor.Action with a tool and a part, the way the Schematic menu would, and
 * then checks the shared GlobalVariableService.Schematic through Names. Names joins each part's
 * terminal names with spaces and the parts with bars. Each test calls
 * GlobalVariableService.Initialize before building the editor, so it starts from a new schematic
 * rather than from one an earlier test left behind. A rename is made of two calls that both pass
 * true: a Delete of the old part, then an Add of the new one.
 */
using System;
using System.Linq;
using BranoRex.Schematics;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Xunit;

namespace BranoRex.Tests
{
    /// <summary>
    /// The schematic editor changes GlobalVariableService.Schematic through Action as the
    /// Schematic menu asks it to.
    /// </summary>
    [Collection("GlobalVariableService")]
    public class SchematicEditorTests
    {
        [Fact]
        public void ActionAddsRenamesAndDeletesParts()
        {
            GlobalVariableService.Initialize();
            using (var editor = new frmSchematicEditor())
            {
                editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Left, 1, "H1", "H2", 0, 0));
                editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Right, 1, "S1", "S2", 0, 0));
                // Cores and screens go through their own tools, Core and Screen, and carry part
                // numbers 3 and 4, which follow the two windings.
                editor.Action<SchematicPart>(MasterCanvas.Tool.Core, new SchematicCore(CoreSide.Left, 3, "CORE1", 0));
                editor.Action<SchematicPart>(MasterCanvas.Tool.Screen, new SchematicScreen(CoreSide.Right, 4, "SCRN1", 0));
                Assert.Equal("H1 H2|S1 S2|CORE1|SCRN1", Names());
                // Each part keeps the side it was given, whatever tool added it.
                Assert.Equal(new[] { CoreSide.Left, CoreSide.Right, CoreSide.Left, CoreSide.Right },
                             GlobalVariableService.Schematic.Parts.Select(p => p.CoreSide).ToArray());

                // A rename takes the winding out and puts the new one in at the same part number.
                SchematicPart left = GlobalVariableService.Schematic.Parts[0];
                editor.Action<SchematicPart>(MasterCanvas.Tool.Delete, left, true);
                // Both calls pass true, and the part numbers checked below are still 1 to 4 once
                // the pair is done.
                editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Left, 1, "H1", "P2", 0, 0), true);
                Assert.Equal("H1 P2|S1 S2|CORE1|SCRN1", Names());
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, GlobalVariableService.Schematic.Parts.Select(p => p.PartNumber).ToArray());

                // Deleting the core renumbers the parts after it.
                editor.Action<SchematicPart>(MasterCanvas.Tool.Delete, GlobalVariableService.Schematic.Parts[2]);
                Assert.Equal("H1 P2|S1 S2|SCRN1", Names());
                // SCRN1 was part 4 and moves down to 3 once the core at 3 is gone.
                Assert.Equal(3, GlobalVariableService.Schematic.Parts[2].PartNumber);
            }
        }

        [Fact]
        public void ActionRefusesATerminalNameOfTheOtherSideAndKeepsTheRenamedWinding()
        {
            GlobalVariableService.Initialize();
            using (var editor = new frmSchematicEditor())
            {
                editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Left, 1, "H1", "H2", 0, 0));
                editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Right, 1, "S1", "S2", 0, 0));

                // H1 is already a terminal of the left winding, so this right-side winding is
                // refused. Answer must come back non-empty, and the schematic is left as it was.
                Assert.NotEmpty(MessageBoxes.Answer(() =>
                    editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Right, 1, "H1", "S3", 0, 0))));
                Assert.Equal("H1 H2|S1 S2", Names());

                SchematicPart right = GlobalVariableService.Schematic.Parts[1];
                // This is the first half of a rename of S1-S2. The second half asks for H2, which
                // is a left terminal, so it is refused.
                editor.Action<SchematicPart>(MasterCanvas.Tool.Delete, right, true);
                Assert.NotEmpty(MessageBoxes.Answer(() =>
                    editor.Action<SchematicPart>(MasterCanvas.Tool.Add, new SchematicWinding(CoreSide.Right, 1, "S1", "H2", 0, 0), true)));
                // After the refused rename, S1 S2 is back at its place and nothing else has
                // changed.
                Assert.Equal("H1 H2|S1 S2", Names());
            }
        }

        [Fact]
        public void ImportBuildsTheSchematicOfAFileWithItsSidesAndNodes()
        {
            GlobalVariableService.Initialize();
            // Schematic lines read as count, side, part number, terminal name, node. PLATFORM
            // comes back as Left and CORE as Right, which gives sides Left, Right, Right, Left for
            // parts 1 to 4 and nodes 1, 2, 3, 0, 5, 6 below.
            string text = string.Join(Environment.NewLine,
                "[Definition]", "", "[Part]", "", "P", "", "[Fixture]", "", "F", "",
                "[Schematic]", "",
                "1, PLATFORM, 1, H1, 1", "1, PLATFORM, 1, H2, 2",
                "1, CORE, 2, S1, 3", "1, CORE, 2, S2, 0",
                "1, CORE, 3, CORE1, 5", "1, PLATFORM, 4, SCRN1, 6", "",
                "[Header]", "", "00000000000000", "", "[Bins]", "", "[Listing]", "", "[Custom Text]", "");
            var file = new TestProgramService(text);
            // A part is left pending for deletion or rename before the import, and it must be
            // cleared by the time the import ends.
            GlobalVariableService.SchematicPartForDeletionOrRename = new SchematicCore(CoreSide.Left, 1, "CORE2", 0);

            using (var editor = new frmSchematicEditor())
                editor.Action(MasterCanvas.Tool.Import, file.Schematic);

            Assert.Equal("H1 H2|S1 S2|CORE1|SCRN1", Names());
            Schematic schematic = GlobalVariableService.Schematic;
            Assert.Equal(new[] { CoreSide.Left, CoreSide.Right, CoreSide.Right, CoreSide.Left }, schematic.Parts.Select(p => p.CoreSide).ToArray());
            Assert.Equal(new byte[] { 1, 2, 3, 0, 5, 6 }, schematic.Nodes.Select(n => n.Node).ToArray());
            Assert.Null(GlobalVariableService.SchematicPartForDeletionOrRename);
        }

        /// <summary>
        /// Parts are joined with "|" and terminals within a part with " ", so a winding reads as
        /// "H1 H2".
        /// </summary>
        private static string Names()
        {
            return string.Join("|", GlobalVariableService.Schematic.Parts.Select(p => string.Join(" ", p.TerminalNames)));
        }
    }
}
