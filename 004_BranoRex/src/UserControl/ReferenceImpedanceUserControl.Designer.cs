namespace BranoRex.UserControl
{
  partial class ReferenceImpedanceUserControl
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
      this.gbReferenceImpedance = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbReferenceImpedance
      // 
      this.gbReferenceImpedance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbReferenceImpedance.Location = new System.Drawing.Point(0, 0);
      this.gbReferenceImpedance.Name = "gbReferenceImpedance";
      this.gbReferenceImpedance.Size = new System.Drawing.Size(526, 70);
      this.gbReferenceImpedance.TabIndex = 0;
      this.gbReferenceImpedance.TabStop = false;
      this.gbReferenceImpedance.Text = "Reference Impedance";
      // 
      // ReferenceImpedanceUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbReferenceImpedance);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "ReferenceImpedanceUserControl";
      this.Size = new System.Drawing.Size(526, 70);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbReferenceImpedance;
  }
}
