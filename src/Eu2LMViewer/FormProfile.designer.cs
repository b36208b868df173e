namespace Eu2LMViewer
{
    partial class FormProfile
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelDb = new System.Windows.Forms.Label();
            this.buttonDb = new System.Windows.Forms.Button();
            this.tBDb = new System.Windows.Forms.TextBox();
            this.tBtextcsv = new System.Windows.Forms.TextBox();
            this.buttonTextcsv = new System.Windows.Forms.Button();
            this.labelEvents = new System.Windows.Forms.Label();
            this.tBGameStart = new System.Windows.Forms.TextBox();
            this.tBGameEnd = new System.Windows.Forms.TextBox();
            this.buttonEvents = new System.Windows.Forms.Button();
            this.buttonLeaders = new System.Windows.Forms.Button();
            this.buttonMonarchs = new System.Windows.Forms.Button();
            this.labelGameStartEnd = new System.Windows.Forms.Label();
            this.tBEvents = new System.Windows.Forms.TextBox();
            this.tBLeaders = new System.Windows.Forms.TextBox();
            this.tBMonarchs = new System.Windows.Forms.TextBox();
            this.labelLeaders = new System.Windows.Forms.Label();
            this.labelTextcsv = new System.Windows.Forms.Label();
            this.labelMonarchs = new System.Windows.Forms.Label();
            this.tBName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelDb);
            this.groupBox1.Controls.Add(this.buttonDb);
            this.groupBox1.Controls.Add(this.tBDb);
            this.groupBox1.Controls.Add(this.tBtextcsv);
            this.groupBox1.Controls.Add(this.buttonTextcsv);
            this.groupBox1.Controls.Add(this.labelEvents);
            this.groupBox1.Controls.Add(this.tBGameStart);
            this.groupBox1.Controls.Add(this.tBGameEnd);
            this.groupBox1.Controls.Add(this.buttonEvents);
            this.groupBox1.Controls.Add(this.buttonLeaders);
            this.groupBox1.Controls.Add(this.buttonMonarchs);
            this.groupBox1.Controls.Add(this.labelGameStartEnd);
            this.groupBox1.Controls.Add(this.tBEvents);
            this.groupBox1.Controls.Add(this.tBLeaders);
            this.groupBox1.Controls.Add(this.tBMonarchs);
            this.groupBox1.Controls.Add(this.labelLeaders);
            this.groupBox1.Controls.Add(this.labelTextcsv);
            this.groupBox1.Controls.Add(this.labelMonarchs);
            this.groupBox1.Controls.Add(this.tBName);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(368, 299);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // labelDb
            // 
            this.labelDb.AutoSize = true;
            this.labelDb.Location = new System.Drawing.Point(6, 172);
            this.labelDb.Name = "labelDb";
            this.labelDb.Size = new System.Drawing.Size(197, 12);
            this.labelDb.TabIndex = 21;
            this.labelDb.Text = "Db フォルダ (province.csv, country.csv)";
            // 
            // buttonDb
            // 
            this.buttonDb.Location = new System.Drawing.Point(8, 187);
            this.buttonDb.Name = "buttonDb";
            this.buttonDb.Size = new System.Drawing.Size(29, 19);
            this.buttonDb.TabIndex = 20;
            this.buttonDb.Text = "...";
            this.buttonDb.UseVisualStyleBackColor = true;
            this.buttonDb.Click += new System.EventHandler(this.buttonDb_Click);
            // 
            // tBDb
            // 
            this.tBDb.Location = new System.Drawing.Point(43, 187);
            this.tBDb.Name = "tBDb";
            this.tBDb.ReadOnly = true;
            this.tBDb.Size = new System.Drawing.Size(319, 19);
            this.tBDb.TabIndex = 19;
            // 
            // tBtextcsv
            // 
            this.tBtextcsv.Location = new System.Drawing.Point(43, 234);
            this.tBtextcsv.Name = "tBtextcsv";
            this.tBtextcsv.ReadOnly = true;
            this.tBtextcsv.Size = new System.Drawing.Size(319, 19);
            this.tBtextcsv.TabIndex = 18;
            // 
            // buttonTextcsv
            // 
            this.buttonTextcsv.Location = new System.Drawing.Point(8, 234);
            this.buttonTextcsv.Name = "buttonTextcsv";
            this.buttonTextcsv.Size = new System.Drawing.Size(29, 19);
            this.buttonTextcsv.TabIndex = 17;
            this.buttonTextcsv.Text = "...";
            this.buttonTextcsv.UseVisualStyleBackColor = true;
            this.buttonTextcsv.Click += new System.EventHandler(this.buttonTextcsv_Click);
            // 
            // labelEvents
            // 
            this.labelEvents.AutoSize = true;
            this.labelEvents.Location = new System.Drawing.Point(6, 135);
            this.labelEvents.Name = "labelEvents";
            this.labelEvents.Size = new System.Drawing.Size(79, 12);
            this.labelEvents.TabIndex = 16;
            this.labelEvents.Text = "Events フォルダ";
            // 
            // tBGameStart
            // 
            this.tBGameStart.Location = new System.Drawing.Point(153, 270);
            this.tBGameStart.Name = "tBGameStart";
            this.tBGameStart.Size = new System.Drawing.Size(93, 19);
            this.tBGameStart.TabIndex = 15;
            this.tBGameStart.Text = "1419";
            this.tBGameStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tBGameEnd
            // 
            this.tBGameEnd.Location = new System.Drawing.Point(269, 270);
            this.tBGameEnd.Name = "tBGameEnd";
            this.tBGameEnd.Size = new System.Drawing.Size(93, 19);
            this.tBGameEnd.TabIndex = 14;
            this.tBGameEnd.Text = "1819";
            this.tBGameEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // buttonEvents
            // 
            this.buttonEvents.Location = new System.Drawing.Point(8, 150);
            this.buttonEvents.Name = "buttonEvents";
            this.buttonEvents.Size = new System.Drawing.Size(29, 19);
            this.buttonEvents.TabIndex = 12;
            this.buttonEvents.Text = "...";
            this.buttonEvents.UseVisualStyleBackColor = true;
            this.buttonEvents.Click += new System.EventHandler(this.buttonEvents_Click);
            // 
            // buttonLeaders
            // 
            this.buttonLeaders.Location = new System.Drawing.Point(8, 113);
            this.buttonLeaders.Name = "buttonLeaders";
            this.buttonLeaders.Size = new System.Drawing.Size(29, 19);
            this.buttonLeaders.TabIndex = 11;
            this.buttonLeaders.Text = "...";
            this.buttonLeaders.UseVisualStyleBackColor = true;
            this.buttonLeaders.Click += new System.EventHandler(this.buttonLeaders_Click);
            // 
            // buttonMonarchs
            // 
            this.buttonMonarchs.Location = new System.Drawing.Point(8, 76);
            this.buttonMonarchs.Name = "buttonMonarchs";
            this.buttonMonarchs.Size = new System.Drawing.Size(29, 19);
            this.buttonMonarchs.TabIndex = 10;
            this.buttonMonarchs.Text = "...";
            this.buttonMonarchs.UseVisualStyleBackColor = true;
            this.buttonMonarchs.Click += new System.EventHandler(this.buttonMonarchs_Click);
            // 
            // labelGameStartEnd
            // 
            this.labelGameStartEnd.AutoSize = true;
            this.labelGameStartEnd.Location = new System.Drawing.Point(6, 273);
            this.labelGameStartEnd.Name = "labelGameStartEnd";
            this.labelGameStartEnd.Size = new System.Drawing.Size(121, 12);
            this.labelGameStartEnd.TabIndex = 8;
            this.labelGameStartEnd.Text = "ゲーム開始年 - 終了年";
            // 
            // tBEvents
            // 
            this.tBEvents.Location = new System.Drawing.Point(43, 150);
            this.tBEvents.Name = "tBEvents";
            this.tBEvents.ReadOnly = true;
            this.tBEvents.Size = new System.Drawing.Size(319, 19);
            this.tBEvents.TabIndex = 7;
            // 
            // tBLeaders
            // 
            this.tBLeaders.Location = new System.Drawing.Point(43, 113);
            this.tBLeaders.Name = "tBLeaders";
            this.tBLeaders.ReadOnly = true;
            this.tBLeaders.Size = new System.Drawing.Size(319, 19);
            this.tBLeaders.TabIndex = 6;
            // 
            // tBMonarchs
            // 
            this.tBMonarchs.Location = new System.Drawing.Point(43, 76);
            this.tBMonarchs.Name = "tBMonarchs";
            this.tBMonarchs.ReadOnly = true;
            this.tBMonarchs.Size = new System.Drawing.Size(319, 19);
            this.tBMonarchs.TabIndex = 5;
            // 
            // labelLeaders
            // 
            this.labelLeaders.AutoSize = true;
            this.labelLeaders.Location = new System.Drawing.Point(6, 98);
            this.labelLeaders.Name = "labelLeaders";
            this.labelLeaders.Size = new System.Drawing.Size(84, 12);
            this.labelLeaders.TabIndex = 4;
            this.labelLeaders.Text = "Leaders フォルダ";
            // 
            // labelTextcsv
            // 
            this.labelTextcsv.AutoSize = true;
            this.labelTextcsv.Location = new System.Drawing.Point(6, 219);
            this.labelTextcsv.Name = "labelTextcsv";
            this.labelTextcsv.Size = new System.Drawing.Size(45, 12);
            this.labelTextcsv.TabIndex = 3;
            this.labelTextcsv.Text = "text.csv";
            // 
            // labelMonarchs
            // 
            this.labelMonarchs.AutoSize = true;
            this.labelMonarchs.Location = new System.Drawing.Point(6, 61);
            this.labelMonarchs.Name = "labelMonarchs";
            this.labelMonarchs.Size = new System.Drawing.Size(93, 12);
            this.labelMonarchs.TabIndex = 2;
            this.labelMonarchs.Text = "Monarchs フォルダ";
            // 
            // tBName
            // 
            this.tBName.Location = new System.Drawing.Point(8, 30);
            this.tBName.Name = "tBName";
            this.tBName.Size = new System.Drawing.Size(354, 19);
            this.tBName.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, 15);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(69, 12);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "プロファイル名";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(90, 317);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 30);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(220, 317);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 353);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProfile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Profile";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelMonarchs;
        private System.Windows.Forms.TextBox tBName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelGameStartEnd;
        private System.Windows.Forms.TextBox tBEvents;
        private System.Windows.Forms.TextBox tBLeaders;
        private System.Windows.Forms.TextBox tBMonarchs;
        private System.Windows.Forms.Label labelLeaders;
        private System.Windows.Forms.Label labelTextcsv;
        private System.Windows.Forms.Button buttonEvents;
        private System.Windows.Forms.Button buttonLeaders;
        private System.Windows.Forms.Button buttonMonarchs;
        private System.Windows.Forms.TextBox tBGameEnd;
        private System.Windows.Forms.TextBox tBGameStart;
        private System.Windows.Forms.Label labelEvents;
        private System.Windows.Forms.TextBox tBtextcsv;
        private System.Windows.Forms.Button buttonTextcsv;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelDb;
        private System.Windows.Forms.Button buttonDb;
        private System.Windows.Forms.TextBox tBDb;
    }
}
