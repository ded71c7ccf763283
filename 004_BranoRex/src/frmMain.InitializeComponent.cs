/*
 * Builds the maximized MDI parent window and its menu bar, and wires menu, hover, load, closing
 * and background-worker events to handlers.
 */
using AT5600ControlLibrary;
using Model;
using Service;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BranoRex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Layout is suspended while the menus are filled, then resumed, so the strip is laid out
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.partToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartPrintHeader = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartPrintSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBatchView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPartExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddLeftWinding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddRightWinding = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicRenameTerminals = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddLeftCore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddRightCore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddLeftScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicAddRightScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSchematicDeleteWinCorScr = new System.Windows.Forms.ToolStripMenuItem();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramEditTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramInsertTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramDeleteTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgramAutoProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.testerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTesterDownloadProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTesterCompensateFixture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTesterRunProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.getDiagnosticInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendKeyCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runSelftTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSelfTestResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetupCommunications = new System.Windows.Forms.ToolStripMenuItem();
            this.externalSourcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.partToolStripMenuItem,
            this.mnuSchematic,
            this.programToolStripMenuItem,
            this.testerToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // partToolStripMenuItem
            // 
            this.partToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPartNew,
            this.mnuPartOpen,
            this.mnuPartSave,
            this.mnuPartSaveAs,
            this.mnuPartPrint,
            this.mnuPartPrintPreview,
            this.mnuPartPrintHeader,
            this.mnuPartPrintSetup,
            this.mnuBatchView,
            this.mnuPartExit});
            this.partToolStripMenuItem.Name = "partToolStripMenuItem";
            this.partToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.partToolStripMenuItem.Text = "Part";
            this.partToolStripMenuItem.Click += new System.EventHandler(this.partToolStripMenuItem_Click_1);
            this.partToolStripMenuItem.MouseHover += new System.EventHandler(this.partToolStripMenuItem_MouseHover);
            // 
            // mnuPartNew
            // 
            this.mnuPartNew.Name = "mnuPartNew";
            this.mnuPartNew.Size = new System.Drawing.Size(226, 22);
            this.mnuPartNew.Text = "&New";
            this.mnuPartNew.Click += new System.EventHandler(this.mnuPartNew_Click);
            // 
            // mnuPartOpen
            // 
            this.mnuPartOpen.Name = "mnuPartOpen";
            this.mnuPartOpen.Size = new System.Drawing.Size(226, 22);
            this.mnuPartOpen.Text = "&Open";
            this.mnuPartOpen.Click += new System.EventHandler(this.mnuPartOpen_Click);
            // 
            // mnuPartSave
            // 
            this.mnuPartSave.Name = "mnuPartSave";
            this.mnuPartSave.Size = new System.Drawing.Size(226, 22);
            this.mnuPartSave.Text = "&Save";
            this.mnuPartSave.Click += new System.EventHandler(this.mnuPartSave_Click);
            // 
            // mnuPartSaveAs
            // 
            this.mnuPartSaveAs.Enabled = false;
            this.mnuPartSaveAs.Name = "mnuPartSaveAs";
            this.mnuPartSaveAs.Size = new System.Drawing.Size(226, 22);
            this.mnuPartSaveAs.Text = "Save &As";
            this.mnuPartSaveAs.Click += new System.EventHandler(this.mnuPartSaveAs_Click);
            // 
            // mnuPartPrint
            // 
            this.mnuPartPrint.Name = "mnuPartPrint";
            this.mnuPartPrint.Size = new System.Drawing.Size(226, 22);
            this.mnuPartPrint.Text = "&Print";
            this.mnuPartPrint.Click += new System.EventHandler(this.mnuPartPrint_Click);
            // 
            // mnuPartPrintPreview
            // 
            this.mnuPartPrintPreview.Name = "mnuPartPrintPreview";
            this.mnuPartPrintPreview.Size = new System.Drawing.Size(226, 22);
            this.mnuPartPrintPreview.Text = "Print Pre&view";
            this.mnuPartPrintPreview.Click += new System.EventHandler(this.mnuPartPrintPreview_Click);
            // 
            // mnuPartPrintHeader
            // 
            this.mnuPartPrintHeader.Enabled = false;
            this.mnuPartPrintHeader.Name = "mnuPartPrintHeader";
            this.mnuPartPrintHeader.Size = new System.Drawing.Size(226, 22);
            this.mnuPartPrintHeader.Text = "Print Header";
            this.mnuPartPrintHeader.Visible = false;
            // 
            // mnuPartPrintSetup
            // 
            this.mnuPartPrintSetup.Enabled = false;
            this.mnuPartPrintSetup.Name = "mnuPartPrintSetup";
            this.mnuPartPrintSetup.Size = new System.Drawing.Size(226, 22);
            this.mnuPartPrintSetup.Text = "Print Setup";
            this.mnuPartPrintSetup.Visible = false;
            // 
            // mnuBatchView
            // 
            this.mnuBatchView.Name = "mnuBatchView";
            this.mnuBatchView.Size = new System.Drawing.Size(226, 22);
            this.mnuBatchView.Text = "Program Options Batch View";
            this.mnuBatchView.Click += new System.EventHandler(this.mnuBatchView_Click);
            // 
            // mnuPartExit
            // 
            this.mnuPartExit.Name = "mnuPartExit";
            this.mnuPartExit.Size = new System.Drawing.Size(226, 22);
            this.mnuPartExit.Text = "E&xit";
            this.mnuPartExit.Click += new System.EventHandler(this.mnuPartExit_Click);
            // 
            // mnuSchematic
            // 
            this.mnuSchematic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSchematicEdit,
            this.mnuSchematicAddLeftWinding,
            this.mnuSchematicAddRightWinding,
            this.mnuSchematicRenameTerminals,
            this.mnuSchematicAddLeftCore,
            this.mnuSchematicAddRightCore,
            this.mnuSchematicAddLeftScreen,
            this.mnuSchematicAddRightScreen,
            this.mnuSchematicDeleteWinCorScr});
            this.mnuSchematic.Name = "mnuSchematic";
            this.mnuSchematic.Size = new System.Drawing.Size(74, 20);
            this.mnuSchematic.Text = "Schematic";
            this.mnuSchematic.Click += new System.EventHandler(this.mnuSchematic_Click);
            this.mnuSchematic.MouseHover += new System.EventHandler(this.mnuSchematic_MouseHover);
            // 
            // mnuSchematicEdit
            // 
            this.mnuSchematicEdit.Name = "mnuSchematicEdit";
            this.mnuSchematicEdit.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicEdit.Text = "Edit";
            this.mnuSchematicEdit.Click += new System.EventHandler(this.mnuSchematicEdit_Click);
            // 
            // mnuSchematicAddLeftWinding
            // 
            this.mnuSchematicAddLeftWinding.Name = "mnuSchematicAddLeftWinding";
            this.mnuSchematicAddLeftWinding.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddLeftWinding.Text = "Add Left Winding";
            this.mnuSchematicAddLeftWinding.Click += new System.EventHandler(this.mnuSchematicAddLeftWinding_Click);
            // 
            // mnuSchematicAddRightWinding
            // 
            this.mnuSchematicAddRightWinding.Name = "mnuSchematicAddRightWinding";
            this.mnuSchematicAddRightWinding.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddRightWinding.Text = "Add Right Winding";
            this.mnuSchematicAddRightWinding.Click += new System.EventHandler(this.mnuSchematicAddRightWinding_Click);
            // 
            // mnuSchematicRenameTerminals
            // 
            this.mnuSchematicRenameTerminals.Name = "mnuSchematicRenameTerminals";
            this.mnuSchematicRenameTerminals.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicRenameTerminals.Text = "Rename Terminals";
            this.mnuSchematicRenameTerminals.Click += new System.EventHandler(this.mnuSchematicRenameTerminals_Click);
            // 
            // mnuSchematicAddLeftCore
            // 
            this.mnuSchematicAddLeftCore.Name = "mnuSchematicAddLeftCore";
            this.mnuSchematicAddLeftCore.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddLeftCore.Text = "Add Left Core";
            this.mnuSchematicAddLeftCore.Click += new System.EventHandler(this.mnuSchematicAddLeftCore_Click);
            // 
            // mnuSchematicAddRightCore
            // 
            this.mnuSchematicAddRightCore.Name = "mnuSchematicAddRightCore";
            this.mnuSchematicAddRightCore.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddRightCore.Text = "Add Right Core";
            this.mnuSchematicAddRightCore.Click += new System.EventHandler(this.mnuSchematicAddRightCore_Click);
            // 
            // mnuSchematicAddLeftScreen
            // 
            this.mnuSchematicAddLeftScreen.Name = "mnuSchematicAddLeftScreen";
            this.mnuSchematicAddLeftScreen.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddLeftScreen.Text = "Add Left Screen";
            this.mnuSchematicAddLeftScreen.Click += new System.EventHandler(this.mnuSchematicAddLeftScreen_Click);
            // 
            // mnuSchematicAddRightScreen
            // 
            this.mnuSchematicAddRightScreen.Name = "mnuSchematicAddRightScreen";
            this.mnuSchematicAddRightScreen.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicAddRightScreen.Text = "Add Right Screen";
            this.mnuSchematicAddRightScreen.Click += new System.EventHandler(this.mnuSchematicAddRightScreen_Click);
            // 
            // mnuSchematicDeleteWinCorScr
            // 
            this.mnuSchematicDeleteWinCorScr.Name = "mnuSchematicDeleteWinCorScr";
            this.mnuSchematicDeleteWinCorScr.Size = new System.Drawing.Size(175, 22);
            this.mnuSchematicDeleteWinCorScr.Text = "Delete";
            this.mnuSchematicDeleteWinCorScr.Click += new System.EventHandler(this.mnuSchematicDeleteWinCorScr_Click);
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProgramOptions,
            this.mnuProgramEdit,
            this.mnuProgramEditTest,
            this.mnuProgramInsertTest,
            this.mnuProgramDeleteTest,
            this.mnuProgramAutoProgram});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            this.programToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.programToolStripMenuItem.Text = "Program";
            this.programToolStripMenuItem.Click += new System.EventHandler(this.programToolStripMenuItem_Click);
            this.programToolStripMenuItem.MouseHover += new System.EventHandler(this.programToolStripMenuItem_MouseHover);
            // 
            // mnuProgramOptions
            // 
            this.mnuProgramOptions.Name = "mnuProgramOptions";
            this.mnuProgramOptions.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramOptions.Text = "Options";
            this.mnuProgramOptions.Click += new System.EventHandler(this.mnuProgramOptions_Click);
            // 
            // mnuProgramEdit
            // 
            this.mnuProgramEdit.Name = "mnuProgramEdit";
            this.mnuProgramEdit.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramEdit.Text = "Edit";
            this.mnuProgramEdit.Click += new System.EventHandler(this.mnuProgramEdit_Click);
            // 
            // mnuProgramEditTest
            // 
            this.mnuProgramEditTest.Name = "mnuProgramEditTest";
            this.mnuProgramEditTest.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramEditTest.Text = "Edit Test";
            this.mnuProgramEditTest.Click += new System.EventHandler(this.mnuProgramEditTest_Click);
            // 
            // mnuProgramInsertTest
            // 
            this.mnuProgramInsertTest.Name = "mnuProgramInsertTest";
            this.mnuProgramInsertTest.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramInsertTest.Text = "Insert Test";
            this.mnuProgramInsertTest.Click += new System.EventHandler(this.mnuProgramInsertTest_Click);
            // 
            // mnuProgramDeleteTest
            // 
            this.mnuProgramDeleteTest.Name = "mnuProgramDeleteTest";
            this.mnuProgramDeleteTest.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramDeleteTest.Text = "Delete Test";
            this.mnuProgramDeleteTest.Click += new System.EventHandler(this.mnuProgramDeleteTest_Click);
            // 
            // mnuProgramAutoProgram
            // 
            this.mnuProgramAutoProgram.Name = "mnuProgramAutoProgram";
            this.mnuProgramAutoProgram.Size = new System.Drawing.Size(149, 22);
            this.mnuProgramAutoProgram.Text = "Auto Program";
            this.mnuProgramAutoProgram.Visible = false;
            this.mnuProgramAutoProgram.Click += new System.EventHandler(this.mnuProgramAutoProgram_Click);
            // 
            // testerToolStripMenuItem
            // 
            this.testerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTesterDownloadProgram,
            this.mnuTesterCompensateFixture,
            this.mnuTesterRunProgram,
            this.toolStripSeparator2,
            this.getDiagnosticInfoToolStripMenuItem,
            this.firmwareDownloadToolStripMenuItem1,
            this.sendKeyCodeToolStripMenuItem,
            this.runSelftTestToolStripMenuItem,
            this.viewSelfTestResultsToolStripMenuItem,
            this.toolStripSeparator3});
            this.testerToolStripMenuItem.Name = "testerToolStripMenuItem";
            this.testerToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.testerToolStripMenuItem.Text = "Tester";
            // 
            // mnuTesterDownloadProgram
            // 
            this.mnuTesterDownloadProgram.Name = "mnuTesterDownloadProgram";
            this.mnuTesterDownloadProgram.Size = new System.Drawing.Size(234, 22);
            this.mnuTesterDownloadProgram.Text = "Download Program";
            this.mnuTesterDownloadProgram.Click += new System.EventHandler(this.mnuTesterDownloadProgram_Click);
            //                 
            // mnuTesterCompensateFixture
            // 
            this.mnuTesterCompensateFixture.Name = "mnuTesterCompensateFixture";
            this.mnuTesterCompensateFixture.Size = new System.Drawing.Size(234, 22);
            this.mnuTesterCompensateFixture.Text = "Compensate Fixture";
            this.mnuTesterCompensateFixture.Click += new System.EventHandler(this.mnuTesterCompensateFixture_Click);
            // 
            // mnuTesterRunProgram
            // 
            this.mnuTesterRunProgram.Name = "mnuTesterRunProgram";
            this.mnuTesterRunProgram.Size = new System.Drawing.Size(234, 22);
            this.mnuTesterRunProgram.Text = "Run Program";
            this.mnuTesterRunProgram.Click += new System.EventHandler(this.mnuTesterRunProgram_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(231, 6);
            // 
            // getDiagnosticInfoToolStripMenuItem
            // 
            this.getDiagnosticInfoToolStripMenuItem.Name = "getDiagnosticInfoToolStripMenuItem";
            this.getDiagnosticInfoToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.getDiagnosticInfoToolStripMenuItem.Text = "Get Diagnostic Info (AT5600)";
            this.getDiagnosticInfoToolStripMenuItem.Click += new System.EventHandler(this.getDiagnosticInfoToolStripMenuItem_Click);
            // 
            // firmwareDownloadToolStripMenuItem1
            // 
            this.firmwareDownloadToolStripMenuItem1.Name = "firmwareDownloadToolStripMenuItem1";
            this.firmwareDownloadToolStripMenuItem1.Size = new System.Drawing.Size(234, 22);
            this.firmwareDownloadToolStripMenuItem1.Text = "Firmware Download (AT5600)";
            this.firmwareDownloadToolStripMenuItem1.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem1_Click);
            // 
            // sendKeyCodeToolStripMenuItem
            // 
            this.sendKeyCodeToolStripMenuItem.Name = "sendKeyCodeToolStripMenuItem";
            this.sendKeyCodeToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.sendKeyCodeToolStripMenuItem.Text = "Send Key-Code (AT5600)";
            this.sendKeyCodeToolStripMenuItem.Click += new System.EventHandler(this.sendKeyCodeToolStripMenuItem_Click);
            // 
            // runSelftTestToolStripMenuItem
            // 
            this.runSelftTestToolStripMenuItem.Name = "runSelftTestToolStripMenuItem";
            this.runSelftTestToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.runSelftTestToolStripMenuItem.Text = "Run Self Test (AT5600)";
            this.runSelftTestToolStripMenuItem.Click += new System.EventHandler(this.runSelftTestToolStripMenuItem_Click);
            // 
            // viewSelfTestResultsToolStripMenuItem
            // 
            this.viewSelfTestResultsToolStripMenuItem.Name = "viewSelfTestResultsToolStripMenuItem";
            this.viewSelfTestResultsToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
            this.viewSelfTestResultsToolStripMenuItem.Text = "View Self-Test Results (AT5600)";
            this.viewSelfTestResultsToolStripMenuItem.Click += new System.EventHandler(this.viewSelfTestResultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(231, 6);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetupCommunications,
            this.externalSourcToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            this.setupToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.setupToolStripMenuItem.Text = "Setup";
            // 
            // mnuSetupCommunications
            // 
            this.mnuSetupCommunications.Name = "mnuSetupCommunications";
            this.mnuSetupCommunications.Size = new System.Drawing.Size(166, 22);
            this.mnuSetupCommunications.Text = "Communications";
            this.mnuSetupCommunications.Click += new System.EventHandler(this.mnuSetupCommunications_Click);
            // 
            // externalSourcToolStripMenuItem
            // 
            this.externalSourcToolStripMenuItem.Name = "externalSourcToolStripMenuItem";
            this.externalSourcToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.externalSourcToolStripMenuItem.Text = "External Sources";
            this.externalSourcToolStripMenuItem.Click += new System.EventHandler(this.externalSourcToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutEditorToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.helpToolStripMenuItem.Text = "About";
            // 
            // aboutEditorToolStripMenuItem
            // 
            this.aboutEditorToolStripMenuItem.Name = "aboutEditorToolStripMenuItem";
            this.aboutEditorToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.aboutEditorToolStripMenuItem.Text = "About Editor";
            this.aboutEditorToolStripMenuItem.Click += new System.EventHandler(this.aboutEditorToolStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(792, 353);
            this.Controls.Add(this.menuStrip1);            
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
