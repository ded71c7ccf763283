using System;
using System.Linq;
using System.Windows.Forms;
using Model.Enums;
using Model.TestProgram;
using SchematicDefinition;
using SchematicDraw;
using Service;
using Schematic = SchematicDefinition.Schematic;

namespace BranoRex.Schematics
{
    /// <summary>
    /// The MDI child that shows GlobalVariableService.Schematic on an editable canvas. A click on
    /// a part selects it for the Delete and Rename Terminals menu items; the Schematic menu of the
    /// owner changes the schematic through Action.
    /// </summary>
    public partial class frmSchematicEditor : Form
    {
        /// <summary>
        /// The part number a rename frees with Delete and fills again with Add, and the part it
        /// removed, put back when the renamed winding is refused.
        /// </summary>
        private byte _byRenamePartNumber;
        private SchematicPart _spRenamed;

        public frmMain OwnerObjectSchematicEditor { get; set; }

        public frmSchematicEditor()
        {
            InitializeComponent();
            ReadSchematic();
        }

        /// <summary>
        /// Add, Core and Screen add the part; Delete and Remove take it out. With rename set, Delete
        /// leaves its part number free and the following Add fills it, so a renamed winding keeps
        /// its place. Import and Schematic replace the schematic with the one a file's [Schematic]
        /// section holds. A change the schematic refuses is shown to the user, and the canvas is
        /// drawn again after every action; a change marks the owner's title unsaved.
        /// </summary>
        public void Action<T>(MasterCanvas.Tool tool, T item, bool rename = false)
        {
            try
            {
                switch (tool)
                {
                    case MasterCanvas.Tool.Add:
                    case MasterCanvas.Tool.Core:
                    case MasterCanvas.Tool.Screen:
                        if (rename)
                        {
                            try
                            {
                                GlobalVariableService.Schematic.AddPartRename(item as SchematicPart, true, _byRenamePartNumber);
                            }
                            catch
                            {
                                GlobalVariableService.Schematic.AddPartRename(_spRenamed, true, _byRenamePartNumber);
                                throw;
                            }
                        }
                        else
                        {
                            GlobalVariableService.Schematic.AddPart(item as SchematicPart);
                        }
                        break;
                    case MasterCanvas.Tool.Delete:
                    case MasterCanvas.Tool.Remove:
                        SchematicPart part = item as SchematicPart;
                        if (rename)
                        {
                            _byRenamePartNumber = part.PartNumber;
                            _spRenamed = part;
                            GlobalVariableService.Schematic.RemovePartNumberRename(part.PartNumber);
                        }
                        else
                        {
                            GlobalVariableService.Schematic.RemovePartNumber(part.PartNumber);
                        }
                        break;
                    case MasterCanvas.Tool.Import:
                    case MasterCanvas.Tool.Schematic:
                        Import(item as Model.TestProgram.Schematic);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReadSchematic();
            if (tool != MasterCanvas.Tool.Import && tool != MasterCanvas.Tool.Schematic)
                OwnerObjectSchematicEditor?.UnsaveChanges();
        }

        /// <summary>
        /// Builds a new schematic from the lines of a [Schematic] section: the lines of one part
        /// number make one part, two lines a winding and one line a core or a screen, added in
        /// part-number order with their node numbers. PLATFORM is the left side, CORE the right
        /// (frmTestProgram.Map writes them so). A file without the section gives an empty schematic.
        /// </summary>
        private static void Import(Model.TestProgram.Schematic fileSchematic)
        {
            GlobalVariableService.Schematic = new Schematic();
            GlobalVariableService.SchematicPartForDeletionOrRename = null;
            if (fileSchematic == null || fileSchematic.Values == null)
                return;

            foreach (var group in fileSchematic.Values.GroupBy(v => v.PartNumber).OrderBy(g => g.Key))
            {
                SchematicValue[] values = group.ToArray();
                CoreSide side = values[0].PlatformSide == EnumPlatformSide.PLATFORM ? CoreSide.Left : CoreSide.Right;
                SchematicPart part;
                if (values.Length == 2)
                    part = new SchematicWinding(side, group.Key, values[0].NodeName, values[1].NodeName, values[0].NodeNumber, values[1].NodeNumber);
                else if (SchematicPart.IsCoreConnection(",,," + values[0].NodeName))
                    part = new SchematicCore(side, group.Key, values[0].NodeName, values[0].NodeNumber);
                else
                    part = new SchematicScreen(side, group.Key, values[0].NodeName, values[0].NodeNumber);
                GlobalVariableService.Schematic.AddPart(part);
            }
        }

        /// <summary>
        /// Shows the current schematic, tall enough for all its parts or the window, whichever is
        /// taller.
        /// </summary>
        private void ReadSchematic()
        {
            masterCanvas.Read(GlobalVariableService.Schematic);
            masterCanvas.Height = Math.Max(masterCanvas.SchematicHeight(), pnlCanvas.ClientSize.Height);
        }

        private void masterCanvas_PartClicked(object sender, SchematicPart part)
        {
            GlobalVariableService.SchematicPartForDeletionOrRename = part;
        }

        private void masterCanvas_NodeChanged(object sender, EventArgs e)
        {
            OwnerObjectSchematicEditor?.UnsaveChanges();
        }

        /// <summary>
        /// The Delete key deletes the selected part as the Schematic menu's Delete does.
        /// </summary>
        private void frmSchematicEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && OwnerObjectSchematicEditor != null)
                OwnerObjectSchematicEditor.SchematicDeleteWinCorScr();
        }

        private void pnlCanvas_Resize(object sender, EventArgs e)
        {
            ReadSchematic();
        }
    }
}
