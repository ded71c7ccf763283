/*
 * Checks that MasterCanvas measures its height from the schematic it has read and numbers
 * terminals by name. After Read the canvas keeps measuring the same Schematic object, so parts
 * added or removed later change SchematicHeight with no second Read.
 */
using SchematicDefinition;
using SchematicDraw;
using Xunit;

namespace BranoRex.Tests {
    /// <summary>
    /// The schematic canvas sizes itself to the parts it shows
    /// </summary>
    public class MasterCanvasTests {
        [Fact]
        public void Read_HeightGrowsWithThePartsOnEitherSide() {
            Schematic s = new Schematic();
            s.AddWinding(CoreSide.Left, "H1", "H2");
            s.AddCore(CoreSide.Right);
            using (MasterCanvas c = new MasterCanvas()) {
                // Measured before Read, this is the baseline that the height with one winding and
                // a core must exceed.
                int _iEmpty = c.SchematicHeight();
                Assert.Same(c, c.Read(s));
                int _iOne = c.SchematicHeight();
                Assert.True(_iOne > _iEmpty);
                // The right side becomes the taller one, then the left again.
                s.AddWinding(CoreSide.Right, "X1", "X2");
                int _iTwo = c.SchematicHeight();
                Assert.True(_iTwo > _iOne);
                s.AddScreen(CoreSide.Left);
                s.AddScreen(CoreSide.Left);
                int _iThree = c.SchematicHeight();
                Assert.True(_iThree > _iTwo);
                // Removing a part after the two left screens must lower the height again.
                s.RemovePartNumber(1);
                Assert.True(c.SchematicHeight() < _iThree);
            }
        }

        [Fact]
        public void SetNode_NumbersEveryTerminalOfThatNameAndTellsTheEditor() {
            Schematic s = new Schematic();
            s.AddWinding(CoreSide.Left, "H1", "H2");
            s.AddWinding(CoreSide.Left, "H2", "H3");
            using (MasterCanvas c = new MasterCanvas()) {
                int _iChanged = 0;
                c.NodeChanged += (o, e) => _iChanged++;
                // H2 ends the first winding and starts the second, so the two middle entries of
                // Nodes share that name and both take node 7.
                c.Read(s).SetNode("H2", 7);
                Assert.Equal(new byte[] { 0, 7, 7, 0 }, System.Array.ConvertAll(s.Nodes, n => n.Node));
                c.SetNode("H2", 0);
                Assert.All(s.Nodes, n => Assert.False(n.IsConnected));
                // NodeChanged fires once for each SetNode call, not once for each terminal: two
                // calls changed four terminals and counted 2.
                Assert.Equal(2, _iChanged);
            }
        }
    }
}
