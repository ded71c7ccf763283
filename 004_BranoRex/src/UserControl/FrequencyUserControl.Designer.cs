namespace BranoRex.UserControl
{
  partial class FrequencyUserControl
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
      this.gbFrequency = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbFrequency
      // 
      this.gbFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbFrequency.Location = new System.Drawing.Point(0, 0);
      this.gbFrequency.Name = "gbFrequency";
      this.gbFrequency.Size = new System.Drawing.Size(526, 110);
      this.gbFrequency.TabIndex = 0;
      this.gbFrequency.TabStop = false;
      this.gbFrequency.Text = "Test Frequencies";
      // 
      // FrequencyUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbFrequency);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "FrequencyUserControl";
      this.Size = new System.Drawing.Size(526, 110);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbFrequency;
  }
}
