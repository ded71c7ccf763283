namespace BranoRex.UserControl
{
  partial class IntegrationUserControl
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
      this.gbIntegration = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbIntegration
      // 
      this.gbIntegration.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbIntegration.Location = new System.Drawing.Point(0, 0);
      this.gbIntegration.Name = "gbIntegration";
      this.gbIntegration.Size = new System.Drawing.Size(526, 46);
      this.gbIntegration.TabIndex = 0;
      this.gbIntegration.TabStop = false;
      this.gbIntegration.Text = "Integration";
      // 
      // IntegrationUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbIntegration);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "IntegrationUserControl";
      this.Size = new System.Drawing.Size(526, 46);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbIntegration;
  }
}
