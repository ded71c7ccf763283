namespace BranoRex.UserControl
{
  partial class LimitMinMaxUserControl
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
      this.gbLimit = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbLimit
      // 
      this.gbLimit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbLimit.Location = new System.Drawing.Point(0, 0);
      this.gbLimit.Name = "gbLimit";
      this.gbLimit.Size = new System.Drawing.Size(526, 128);
      this.gbLimit.TabIndex = 0;
      this.gbLimit.TabStop = false;
      this.gbLimit.Text = "Limits";
      // 
      // LimitMinMaxUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbLimit);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "LimitMinMaxUserControl";
      this.Size = new System.Drawing.Size(526, 128);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbLimit;
  }
}
