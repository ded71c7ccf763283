/*
 * Builds the window: a scrolling canvas above three tabbed, owner-drawn test lists sharing one
 * context menu, beside a test list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BranoRex
{
    public partial class frmTestProgram : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is configured, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTestProgram));
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            tlpMainPanelCanvas = new TableLayoutPanel();
            panel2 = new Panel();
            btnMaxMinSchematic = new Button();
            panelCanvas = new Panel();
            btnMaxMinTest = new Button();
            tcTests = new TabControl();
            tpGeneralTests = new TabPage();
            lbxTestsTakenGeneral = new ListBox();
            contextMenuStrip1 = new ContextMenuStrip(components);
            DeselectToolStripMenuItem = new ToolStripMenuItem();
            moveTestUpToolStripMenuItem = new ToolStripMenuItem();
            moveTestDownToolStripMenuItem = new ToolStripMenuItem();
            duplicaToolStripMenuItem = new ToolStripMenuItem();
            setErrorCodeToolStripMenuItem = new ToolStripMenuItem();
            saveAllTestInfoToCSVToolStripMenuItem = new ToolStripMenuItem();
            tpAuditTests = new TabPage();
            lbxTestsTakenAudit = new ListBox();
            tpDiagnosticTests = new TabPage();
            lbxTestsTakenDiagnostic = new ListBox();
            lbxTestList = new ListBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tlpMainPanelCanvas.SuspendLayout();
            panel2.SuspendLayout();
            tcTests.SuspendLayout();
            tpGeneralTests.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            tpAuditTests.SuspendLayout();
            tpDiagnosticTests.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.BackColor = Color.WhiteSmoke;
            splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(lbxTestList);
            splitContainer1.Size = new Size(1002, 723);
            splitContainer1.SplitterDistance = 717;
            splitContainer1.TabIndex = 6;
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(tlpMainPanelCanvas);
            splitContainer2.Panel2.BackColor = Color.Gainsboro;
            splitContainer2.Panel2.Controls.Add(btnMaxMinTest);
            splitContainer2.Panel2.Controls.Add(tcTests);
            splitContainer2.Size = new Size(713, 719);
            splitContainer2.SplitterDistance = 466;
            splitContainer2.TabIndex = 0;
            // 
            // tlpMainPanelCanvas
            // 
            tlpMainPanelCanvas.BackColor = Color.Gainsboro;
            tlpMainPanelCanvas.ColumnCount = 1;
            tlpMainPanelCanvas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMainPanelCanvas.Controls.Add(panel2, 0, 0);
            tlpMainPanelCanvas.Controls.Add(panelCanvas, 0, 1);
            tlpMainPanelCanvas.Dock = DockStyle.Fill;
            tlpMainPanelCanvas.Location = new Point(0, 0);
            tlpMainPanelCanvas.Name = "tlpMainPanelCanvas";
            tlpMainPanelCanvas.RowCount = 3;
            tlpMainPanelCanvas.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMainPanelCanvas.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMainPanelCanvas.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            tlpMainPanelCanvas.Size = new Size(713, 466);
            tlpMainPanelCanvas.TabIndex = 8;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Gainsboro;
            panel2.Controls.Add(btnMaxMinSchematic);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(707, 21);
            panel2.TabIndex = 7;
            // 
            // btnMaxMinSchematic
            // 
            btnMaxMinSchematic.BackColor = Color.White;
            btnMaxMinSchematic.Dock = DockStyle.Right;
            btnMaxMinSchematic.FlatStyle = FlatStyle.Flat;
            btnMaxMinSchematic.Location = new Point(632, 0);
            btnMaxMinSchematic.Name = "btnMaxMinSchematic";
            btnMaxMinSchematic.Size = new Size(75, 21);
            btnMaxMinSchematic.TabIndex = 3;
            btnMaxMinSchematic.Text = "Maximize";
            btnMaxMinSchematic.UseVisualStyleBackColor = false;
            btnMaxMinSchematic.Click += new EventHandler(btnMaxMinSchematic_Click);
            // 
            // panelCanvas
            // 
            panelCanvas.AutoScroll = true;
            panelCanvas.BackColor = Color.Gainsboro;
            panelCanvas.Dock = DockStyle.Fill;
            panelCanvas.Location = new Point(3, 30);
            panelCanvas.MinimumSize = new Size(50, 50);
            panelCanvas.Name = "panelCanvas";
            panelCanvas.Size = new Size(707, 428);
            panelCanvas.TabIndex = 6;
            // 
            // btnMaxMinTest
            // 
            btnMaxMinTest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMaxMinTest.BackColor = Color.White;
            btnMaxMinTest.FlatStyle = FlatStyle.Flat;
            btnMaxMinTest.Location = new Point(638, 1);
            btnMaxMinTest.Name = "btnMaxMinTest";
            btnMaxMinTest.Size = new Size(75, 21);
            btnMaxMinTest.TabIndex = 8;
            btnMaxMinTest.Text = "Maximize";
            btnMaxMinTest.UseVisualStyleBackColor = false;
            btnMaxMinTest.Click += new EventHandler(btnMaxMinTest_Click);
            // 
            // tcTests
            // 
            tcTests.Controls.Add(tpGeneralTests);
            tcTests.Controls.Add(tpAuditTests);
            tcTests.Controls.Add(tpDiagnosticTests);
            tcTests.Dock = DockStyle.Fill;
            tcTests.ItemSize = new Size(78, 21);
            tcTests.Location = new Point(0, 0);
            tcTests.Name = "tcTests";
            tcTests.SelectedIndex = 0;
            tcTests.Size = new Size(713, 249);
            tcTests.TabIndex = 7;
            tcTests.SelectedIndexChanged += new EventHandler(tcTests_SelectedIndexChanged);
            // 
            // tpGeneralTests
            // 
            tpGeneralTests.BackColor = Color.White;
            tpGeneralTests.Controls.Add(lbxTestsTakenGeneral);
            tpGeneralTests.Location = new Point(4, 25);
            tpGeneralTests.Name = "tpGeneralTests";
            tpGeneralTests.Padding = new Padding(3);
            tpGeneralTests.Size = new Size(705, 220);
            tpGeneralTests.TabIndex = 0;
            tpGeneralTests.Text = "General Tests";
            // 
            // lbxTestsTakenGeneral
            // 
            lbxTestsTakenGeneral.AllowDrop = true;
            lbxTestsTakenGeneral.BackColor = Color.White;
            lbxTestsTakenGeneral.ContextMenuStrip = contextMenuStrip1;
            lbxTestsTakenGeneral.Dock = DockStyle.Fill;
            lbxTestsTakenGeneral.DrawMode = DrawMode.OwnerDrawVariable;
            lbxTestsTakenGeneral.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lbxTestsTakenGeneral.FormattingEnabled = true;
            lbxTestsTakenGeneral.IntegralHeight = false;
            // MeasureItem gives each row its height; Mono pages the list by ItemHeight, so it is
            // set to a test's usual seven lines, or the list would not scroll.
            lbxTestsTakenGeneral.ItemHeight = 91;
            lbxTestsTakenGeneral.Location = new Point(3, 3);
            lbxTestsTakenGeneral.Name = "lbxTestsTakenGeneral";
            lbxTestsTakenGeneral.Size = new Size(699, 214);
            lbxTestsTakenGeneral.TabIndex = 7;
            lbxTestsTakenGeneral.DrawItem += new DrawItemEventHandler(lbxTestsTaken_DrawItem);
            lbxTestsTakenGeneral.MeasureItem += new MeasureItemEventHandler(lbxTestsTaken_MeasureItem);
            lbxTestsTakenGeneral.DoubleClick += new EventHandler(lbxTestsTaken_DoubleClick);
            lbxTestsTakenGeneral.KeyDown += new KeyEventHandler(lbxTestsTaken_KeyDown);
            lbxTestsTakenGeneral.MouseDown += new MouseEventHandler(lbxTestsTaken_MouseDown);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                DeselectToolStripMenuItem,
                moveTestUpToolStripMenuItem,
                moveTestDownToolStripMenuItem,
                duplicaToolStripMenuItem,
                setErrorCodeToolStripMenuItem,
                saveAllTestInfoToCSVToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(204, 136);
            // 
            // DeselectToolStripMenuItem
            // 
            DeselectToolStripMenuItem.Name = "DeselectToolStripMenuItem";
            DeselectToolStripMenuItem.Size = new Size(203, 22);
            DeselectToolStripMenuItem.Text = "Deselect test";
            DeselectToolStripMenuItem.Click += new EventHandler(DeselectToolStripMenuItem_Click);
            // 
            // moveTestUpToolStripMenuItem
            // 
            moveTestUpToolStripMenuItem.Name = "moveTestUpToolStripMenuItem";
            moveTestUpToolStripMenuItem.ShowShortcutKeys = false;
            moveTestUpToolStripMenuItem.Size = new Size(203, 22);
            moveTestUpToolStripMenuItem.Text = "Move test up";
            moveTestUpToolStripMenuItem.Click += new EventHandler(moveTestUpToolStripMenuItem_Click);
            // 
            // moveTestDownToolStripMenuItem
            // 
            moveTestDownToolStripMenuItem.Name = "moveTestDownToolStripMenuItem";
            moveTestDownToolStripMenuItem.Size = new Size(203, 22);
            moveTestDownToolStripMenuItem.Text = "Move test down";
            moveTestDownToolStripMenuItem.Click += new EventHandler(moveTestDownToolStripMenuItem_Click);
            // 
            // duplicaToolStripMenuItem
            // 
            duplicaToolStripMenuItem.Name = "duplicaToolStripMenuItem";
            duplicaToolStripMenuItem.Size = new Size(203, 22);
            duplicaToolStripMenuItem.Text = "Duplicate Test";
            duplicaToolStripMenuItem.Click += new EventHandler(duplicaToolStripMenuItem_Click);
            // 
            // setErrorCodeToolStripMenuItem
            // 
            setErrorCodeToolStripMenuItem.Name = "setErrorCodeToolStripMenuItem";
            setErrorCodeToolStripMenuItem.Size = new Size(203, 22);
            setErrorCodeToolStripMenuItem.Text = "Set Error Code";
            setErrorCodeToolStripMenuItem.Click += new EventHandler(setErrorCodeToolStripMenuItem_Click);
            // 
            // saveAllTestInfoToCSVToolStripMenuItem
            // 
            saveAllTestInfoToCSVToolStripMenuItem.Name = "saveAllTestInfoToCSVToolStripMenuItem";
            saveAllTestInfoToCSVToolStripMenuItem.Size = new Size(203, 22);
            saveAllTestInfoToCSVToolStripMenuItem.Text = "Save All Test info to .CSV";
            saveAllTestInfoToCSVToolStripMenuItem.Visible = false;
            saveAllTestInfoToCSVToolStripMenuItem.Click += new EventHandler(saveAllTestInfoToCSVToolStripMenuItem_Click);
            // 
            // tpAuditTests
            // 
            tpAuditTests.BackColor = Color.White;
            tpAuditTests.Controls.Add(lbxTestsTakenAudit);
            tpAuditTests.Location = new Point(4, 25);
            tpAuditTests.Name = "tpAuditTests";
            tpAuditTests.Padding = new Padding(3);
            tpAuditTests.Size = new Size(705, 220);
            tpAuditTests.TabIndex = 1;
            tpAuditTests.Text = "Audit Tests";
            // 
            // lbxTestsTakenAudit
            // 
            lbxTestsTakenAudit.AllowDrop = true;
            lbxTestsTakenAudit.ContextMenuStrip = contextMenuStrip1;
            lbxTestsTakenAudit.Dock = DockStyle.Fill;
            lbxTestsTakenAudit.DrawMode = DrawMode.OwnerDrawVariable;
            lbxTestsTakenAudit.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lbxTestsTakenAudit.FormattingEnabled = true;
            lbxTestsTakenAudit.IntegralHeight = false;
            lbxTestsTakenAudit.ItemHeight = 91;
            lbxTestsTakenAudit.Location = new Point(3, 3);
            lbxTestsTakenAudit.Name = "lbxTestsTakenAudit";
            lbxTestsTakenAudit.Size = new Size(699, 214);
            lbxTestsTakenAudit.TabIndex = 8;
            lbxTestsTakenAudit.DrawItem += new DrawItemEventHandler(lbxTestsTakenAudit_DrawItem);
            lbxTestsTakenAudit.MeasureItem += new MeasureItemEventHandler(lbxTestsTakenAudit_MeasureItem);
            lbxTestsTakenAudit.DragDrop += new DragEventHandler(lbxTestsTakenAudit_DragDrop);
            lbxTestsTakenAudit.DragOver += new DragEventHandler(lbxTestsTakenAudit_DragOver);
            lbxTestsTakenAudit.DoubleClick += new EventHandler(lbxTestsTakenAudit_DoubleClick);
            lbxTestsTakenAudit.KeyDown += new KeyEventHandler(lbxTestsTakenAudit_KeyDown);
            lbxTestsTakenAudit.MouseDown += new MouseEventHandler(lbxTestsTakenAudit_MouseDown);
            // 
            // tpDiagnosticTests
            // 
            tpDiagnosticTests.BackColor = Color.White;
            tpDiagnosticTests.Controls.Add(lbxTestsTakenDiagnostic);
            tpDiagnosticTests.Location = new Point(4, 25);
            tpDiagnosticTests.Name = "tpDiagnosticTests";
            tpDiagnosticTests.Padding = new Padding(3);
            tpDiagnosticTests.Size = new Size(705, 220);
            tpDiagnosticTests.TabIndex = 2;
            tpDiagnosticTests.Text = "Diagnostic Tests";
            // 
            // lbxTestsTakenDiagnostic
            // 
            lbxTestsTakenDiagnostic.AllowDrop = true;
            lbxTestsTakenDiagnostic.ContextMenuStrip = contextMenuStrip1;
            lbxTestsTakenDiagnostic.Dock = DockStyle.Fill;
            lbxTestsTakenDiagnostic.DrawMode = DrawMode.OwnerDrawVariable;
            lbxTestsTakenDiagnostic.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lbxTestsTakenDiagnostic.FormattingEnabled = true;
            lbxTestsTakenDiagnostic.IntegralHeight = false;
            lbxTestsTakenDiagnostic.ItemHeight = 91;
            lbxTestsTakenDiagnostic.Location = new Point(3, 3);
            lbxTestsTakenDiagnostic.Name = "lbxTestsTakenDiagnostic";
            lbxTestsTakenDiagnostic.Size = new Size(699, 214);
            lbxTestsTakenDiagnostic.TabIndex = 8;
            lbxTestsTakenDiagnostic.DrawItem += new DrawItemEventHandler(lbxTestsTakenDiagnostic_DrawItem);
            lbxTestsTakenDiagnostic.MeasureItem += new MeasureItemEventHandler(lbxTestsTakenDiagnostic_MeasureItem);
            lbxTestsTakenDiagnostic.DragDrop += new DragEventHandler(lbxTestsTakenDiagnostic_DragDrop);
            lbxTestsTakenDiagnostic.DragOver += new DragEventHandler(lbxTestsTakenDiagnostic_DragOver);
            lbxTestsTakenDiagnostic.DoubleClick += new EventHandler(lbxTestsTakenDiagnostic_DoubleClick);
            lbxTestsTakenDiagnostic.KeyDown += new KeyEventHandler(lbxTestsTakenDiagnostic_KeyDown);
            lbxTestsTakenDiagnostic.MouseDown += new MouseEventHandler(lbxTestsTakenDiagnostic_MouseDown);
            // 
            // lbxTestList
            // 
            lbxTestList.BackColor = Color.White;
            lbxTestList.Dock = DockStyle.Fill;
            lbxTestList.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lbxTestList.FormattingEnabled = true;
            lbxTestList.ItemHeight = 15;
            lbxTestList.Location = new Point(0, 0);
            lbxTestList.Name = "lbxTestList";
            lbxTestList.Size = new Size(277, 719);
            lbxTestList.TabIndex = 3;
            lbxTestList.DoubleClick += new EventHandler(lbxTestList_DoubleClick);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.White;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(splitContainer1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 729F));
            tableLayoutPanel1.Size = new Size(1008, 729);
            tableLayoutPanel1.TabIndex = 7;
            // 
            // frmTestProgram
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1008, 729);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmTestProgram";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Test Program";
            WindowState = FormWindowState.Maximized;
            FormClosing += new FormClosingEventHandler(frmTestProgram_FormClosing);
            Resize += new EventHandler(frmTestProgram_Resize);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            tlpMainPanelCanvas.ResumeLayout(false);
            panel2.ResumeLayout(false);
            tcTests.ResumeLayout(false);
            tpGeneralTests.ResumeLayout(false);
            contextMenuStrip1.ResumeLayout(false);
            tpAuditTests.ResumeLayout(false);
            tpDiagnosticTests.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
