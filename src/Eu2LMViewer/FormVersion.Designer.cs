using System.Windows.Forms;

namespace Eu2LMViewer
{
	partial class FormVersion
	{
		private System.ComponentModel.IContainer components = null;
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
      this.buttonOK = new System.Windows.Forms.Button();
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.labelMessage = new System.Windows.Forms.Label();
      this.labelURL = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.SuspendLayout();
      // 
      // buttonOK
      // 
      this.buttonOK.Location = new System.Drawing.Point(106, 75);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(80, 24);
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // pictureBox
      // 
      this.pictureBox.Location = new System.Drawing.Point(12, 12);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size(32, 32);
      this.pictureBox.TabIndex = 1;
      this.pictureBox.TabStop = false;
      // 
      // labelMessage
      // 
      this.labelMessage.AutoSize = true;
      this.labelMessage.Location = new System.Drawing.Point(50, 12);
      this.labelMessage.Name = "labelMessage";
      this.labelMessage.Size = new System.Drawing.Size(232, 36);
      this.labelMessage.TabIndex = 2;
      this.labelMessage.Text = "MakeDeck\r\nVesion 1.0.0.0\r\nCopyright (C) 2006 alrania All Rights Reserved.";
      // 
      // labelURL
      // 
      this.labelURL.AutoSize = true;
      this.labelURL.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelURL.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.labelURL.Location = new System.Drawing.Point(50, 54);
      this.labelURL.Margin = new System.Windows.Forms.Padding(6);
      this.labelURL.Name = "labelURL";
      this.labelURL.Size = new System.Drawing.Size(109, 12);
      this.labelURL.TabIndex = 3;
      this.labelURL.Text = "http://test.test.test/";
      this.labelURL.Click += new System.EventHandler(this.labelURL_Click);
      // 
      // FormVersion
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(294, 108);
      this.Controls.Add(this.labelURL);
      this.Controls.Add(this.labelMessage);
      this.Controls.Add(this.pictureBox);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormVersion";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "バージョン情報";
      this.Load += new System.EventHandler(this.FormVersion_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

		private Button buttonOK;
		private PictureBox pictureBox;
		private Label labelMessage;
		private Label labelURL;
	}
}
