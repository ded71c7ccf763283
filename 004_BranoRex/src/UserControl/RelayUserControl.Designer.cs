namespace BranoRex.UserControl
{
  partial class RelayUserControl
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
      this.gbRelay = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbRelay
      // 
      this.gbRelay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbRelay.Location = new System.Drawing.Point(0, 0);
      this.gbRelay.Name = "gbRelay";
      this.gbRelay.Size = new System.Drawing.Size(526, 70);
      this.gbRelay.TabIndex = 0;
      this.gbRelay.TabStop = false;
      this.gbRelay.Text = "Relay Settings";
      // 
      // RelayUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbRelay);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "RelayUserControl";
      this.Size = new System.Drawing.Size(526, 70);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbRelay;
  }
}
