namespace BranoRex.UserControl
{
  partial class OptionUserControl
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
      this.gbOption = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // gbOption
      // 
      this.gbOption.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbOption.Location = new System.Drawing.Point(0, 0);
      this.gbOption.Name = "gbOption";
      this.gbOption.Size = new System.Drawing.Size(526, 46);
      this.gbOption.TabIndex = 0;
      this.gbOption.TabStop = false;
      this.gbOption.Text = "Option";
      // 
      // OptionUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gbOption);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Name = "OptionUserControl";
      this.Size = new System.Drawing.Size(526, 46);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox gbOption;
  }
}
