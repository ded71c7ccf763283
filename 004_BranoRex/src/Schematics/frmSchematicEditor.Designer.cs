namespace BranoRex.Schematics
{
    partial class frmSchematicEditor
    {
        private System.Windows.Forms.Panel pnlCanvas;
        private SchematicDraw.MasterCanvas masterCanvas;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support. The canvas sits at the top of a scrolling panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCanvas = new System.Windows.Forms.Panel();
            this.masterCanvas = new SchematicDraw.MasterCanvas();
            this.pnlCanvas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCanvas
            // 
            this.pnlCanvas.AutoScroll = true;
            this.pnlCanvas.Controls.Add(this.masterCanvas);
            this.pnlCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCanvas.Name = "pnlCanvas";
            this.pnlCanvas.Resize += new System.EventHandler(this.pnlCanvas_Resize);
            // 
            // masterCanvas
            // 
            this.masterCanvas.Dock = System.Windows.Forms.DockStyle.Top;
            this.masterCanvas.Name = "masterCanvas";
            this.masterCanvas.PartClicked += new System.EventHandler<SchematicDefinition.SchematicPart>(this.masterCanvas_PartClicked);
            this.masterCanvas.NodeChanged += new System.EventHandler(this.masterCanvas_NodeChanged);
            // 
            // frmSchematicEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.Controls.Add(this.pnlCanvas);
            this.KeyPreview = true;
            this.Name = "frmSchematicEditor";
            this.Text = "Schematic Editor";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSchematicEditor_KeyDown);
            this.pnlCanvas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
