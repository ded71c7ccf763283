/*
 * Part of the main form that keeps the schematic menu's add items in step with the current
 * schematic, runs diagnostic extraction over a serial port, and checks two terminal lists for
 * overlap. Hovering the schematic menu rescans the global schematic's parts and sets the four add
 * items for cores and screens on each side. The diagnostic item opens a progress form only when
 * none is open. It hands that form a port built from the global communication setup, then closes
 * and disposes the port.
 */
using Service;
using System.Drawing.Imaging;
using System.IO.Ports;
using BranoRex.Menu.ExtractDiagnosticInformation;
using BranoRex.Properties;

namespace BranoRex;

public partial class frmMain : Form
{
    #region Event

    /// <summary>
    ///     MNU Schematic MouseHover
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">E</param>
    private void mnuSchematic_MouseHover(object sender, EventArgs e)
    {
        CheckCoreAndScreenAvailability();
    }

    /// <summary>
    ///     Check core, and screen availability before adding
    /// </summary>
    private void CheckCoreAndScreenAvailability()
    {
        // Only the first node of each part is checked, and once a flag is true its category is no
        // longer counted.
        bool isCoreLeftAvailable = false, isCoreRightAvailable = false, isScreenLeftAvailable = false,
            isScreenRightAvailable = false;

        // A side counts as full after one core part but only after two screen parts; for example,
        // one left screen part leaves the left screen item enabled, and a second one disables it.
        int countScreenLeftAvailable = 0, countScreenRightAvailable = 0;

        foreach (SchematicDefinition.SchematicPart part in Service.GlobalVariableService.Schematic.Parts)
        {
            if (!isCoreLeftAvailable)
            {
                if (part.Nodes[0].IsCoreName &&
                    part.Nodes[0].CoreSide == SchematicDefinition.CoreSide.Left)
                {
                    isCoreLeftAvailable = true;
                }
            }

            if (!isCoreRightAvailable)
            {
                if (part.Nodes[0].IsCoreName &&
                    part.Nodes[0].CoreSide == SchematicDefinition.CoreSide.Right)
                {
                    isCoreRightAvailable = true;
                }
            }

            if (!isScreenLeftAvailable)
            {
                if (part.Nodes[0].IsScreenName &&
                    part.Nodes[0].CoreSide == SchematicDefinition.CoreSide.Left)
                {
                    countScreenLeftAvailable++;

                    if (countScreenLeftAvailable == 2)
                    {
                        isScreenLeftAvailable = true;
                    }
                }
            }

            if (!isScreenRightAvailable)
            {
                if (part.Nodes[0].IsScreenName &&
                    part.Nodes[0].CoreSide == SchematicDefinition.CoreSide.Right)
                {
                    countScreenRightAvailable++;

                    if (countScreenRightAvailable == 2)
                    {
                        isScreenRightAvailable = true;
                    }
                }
            }
        }

        //  Core left
        if (isCoreLeftAvailable)
        {
            // Each add item is enabled exactly when its flag is false, so a full side cannot be
            // added to again.
            mnuSchematicAddLeftCore.Enabled = false;
        }
        else
        {
            mnuSchematicAddLeftCore.Enabled = true;
        }

        //  Core right
        if (isCoreRightAvailable)
        {
            mnuSchematicAddRightCore.Enabled = false;
        }
        else
        {
            mnuSchematicAddRightCore.Enabled = true;
        }

        //  Screen left
        if (isScreenLeftAvailable)
        {
            mnuSchematicAddLeftScreen.Enabled = false;
        }
        else
        {
            mnuSchematicAddLeftScreen.Enabled = true;
        }

        //  Screen right
        if (isScreenRightAvailable)
        {
            mnuSchematicAddRightScreen.Enabled = false;
        }
        else
        {
            mnuSchematicAddRightScreen.Enabled = true;
        }
    }

    /// <summary>
    ///     Get diagnostic information
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void getDiagnosticInfoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        frmProgressExtractDiagnosticInformation frm = new()
        {
            Font = SetFont()
        };

        // Application.OpenForms is looked up by form name, and it returns null when no such form
        // is open; this guards against running two extractions at once.
        Form frmProgressExtractToolStripMenuItem = Application.OpenForms[nameof(frmProgressExtractDiagnosticInformation)];

        if (frmProgressExtractToolStripMenuItem == null)
        {
            frm.Show();

            SerialPort sp = SerialPortService.GetDefault(GlobalVariableService.SetupCommunication.PortName);

            // The port is closed and disposed as soon as this call returns, so the extraction has
            // to finish its port use within the call.
            frm.ExtractDiagnosticInformation(sp);

            //  Close port
            if (sp.IsOpen)
            {
                sp.Close();
            }

            sp.Dispose();
        }
    }

    private void InitTerminalXandHighVoltage()
    {
        // New lists replace the old ones, which drops any terminals collected earlier.
        lsTerminalsHighVoltageTest = new List<string>();
        lsTerminalsXTest = new List<string>();
    }

    private bool CheckACIFDC()
    {
        bool result = false;

        // This returns true at the first high-voltage terminal that is also in the X list; for
        // example, {"A","B"} against {"B"} returns true at i = 1. An empty high-voltage list
        // returns false. Both lists must already be set, as InitTerminalXandHighVoltage does.
        for (int i = 0; i < lsTerminalsHighVoltageTest.Count; i++)
        {
            if (lsTerminalsXTest.Contains(lsTerminalsHighVoltageTest[i]))
            {
                return true;
            }
        }

        return result;
    }

    #endregion
}
