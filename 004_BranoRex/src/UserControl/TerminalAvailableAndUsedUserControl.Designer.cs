namespace BranoRex.UserControl
{
  partial class TerminalAvailableAndUsedUserControl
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
      this.gbTerminal = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbTerminal
      // 
      this.gbTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbTerminal.Location = new System.Drawing.Point(0, 0);
      this.gbTerminal.Name = "gbTerminal";
      this.gbTerminal.Size = new System.Drawing.Size(255, 130);
      this.gbTerminal.TabIndex = 0;
      this.gbTerminal.TabStop = false;
      this.gbTerminal.Text = "Terminals";
      // 
      // TerminalAvailableAndUsedUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbTerminal);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "TerminalAvailableAndUsedUserControl";
      this.Size = new System.Drawing.Size(255, 130);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbTerminal;
  }
}
