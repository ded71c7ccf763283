namespace BranoRex.UserControl
{
  partial class UserOffsetUserControl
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
      this.gbUserOffset = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbUserOffset
      // 
      this.gbUserOffset.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbUserOffset.Location = new System.Drawing.Point(0, 0);
      this.gbUserOffset.Name = "gbUserOffset";
      this.gbUserOffset.Size = new System.Drawing.Size(526, 63);
      this.gbUserOffset.TabIndex = 0;
      this.gbUserOffset.TabStop = false;
      this.gbUserOffset.Text = "User Offset";
      // 
      // UserOffsetUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbUserOffset);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "UserOffsetUserControl";
      this.Size = new System.Drawing.Size(526, 63);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbUserOffset;
  }
}
