namespace BranoRex.UserControl
{
  partial class TerminalListUserControl
  {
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
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.gbTerminals = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbTerminals
      // 
      this.gbTerminals.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbTerminals.Location = new System.Drawing.Point(0, 0);
      this.gbTerminals.Name = "gbTerminals";
      this.gbTerminals.Size = new System.Drawing.Size(526, 100);
      this.gbTerminals.TabIndex = 0;
      this.gbTerminals.TabStop = false;
      this.gbTerminals.Text = "Terminals";
      // 
      // TerminalListUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbTerminals);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "TerminalListUserControl";
      this.Size = new System.Drawing.Size(526, 100);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbTerminals;
  }
}
