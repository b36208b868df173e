using System.Drawing;
using System.Windows.Forms;

namespace Eu2LMViewer
{
	partial class FormBarGraph
	{
		private System.ComponentModel.IContainer components = null;
		private Panel panel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
      this.panel1 = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(281, 197);
      this.panel1.TabIndex = 0;
      this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
      // 
      // FormBarGraph
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(292, 273);
      this.Controls.Add(this.panel1);
      this.Name = "FormBarGraph";
      this.Text = "BarGraph";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBarGraph_FormClosed);
      this.Resize += new System.EventHandler(this.BarGraph_Resize);
      this.Shown += new System.EventHandler(this.BarGraph_Shown);
      this.Load += new System.EventHandler(this.FormBarGraph_Load);
      this.ResumeLayout(false);

		}
	}
}
