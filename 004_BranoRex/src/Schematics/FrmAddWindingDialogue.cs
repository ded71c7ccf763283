using System.Windows.Forms;
using SchematicDefinition;

namespace BranoRex.Schematics
{
    /// <summary>
    /// Asks for the two terminal names of a winding on one side of the core. The caller reads
    /// txtTerminal1 and txtTerminal2 after OK; the boxes start empty unless the caller fills them
    /// for a rename.
    /// </summary>
    public partial class FrmAddWindingDialogue : Form
    {
        public FrmAddWindingDialogue(CoreSide coreSide)
        {
            InitializeComponent();
            Text = coreSide == CoreSide.Left ? "Left Winding" : "Right Winding";
        }
    }
}
