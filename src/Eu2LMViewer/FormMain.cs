/*
 * Main window of a viewer that loads a profile's country list, country names, provinces and
 * per-country monarch and leader files, then shows one country's records, or all of them, in a
 * sortable list that can be charted or exported to CSV. Opening a profile runs ProfileOpen, which
 * fills AppManager.Countries and AppManager.Provinces in a fixed order and then fills the country
 * combo box. Choosing a country sets the view state to NoneActiv, so the next click on a view
 * button parses files through FileOpenMonarch or FileOpenLeader into OpenedMonarchs and
 * OpenedLeaders. The view buttons then rebuild the list's columns and rows, and the column layouts
 * from ListViewSetMonarch and ListViewSetLeader fix the subitem indexes that the graph, sort and
 * export code read. Window size, position, state and the open profile index are restored on load
 * and saved on close through AppManager.MyConfig.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MyClass;

namespace Eu2LMViewer
{
	/// <summary>
	/// FormMain の概要の説明です。
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		private const string SPLIT = "=";

		#region コンポーネント デザイナ生成変数
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem filetoolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem fileSaveCSVtoolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem fileExittoolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tooltoolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolGraphtoolStripMenuItem;
		private System.Windows.Forms.ToolStripContainer toolStripContainer2;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.ToolStripMenuItem fileNewProfToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileProfOpenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileProfRenewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fileProfDeleteToolStripMenuItem;
		/// <summary>
		/// Disabled placeholders that show in each profile submenu until
		/// ToolStripMenuItem_DropDownOpening rebuilds that submenu from the profile list.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem dammyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dammyToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem dammyToolStripMenuItem2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		/// <summary>
		/// Disabled until a profile opens successfully; its items are CCountry objects, so the
		/// selected item carries the tag and the file paths.
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox countryToolStripComboBox;
		private System.Windows.Forms.ToolStripButton viewMToolStripButton;
		private System.Windows.Forms.ToolStripButton viewLToolStripButton;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpVersionToolStripMenuItem;

		#endregion

		//チェック用とか。
		private bool SuccessfulStart = false;
		/// <summary>
		/// Records from the last monarch files loaded; FileOpenMonarch replaces or appends to this
		/// array, and the monarch view button lists it.
		/// </summary>
		private CMonarch[] OpenedMonarchs;	//開いているモナークたち
		/// <summary>
		/// Records from the last leader files loaded; FileOpenLeader replaces or appends to this
		/// array, and the leader view button lists it.
		/// </summary>
		private CLeader[] OpenedLeaders;	//開いている指揮官たち

		//どのデータを表示しているのか、というのをswitch文でやるより直接変数でやる方が分かりやすいかも
		private ListViewShowItem ListViewShowMonarchs
		{
			get
			{
				return _listViewShowMonarchs;
			}
			// Every assignment first disables and unchecks both view buttons, then re-enables them
			// for NoneActiv, Monarch and Leader; None leaves both disabled, which is how
			// ProfileClose locks the view. Monarch or Leader also checks the matching button.
			set
			{
				//一旦ボタンを無効化してから状態に応じて有効化
				this.viewMToolStripButton.Enabled			= false;
				this.viewLToolStripButton.Enabled			= false;
				this.viewMToolStripButton.Checked			= false;
				this.viewLToolStripButton.Checked			= false;
				switch (value)
				{
					case ListViewShowItem.NoneActiv:
						this.viewMToolStripButton.Enabled	= true;
						this.viewLToolStripButton.Enabled	= true;
						break;
					case ListViewShowItem.Monarch:
						this.viewMToolStripButton.Enabled	= true;
						this.viewLToolStripButton.Enabled	= true;
						this.viewMToolStripButton.Checked	= true;
						break;
					case ListViewShowItem.Leader:
						this.viewMToolStripButton.Enabled	= true;
						this.viewLToolStripButton.Enabled	= true;
						this.viewLToolStripButton.Checked	= true;
						break;
					default:
						break;

				}
				_listViewShowMonarchs = value;
			}
		}
		/// <summary>
		/// Starts as None, so both view buttons stay disabled until a country is chosen.
		/// </summary>
		private ListViewShowItem _listViewShowMonarchs = ListViewShowItem.None;
		/// <summary>
		/// None: no profile open; NoneActiv: a country is selected but its files are not read yet;
		/// Monarch and Leader: the list currently shows that kind of record for the selected
		/// country.
		/// </summary>
		private enum ListViewShowItem
		{
			None,
			NoneActiv,
			Monarch,
			Leader,
		}
    

		//ぐるし
		ListViewItemComparer lvic = new ListViewItemComparer();

		public FormMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
    
		#region Dispose

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.listView1 = new System.Windows.Forms.ListView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.filetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileNewProfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.fileProfOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dammyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileProfRenewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dammyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fileProfDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dammyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.fileSaveCSVtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.fileExittoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tooltoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolGraphtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.countryToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.viewMToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.viewLToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStripContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.listView1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(624, 367);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(624, 438);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(624, 22);
			this.statusStrip1.TabIndex = 0;
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(624, 367);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.filetoolStripMenuItem,
			this.tooltoolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(624, 24);
			this.menuStrip1.TabIndex = 5;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// filetoolStripMenuItem
			// 
			this.filetoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileNewProfToolStripMenuItem,
			this.toolStripSeparator3,
			this.fileProfOpenToolStripMenuItem,
			this.fileProfRenewToolStripMenuItem,
			this.fileProfDeleteToolStripMenuItem,
			this.toolStripSeparator1,
			this.fileSaveCSVtoolStripMenuItem,
			this.toolStripSeparator2,
			this.fileExittoolStripMenuItem});
			this.filetoolStripMenuItem.Name = "filetoolStripMenuItem";
			this.filetoolStripMenuItem.Size = new System.Drawing.Size(66, 20);
			this.filetoolStripMenuItem.Text = "ファイル(&F)";
			this.filetoolStripMenuItem.DropDownOpening += new System.EventHandler(this.filetoolStripMenuItem_DropDownOpening);
			// 
			// fileNewProfToolStripMenuItem
			// 
			this.fileNewProfToolStripMenuItem.Name = "fileNewProfToolStripMenuItem";
			this.fileNewProfToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileNewProfToolStripMenuItem.Text = "新しいプロファイル(&P)";
			this.fileNewProfToolStripMenuItem.Click += new System.EventHandler(this.fileNewProfToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
			// 
			// fileProfOpenToolStripMenuItem
			// 
			this.fileProfOpenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dammyToolStripMenuItem});
			this.fileProfOpenToolStripMenuItem.Name = "fileProfOpenToolStripMenuItem";
			this.fileProfOpenToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileProfOpenToolStripMenuItem.Text = "プロファイルを開く(&O)";
			this.fileProfOpenToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
			// 
			// dammyToolStripMenuItem
			// 
			this.dammyToolStripMenuItem.Enabled = false;
			this.dammyToolStripMenuItem.Name = "dammyToolStripMenuItem";
			this.dammyToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
			this.dammyToolStripMenuItem.Text = "(プロファイルがありません)";
			// 
			// fileProfRenewToolStripMenuItem
			// 
			this.fileProfRenewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dammyToolStripMenuItem1});
			this.fileProfRenewToolStripMenuItem.Name = "fileProfRenewToolStripMenuItem";
			this.fileProfRenewToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileProfRenewToolStripMenuItem.Text = "プロファイルの内容変更(&C)";
			this.fileProfRenewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
			// 
			// dammyToolStripMenuItem1
			// 
			this.dammyToolStripMenuItem1.Enabled = false;
			this.dammyToolStripMenuItem1.Name = "dammyToolStripMenuItem1";
			this.dammyToolStripMenuItem1.Size = new System.Drawing.Size(187, 22);
			this.dammyToolStripMenuItem1.Text = "(プロファイルがありません)";
			// 
			// fileProfDeleteToolStripMenuItem
			// 
			this.fileProfDeleteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.dammyToolStripMenuItem2});
			this.fileProfDeleteToolStripMenuItem.Name = "fileProfDeleteToolStripMenuItem";
			this.fileProfDeleteToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileProfDeleteToolStripMenuItem.Text = "プロファイルの削除(&D)";
			this.fileProfDeleteToolStripMenuItem.DropDownOpening += new System.EventHandler(this.ToolStripMenuItem_DropDownOpening);
			// 
			// dammyToolStripMenuItem2
			// 
			this.dammyToolStripMenuItem2.Enabled = false;
			this.dammyToolStripMenuItem2.Name = "dammyToolStripMenuItem2";
			this.dammyToolStripMenuItem2.Size = new System.Drawing.Size(187, 22);
			this.dammyToolStripMenuItem2.Text = "(プロファイルがありません)";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
			// 
			// fileSaveCSVtoolStripMenuItem
			// 
			this.fileSaveCSVtoolStripMenuItem.Name = "fileSaveCSVtoolStripMenuItem";
			this.fileSaveCSVtoolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileSaveCSVtoolStripMenuItem.Text = "リストをCSVで保存(&C)";
			this.fileSaveCSVtoolStripMenuItem.Click += new System.EventHandler(this.fileSaveCSVtoolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
			// 
			// fileExittoolStripMenuItem
			// 
			this.fileExittoolStripMenuItem.Name = "fileExittoolStripMenuItem";
			this.fileExittoolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.fileExittoolStripMenuItem.Text = "終了(&X)";
			this.fileExittoolStripMenuItem.Click += new System.EventHandler(this.fileExittoolStripMenuItem_Click);
			// 
			// tooltoolStripMenuItem
			// 
			this.tooltoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolGraphtoolStripMenuItem});
			this.tooltoolStripMenuItem.Name = "tooltoolStripMenuItem";
			this.tooltoolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.tooltoolStripMenuItem.Text = "ツール(&T)";
			this.tooltoolStripMenuItem.DropDownOpening += new System.EventHandler(this.tooltoolStripMenuItem_DropDownOpening);
			// 
			// toolGraphtoolStripMenuItem
			// 
			this.toolGraphtoolStripMenuItem.Name = "toolGraphtoolStripMenuItem";
			this.toolGraphtoolStripMenuItem.Size = new System.Drawing.Size(122, 22);
			this.toolGraphtoolStripMenuItem.Text = "可視化(&G)";
			this.toolGraphtoolStripMenuItem.Click += new System.EventHandler(this.toolGraphtoolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.countryToolStripComboBox,
			this.viewMToolStripButton,
			this.viewLToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(3, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(211, 25);
			this.toolStrip1.TabIndex = 6;
			// 
			// countryToolStripComboBox
			// 
			this.countryToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.countryToolStripComboBox.Enabled = false;
			this.countryToolStripComboBox.MaxDropDownItems = 16;
			this.countryToolStripComboBox.Name = "countryToolStripComboBox";
			this.countryToolStripComboBox.Size = new System.Drawing.Size(121, 25);
			this.countryToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.countryToolStripComboBox_SelectedIndexChanged);
			// 
			// viewMToolStripButton
			// 
			this.viewMToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.viewMToolStripButton.Enabled = false;
			this.viewMToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewMToolStripButton.Image")));
			this.viewMToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewMToolStripButton.Name = "viewMToolStripButton";
			this.viewMToolStripButton.Size = new System.Drawing.Size(33, 22);
			this.viewMToolStripButton.Text = "君主";
			this.viewMToolStripButton.Click += new System.EventHandler(this.viewMToolStripButton_Click);
			// 
			// viewLToolStripButton
			// 
			this.viewLToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.viewLToolStripButton.Enabled = false;
			this.viewLToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewLToolStripButton.Image")));
			this.viewLToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewLToolStripButton.Name = "viewLToolStripButton";
			this.viewLToolStripButton.Size = new System.Drawing.Size(45, 22);
			this.viewLToolStripButton.Text = "指揮官";
			this.viewLToolStripButton.Click += new System.EventHandler(this.viewLToolStripButton_Click);
			// 
			// toolStripContainer2
			// 
			// 
			// toolStripContainer2.ContentPanel
			// 
			this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(624, 413);
			this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer2.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer2.Name = "toolStripContainer2";
			this.toolStripContainer2.Size = new System.Drawing.Size(624, 438);
			this.toolStripContainer2.TabIndex = 0;
			this.toolStripContainer2.Text = "toolStripContainer2";
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.helpVersionToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
			this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// helpVersionToolStripMenuItem
			// 
			this.helpVersionToolStripMenuItem.Name = "helpVersionToolStripMenuItem";
			this.helpVersionToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
			this.helpVersionToolStripMenuItem.Text = "バージョン情報(&V)";
			this.helpVersionToolStripMenuItem.Click += new System.EventHandler(this.helpVersionToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 438);
			this.Controls.Add(this.toolStripContainer1);
			this.Controls.Add(this.toolStripContainer2);
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EU2LMViewer";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
			this.Shown += new System.EventHandler(this.FormMain_Shown);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStripContainer2.ResumeLayout(false);
			this.toolStripContainer2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Pairs with ListViewUpdateEnd; between the two calls the list does not repaint while its
		/// columns and rows are rebuilt.
		/// </summary>
		private void ListViewUpdateBegin()
		{
			//リストのUIのアップデートを開始
			this.listView1.BeginUpdate();
		}

		private void ListViewUpdateEnd()
		{
			//リストのUIのアップデートを終了（終了処理をしないと適用されない）
			foreach(ColumnHeader c in this.listView1.Columns)
			{
				// Setting Width to -2 makes the ListView autosize the column; doing it after the
				// rows are added lets the new contents be measured.
				c.Width	= -2;	//カラム幅を自動拡張に
			}
			this.listView1.EndUpdate();
		}

		/// <summary>
		/// Clears the list and builds the 18 leader columns. Their order must match the subitem
		/// order written by ListAddLeader and the indexes read by the graph code (Name 4, Category
		/// 5, StartData 7, DeathData 8, Total 15, Dormant 16). Each column's Tag holds the
		/// ComparerMode that listView1_ColumnClick unboxes, so every column needs one.
		/// </summary>
		private void ListViewSetLeader()
		{
			//リストを軍人用のカラムにセット
			ListViewClose();

			// Setting the state here moves it out of NoneActiv, so later view-button clicks reuse
			// OpenedLeaders without reading the files again.
			ListViewShowMonarchs = ListViewShowItem.Leader;

			//(String) "Country;File;IDType;ID;姓名;種類;出身地;生年月日;没年月日;統率値;射撃値;近接値;攻城値;未登場;備考;"
			ColumnHeader c1	= new ColumnHeader();
			c1.Text			= "Country";
			c1.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c1);

			ColumnHeader c2	= new ColumnHeader();
			c2.Text			= "File";
			c2.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c2);

			ColumnHeader c3	= new ColumnHeader();
			c3.Text			= "IDType";
			// IDType sorts as a number, while ID sorts as text.
			c3.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c3);

			ColumnHeader c4	= new ColumnHeader();
			c4.Text			= "ID";
			c4.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c4);

			ColumnHeader c5	= new ColumnHeader();
			c5.Text			= "Name";
			c5.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c5);

			ColumnHeader c6	= new ColumnHeader();
			c6.Text			= "Category";
			c6.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c6);

			ColumnHeader c7	= new ColumnHeader();
			c7.Text			= "Location";
			c7.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c7);

			ColumnHeader c8	= new ColumnHeader();
			c8.Text			= "StartData";
			c8.Tag			= ListViewItemComparer.ComparerMode.String;
			// Dates are zero-padded yyyy/MM/dd text, so a string sort puts them in date order,
			// e.g. 0980/03/05 before 1419/01/01.
			this.listView1.Columns.Add(c8);

			ColumnHeader c9	= new ColumnHeader();
			c9.Text			= "DeathData";
			c9.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c9);

			ColumnHeader c10 = new ColumnHeader();
			c10.Text		= "TermYears";
			c10.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c10);

			ColumnHeader c11 = new ColumnHeader();
			c11.Text		= "Rank";
			c11.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c11);

			ColumnHeader c12 = new ColumnHeader();
			c12.Text		= "Move";
			c12.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c12);

			ColumnHeader c13 = new ColumnHeader();
			c13.Text		= "Fire";
			c13.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c13);

			ColumnHeader c14 = new ColumnHeader();
			c14.Text		= "Shock";
			c14.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c14);

			ColumnHeader c15 = new ColumnHeader();
			c15.Text		= "Siege";
			c15.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c15);

			ColumnHeader c16 = new ColumnHeader();
			c16.Text		= "Total";
			c16.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c16);

			ColumnHeader c17 = new ColumnHeader();
			c17.Text		= "Dormant";
			c17.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c17);

			ColumnHeader c18 = new ColumnHeader();
			c18.Text		= "Remark";
			c18.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c18);

			//CutomSort用に数値のやつのTextAlignを整える
			foreach(ColumnHeader c in this.listView1.Columns)
			{
				// Unboxing Tag relies on every column above having been given a ComparerMode.
				if((ListViewItemComparer.ComparerMode)c.Tag == ListViewItemComparer.ComparerMode.Integer)
				{
					 c.TextAlign = HorizontalAlignment.Right;
				}
			}
		}

		//君主用のリスト
		private void ListViewSetMonarch()
		{
			//リストを君主用のカラムにセット
			ListViewClose();

			// The monarch layout has 14 columns: Name 4, StartData 5, DeathData 6, TermYears 7,
			// DIP 8, ADM 9, MIL 10, Total 11, Dormant 12, Remark 13. ListAddMonarch and the graph
			// code depend on these positions.
			ListViewShowMonarchs = ListViewShowItem.Monarch;

			//(String) "Country;File;IDType;ID;名;出身地;生年月日;没年月日;DIP値;ADM値;MIL値;未登場;備考;"
			ColumnHeader c1	= new ColumnHeader();
			c1.Text			= "Country";
			c1.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c1);

			ColumnHeader c2	= new ColumnHeader();
			c2.Text			= "File";
			c2.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c2);

			ColumnHeader c3	= new ColumnHeader();
			c3.Text			= "IDType";
			c3.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c3);

			ColumnHeader c4	= new ColumnHeader();
			c4.Text			= "ID";
			c4.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c4);

			ColumnHeader c5	= new ColumnHeader();
			c5.Text			= "Name";
			c5.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c5);

			ColumnHeader c8	= new ColumnHeader();
			c8.Text			= "StartData";
			c8.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c8);

			ColumnHeader c9	= new ColumnHeader();
			c9.Text			= "DeathData";
			c9.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c9);

			ColumnHeader c10 = new ColumnHeader();
			c10.Text		= "TermYears";
			c10.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c10);

			ColumnHeader c11 = new ColumnHeader();
			c11.Text		= "DIP";
			c11.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c11);

			ColumnHeader c12 = new ColumnHeader();
			c12.Text		= "ADM";
			c12.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c12);

			ColumnHeader c13 = new ColumnHeader();
			c13.Text		= "MIL";
			c13.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c13);

			ColumnHeader c16 = new ColumnHeader();
			c16.Text		= "Total";
			c16.Tag			= ListViewItemComparer.ComparerMode.Integer;
			this.listView1.Columns.Add(c16);

			ColumnHeader c17 = new ColumnHeader();
			c17.Text		= "Dormant";
			c17.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c17);

			ColumnHeader c18 = new ColumnHeader();
			c18.Text		= "Remark";
			c18.Tag			= ListViewItemComparer.ComparerMode.String;
			this.listView1.Columns.Add(c18);

			//CutomSort用に数値のやつのTextAlignを整える
			foreach(ColumnHeader c in this.listView1.Columns)
			{
				if((ListViewItemComparer.ComparerMode)c.Tag == ListViewItemComparer.ComparerMode.Integer)
				{
					c.TextAlign = HorizontalAlignment.Right;
				}
			}
		}

		/// <summary>
		/// Appends one row per monarch, writing subitems in the exact column order set by
		/// ListViewSetMonarch; a null array adds nothing.
		/// </summary>
		private void ListAddMonarch(CMonarch[] clm)
		{
			//君主を追加
			if(clm == null)
			{
				return;
			}
			for(int i = 0;i < clm.Length;i++)
			{
				ListViewItem lvi = new ListViewItem();
				lvi.Text = clm[i].Country;
				lvi.SubItems.Add(clm[i].File);
				lvi.SubItems.Add(clm[i].IDType);
				lvi.SubItems.Add(clm[i].Id);
				// A null or empty name still adds an empty cell, so every later value stays under
				// its own header.
				if(! string.IsNullOrEmpty(clm[i].Name))
				{
					lvi.SubItems.Add(clm[i].Name.Replace("\"",""));
				}
				else
				{
					lvi.SubItems.Add("");
				}
				// With no start year the date falls back to 0001/01/01, and with no death year to
				// 9999/01/01, so both sort to the extremes and TermYears can still be computed.
				if(clm[i].StartYear != null)
				{
					lvi.SubItems.Add(DatatoInt(clm[i].StartDay,clm[i].StartMonth,clm[i].StartYear));
				}
				else
				{
					lvi.SubItems.Add("0001/01/01");
				}
				if(clm[i].DeathYear != null)
				{
					lvi.SubItems.Add(DatatoInt(clm[i].DeathDay,clm[i].DeathMonth,clm[i].DeathYear));
				}
				else
				{
					lvi.SubItems.Add("9999/01/01");
				}

				// TermYears is the death year minus the start year, read back from the two cells
				// just added: 1419/03/05 and 1453/07/01 give 34, and a missing death year gives
				// 9999 minus the start year.
				int n = TimetoYearInt(lvi.SubItems[lvi.SubItems.Count - 1].Text);
				n -= TimetoYearInt(lvi.SubItems[lvi.SubItems.Count - 2].Text);
				lvi.SubItems.Add(n.ToString()); //+1

				lvi.SubItems.Add(clm[i].SDIP);
				lvi.SubItems.Add(clm[i].SADM);
				lvi.SubItems.Add(clm[i].SMIL);

				//合計を求める
				int total = 0;
				int sub;
				// Total adds only the stats that parse as integers: DIP 5, ADM x and MIL 3 give 8.
				if(int.TryParse(clm[i].SDIP,out sub))
					total += sub;
				if(int.TryParse(clm[i].SADM,out sub))
					total += sub;
				if(int.TryParse(clm[i].SMIL,out sub))
					total += sub;
				lvi.SubItems.Add(total.ToString());		//+1

				lvi.SubItems.Add(clm[i].Dormant);

				if(! string.IsNullOrEmpty(clm[i].Remark))
				{
					lvi.SubItems.Add(clm[i].Remark.Replace("\"",""));
				}
				else
				{
					lvi.SubItems.Add("");
				}

				this.listView1.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Builds rows the same way as ListAddMonarch, with Category and Location after the name
		/// and five stats; the order must match ListViewSetLeader.
		/// </summary>
		private void ListAddLeader(CLeader[] cls)
		{
			//指揮官を追加
			if(cls == null)
			{
				return;
			}
			for(int i = 0;i < cls.Length;i++)
			{
				ListViewItem lvi = new ListViewItem();
				lvi.Text = cls[i].Country;
				lvi.SubItems.Add(cls[i].File);
				lvi.SubItems.Add(cls[i].IDType);
				lvi.SubItems.Add(cls[i].Id);
				if(! string.IsNullOrEmpty(cls[i].Name))
				{
					lvi.SubItems.Add(cls[i].Name.Replace("\"",""));
				}
				else
				{
					lvi.SubItems.Add("");
				}
				lvi.SubItems.Add(cls[i].Category);
				lvi.SubItems.Add(cls[i].Location);
				if(cls[i].StartYear != null)
				{
					lvi.SubItems.Add(DatatoInt(cls[i].StartDay,cls[i].StartMonth,cls[i].StartYear));
				}
				else
				{
					lvi.SubItems.Add("0001/01/01");
				}
				if(cls[i].DeathYear != null)
				{
					lvi.SubItems.Add(DatatoInt(cls[i].DeathDay,cls[i].DeathMonth,cls[i].DeathYear));
				}
				else
				{
					lvi.SubItems.Add("9999/01/01");
				}

				int n = TimetoYearInt(lvi.SubItems[lvi.SubItems.Count - 1].Text);
				n -= TimetoYearInt(lvi.SubItems[lvi.SubItems.Count - 2].Text);
				lvi.SubItems.Add(n.ToString()); //+1

				lvi.SubItems.Add(cls[i].SRank);
				lvi.SubItems.Add(cls[i].SMovement);
				lvi.SubItems.Add(cls[i].SFire);
				lvi.SubItems.Add(cls[i].SShock);
				lvi.SubItems.Add(cls[i].SSiege);

				//合計を求める
				int total = 0;
				int sub;
				// The leader Total sums movement, fire, shock and siege only; Rank is shown but
				// not added, so rank 2 with 3/4/2/1 gives 10.
				if(int.TryParse(cls[i].SMovement,out sub))
					total += sub;
				if(int.TryParse(cls[i].SFire,out sub))
					total += sub;
				if(int.TryParse(cls[i].SShock,out sub))
					total += sub;
				if(int.TryParse(cls[i].SSiege,out sub))
					total += sub;
				lvi.SubItems.Add(total.ToString());		//+1

				lvi.SubItems.Add(cls[i].Dormant);

				if(! string.IsNullOrEmpty(cls[i].Remark))
				{
					lvi.SubItems.Add(cls[i].Remark.Replace("\"",""));
				}
				else
				{
					lvi.SubItems.Add("");
				}

				this.listView1.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Builds a zero-padded yyyy/MM/dd string: year 980, month "march" and day "5" give
		/// 0980/03/05. Both callers only pass a non-null year.
		/// </summary>
		private string DatatoInt(string day,string month,string year)
		{
			//年月日を0001/01/01という形に整える。君主/指揮官のインスタンスの第一引数は受け渡しにされたファイルの文字列
			StringBuilder st = new StringBuilder();

			//base year
			int b = 4 - year.Length;
			// A year of four or more digits gets no padding because b is zero or negative.
			for(int i = 0; i < b ;i++)
			{
				st.Append('0');
			}
			st.Append(year);
			st.Append('/');
			//base month
			switch (month)
			{
				// Month names must be lowercase English; anything else, including null, falls to
				// the default and becomes 01.
				case "january":
					st.Append("01");
					break;
				case "february":
					st.Append("02");
					break;
				case "march":
					st.Append("03");
					break;
				case "april":
					st.Append("04");
					break;
				case "may":
					st.Append("05");
					break;
				case "june":
					st.Append("06");
					break;
				case "july":
					st.Append("07");
					break;
				case "august":
					st.Append("08");
					break;
				case "september":
					st.Append("09");
					break;
				case "october":
					st.Append("10");
					break;
				case "november":
					st.Append("11");
					break;
				case "december":
					st.Append("12");
					break;
				default:
					st.Append("01");
					break;
			}
			st.Append('/');
			//base day
			if(day != null)
			{
				// Only one leading zero is added, so day 5 becomes 05, and a missing day becomes
				// 01.
				if(day.Length == 1)
				{
					st.Append("0");
				}
				st.Append(day);
			}
			else
			{
				st.Append("01");
			}

			return st.ToString();
		}

		/// <summary>
		/// Reads one monarch file in code page 932, strips # comments, splits the text into tokens
		/// and then walks key = value pairs to build CMonarch records. With plusMode the records
		/// are appended to OpenedMonarchs; otherwise they replace it. If reading or parsing throws,
		/// it shows the message and returns false, and the status label is cleared either way.
		/// </summary>
		private bool FileOpenMonarch(string path,string country,bool plusMode)
		{
			//モナークデータの読み取り
			bool successful = false;
			ArrayList cmonarchs = new ArrayList();

			System.IO.StreamReader sr = null;
			try
			{
				//ファイルを開く
				sr = new StreamReader(path,System.Text.Encoding.GetEncoding(932));

				//ファイルを読み込む（ファイル丸ごと）
				string fileName = Path.GetFileName(path);
				// Refresh forces the status text to paint before the blocking read of the whole
				// file.
				toolStripStatusLabel.Text = fileName + "を開いています...";
				Refresh();
				string stemp = sr.ReadToEnd();

				//改行コードは揃える
				stemp = stemp.Replace(Environment.NewLine,"\n");
				//コメントを思いっきり排除する
				char[] ca = stemp.ToCharArray();
				// Tokenizer state: commentmode1 skips everything up to the end of a # line, and
				// commentmode2 collects quoted text. Braces are dropped, so nested blocks flatten
				// into a plain key = value token stream.
				bool commentmode1 = false;
				bool commentmode2 = false;
				ArrayList al = new ArrayList();
				StringBuilder sb = new StringBuilder();
				foreach(char c in ca)
				{
					if(commentmode1 == true)
					{	//#（コメント）モードの場合
						if(c  == '\n')
						{	//改行が来たら#モードを解除
							commentmode1 = false;
						}
						//何が来ても止めない。
					}
					else if(commentmode2 == true)
					{	//クオーテーションの中身はそのまま残す
						// A closing quote or a line end ends the quoted text and emits it as one
						// token, so a name that contains spaces stays whole.
						if(c == '\n' || c == '\"')
						{
							commentmode2 = false;
							if(sb.Length > 0)
							{
								al.Add(sb.ToString());
								sb = new StringBuilder();
							}
						}
						else
						{
							sb.Append(c);
						}
					}
					else
					{	//通常モード、分割のみ
						switch(c)
						{
							case '{':
								break;
							case '}':
							case ' ':	//スペース
							case '\t':	//タブ
							case '\n':	//改行
								//すでに文字列が入っていれば分割
								if(sb.Length > 0)
								{
									al.Add(sb.ToString());
									sb = new StringBuilder();
								}
								break;
							case '=':	//値が次に来ることの表示
								// A '=' right after a word emits the word and a separate "="
								// token. A '=' with nothing buffered starts a token, so "a = b"
								// still yields a lone "=", while "a =b" yields "=b" and no pair.
								if(sb.Length > 0)
								{
									al.Add(sb.ToString());
									al.Add("=");
									sb = new StringBuilder();
								}
								else
								{
									sb.Append(c);
								}
								break;
							case '#':   //コメント開始
								commentmode1 = true;
								break;
							case '"':	//クオーテーション開始
								commentmode2 = true;
								break;
							default:
								sb.Append(c);
								break;
						}
					}
				}   //foreach (char c in ca)

				//ファイルの解析
				//君主と指揮官クラスのインスタンスを作りつつ文字列を渡す(固有名前、第一引数に作る元ファイルの文字列）
				CMonarch cm = null;
				bool dateSet = false;
				string[] ss = (string[]) al.ToArray(typeof(string));
				// Each "=" token pairs its neighbours: lw is the key before it and rw the value
				// after it. The key tests run in order and match by substring, so the first test
				// whose text appears in the key wins.
				for(int i = 0;i < ss.Length;i++)
				{
					if(ss[i] == "=")
					{
						string lw = ss[i - 1];
						string rw = ss[i + 1];
						// A historicalmonarch key stores the record being built, stamped with the
						// file name and country, and starts a new one; keys before the first such
						// key are ignored because cm is null.
						if(lw.IndexOf("historicalmonarch") != -1)
						{
							if(cm != null)
							{
								cm.File = fileName;
								cm.Country = country;
								cmonarchs.Add(cm);
							}
							cm = new CMonarch();
						}
						else if(lw.IndexOf("id") != -1)
						{
							if(cm != null)
							{
								// For "id = { type = 2 id = 7 }" the tokens are
								// id,=,type,=,2,id,=,7: the first pair has rw "type" and is
								// skipped, the type pair sets IDType to 2, and the inner id pair
								// sets Id to 7.
								if(rw != "type")
								{
									cm.Id = rw;
								}
							}
						}
						else if(lw.IndexOf("type") != -1)
						{
							if(cm != null)
							{
								cm.IDType = rw;
							}
						}
						else if(lw.IndexOf("name") != -1)
						{
							if(cm != null)
							{
								cm.Name = rw;
							}
						}
						else if(lw.IndexOf("startdate") != -1)
						{
							if(cm != null)
							{
								// startdate sends the day, month and year keys that follow to the
								// start fields; deathdate and enddate send them to the death
								// fields.
								dateSet = true;
							}
						}
						else if(lw.IndexOf("deathdate") != -1)
						{
							if(cm != null)
							{
								dateSet = false;
							}
						}
						else if(lw.IndexOf("enddate") != -1)
						{
							if(cm != null)
							{
								dateSet = false;
							}
						}
						else if(lw.IndexOf("day") != -1)
						{
							if(cm != null)
							{
								// Day and year values pass through MyStrConv.NumSubstringOneValue
								// before they are stored; months are stored as read and mapped
								// later by DatatoInt.
								rw = MyLibrary.MyStrConv.NumSubstringOneValue(rw);
								if(dateSet)
								{
									cm.StartDay = rw;
								}
								else
								{
									cm.DeathDay = rw;
								}
							}
						}
						else if(lw.IndexOf("month") != -1)
						{
							if(cm != null)
							{
								if(dateSet)
								{
									cm.StartMonth = rw;
								}
								else
								{
									cm.DeathMonth = rw;
								}
							}
						}
						else if(lw.IndexOf("year") != -1)
						{
							if(cm != null)
							{
								rw = MyLibrary.MyStrConv.NumSubstringOneValue(rw);
								if(dateSet)
								{
									cm.StartYear = rw;
								}
								else
								{
									cm.DeathYear = rw;
								}
							}
						}
                        //この辺りの名前はわかりやすくしたほうがいいかも
                        else if(lw.IndexOf("DIP") != -1)
						{                          
							// These three stat keys are matched case-sensitively in upper case,
							// unlike the lowercase keys above.
							if(cm != null)
							{
								cm.SDIP = rw;
							}
						}
						else if(lw.IndexOf("ADM") != -1)
						{                         
							if(cm != null)
							{
								cm.SADM = rw;
							}
						}
						else if(lw.IndexOf("MIL") != -1)
						{
							if(cm != null)
							{
								cm.SMIL = rw;
							}
						}
						else if(lw.IndexOf("dormant") != -1)
						{
							if(cm != null)
							{
								cm.Dormant = rw;
							}
						}
						else if(lw.IndexOf("remark") != -1)
						{
							if(cm != null)
							{
								cm.Remark = rw;
							}
						}
					}
				}
				//ファイルの最後のモナークも追加
				if(cm != null)
				{
					// Records are only stored when the next historicalmonarch key starts, so the
					// final record has to be stored here.
					cm.File = fileName;
					cm.Country = country;
					cmonarchs.Add(cm);
				}

                //成功
                if (plusMode)
                {
					//モナークを加算
					CMonarch[] aryM = (CMonarch[])cmonarchs.ToArray(typeof(CMonarch));
					// Append mode: 3 existing records plus 2 new ones produce a new array of 5,
					// with the old records first.
					CMonarch[] selectedM = this.OpenedMonarchs;
					if(selectedM != null)
					{
						this.OpenedMonarchs = new CMonarch[selectedM.Length + aryM.Length];
						selectedM.CopyTo(this.OpenedMonarchs,0);
						aryM.CopyTo(this.OpenedMonarchs,selectedM.Length);
					}
					else
					{
						this.OpenedMonarchs = aryM;
					}
				}
				else
				{
					//置き換え
					this.OpenedMonarchs = (CMonarch[])cmonarchs.ToArray(typeof(CMonarch));
				}
				successful = true;
			}
			catch(Exception ex)
			{
				// A failure here comes before the assignment to OpenedMonarchs, so the array keeps
				// its previous contents and the caller gets false.
				MessageBox.Show(ex.Message,"モナークファイルの読み込み失敗");
			}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
				//ステータスバーの表示を消す
				this.toolStripStatusLabel.Text = "";
			}
			//成功不成功を戻す
			return successful;
		}   //FileOpenMonarch

        /// <summary>
        /// Leader counterpart of FileOpenMonarch, with the same tokenizer and key walk; it builds
        /// CLeader records from historicalleader blocks and stores them in OpenedLeaders.
        /// </summary>
        private bool FileOpenLeader(string path,string country,bool plusMode)
		{
			//リーダーデータの読み取り
			bool successful = false;
			ArrayList cleader = new ArrayList();

			System.IO.StreamReader sr = null;
			try
			{
				//ファイルを開く
				sr = new StreamReader(path,System.Text.Encoding.GetEncoding(932));
				//ファイルを読み込む（ファイル丸ごと）
				string fileName = Path.GetFileName(path);
				toolStripStatusLabel.Text = fileName + "を開いています...";
				Refresh();
				string stemp = sr.ReadToEnd();

				//改行コードは揃える
				stemp = stemp.Replace(Environment.NewLine,"\n");
				//コメントを思いっきり排除する
				char[] ca = stemp.ToCharArray();
				bool commentmode1 = false;
				bool commentmode2 = false;
				ArrayList al = new ArrayList();
				StringBuilder sb = new StringBuilder();
				foreach(char c in ca)
				{
					if(commentmode1 == true)
					{	//#（コメント）モードの場合
						if(c  == '\n')
						{	//改行が来たら#モードを解除
							commentmode1 = false;
						}
						//何が来ても止めない。
					}
					else if(commentmode2 == true)
					{	//クオーテーションの中身はそのまま残す
						// Here the closing quote only leaves quote mode; the quoted text stays in
						// the buffer and is emitted together with whatever follows, up to the next
						// separator.
						if(c == '\n' || c == '\"')
						{
							commentmode2 = false;
						}
						else
						{
							sb.Append(c);
						}
					}
					else
					{	//通常モード、分割のみ
						switch(c)
						{
							case '{':
								break;
							case '}':
							case ' ':	//スペース
							case '\t':	//タブ
							case '\n':	//改行
								//すでに文字列が入っていれば分割
								if(sb.Length > 0)
								{
									al.Add(sb.ToString());
									sb = new StringBuilder();
								}
								break;
							case '=':	//値が次に来ることの表示
								if(sb.Length > 0)
								{
									al.Add(sb.ToString());
									al.Add("=");
									sb = new StringBuilder();
								}
								else
								{
									sb.Append(c);
								}
								break;
							case '#':   //コメント開始
								commentmode1 = true;
								break;
							case '"':	//クオーテーション開始
								commentmode2 = true;
								break;
							default:
								sb.Append(c);
								break;
						}
					}
				}   //foreach (char c in ca)
       
				//ファイルの解析
				//君主と指揮官クラスのインスタンスを作りつつ文字列を渡す(固有名前、第一引数に作る元ファイルの文字列）
				CLeader cm = null;
				bool dateSet = false;
				string[] ss = (string[]) al.ToArray(typeof(string));
				for(int i = 0;i < ss.Length;i++)
				{
					if(ss[i] == "=")
					{
						string lw = ss[i - 1];
						string rw = ss[i + 1];
						if(lw.IndexOf("historicalleader") != -1)
						{
							if(cm != null)
							{
								cm.File = fileName;
								cm.Country = country;
								cleader.Add(cm);
							}
							cm = new CLeader();
						}
						else if(lw.IndexOf("id") != -1)
						{
							if(cm != null)
							{
								if(rw != "type")
								{
									cm.Id = rw;
								}
							}
						}
						else if(lw.IndexOf("type") != -1)
						{
							if(cm != null)
							{
								cm.IDType = rw;
							}
						}
						else if(lw.IndexOf("category") != -1)
						{
							if(cm != null)
							{
								cm.Category = rw;
							}
						}
						else if(lw.IndexOf("name") != -1)
						{
							if(cm != null)
							{
								cm.Name = rw;
							}
						}
						else if(lw.IndexOf("startdate") != -1)
						{
							if(cm != null)
							{
								dateSet = true;
							}
						}
						else if(lw.IndexOf("deathdate") != -1)
						{
							if(cm != null)
							{
								dateSet = false;
							}
						}
						else if(lw.IndexOf("enddate") != -1)
						{
							if(cm != null)
							{
								dateSet = false;
							}
						}
						else if(lw.IndexOf("day") != -1)
						{
							if(cm != null)
							{
								rw = MyLibrary.MyStrConv.NumSubstringOneValue(rw);
								if(dateSet)
								{
									cm.StartDay = rw;
								}
								else
								{
									cm.DeathDay = rw;
								}
							}
						}
						else if(lw.IndexOf("month") != -1)
						{
							if(cm != null)
							{
								if(dateSet)
								{
									cm.StartMonth = rw;
								}
								else
								{
									cm.DeathMonth = rw;
								}
							}
						}
						else if(lw.IndexOf("year") != -1)
						{
							if(cm != null)
							{
								rw = MyLibrary.MyStrConv.NumSubstringOneValue(rw);
								if(dateSet)
								{
									cm.StartYear = rw;
								}
								else
								{
									cm.DeathYear = rw;
								}
							}
						}
						else if(lw.IndexOf("location") != -1)
						{
							if(cm != null)
							{
								// Location is kept as read; it is not looked up in
								// AppManager.Provinces here.
								cm.Location = rw;
							}
						}
						else if(lw.IndexOf("rank") != -1)
						{
							if(cm != null)
							{
								cm.SRank = rw;
							}
						}
						else if(lw.IndexOf("movement") != -1)
						{
							if(cm != null)
							{
								cm.SMovement = rw;
							}
						}
						else if(lw.IndexOf("fire") != -1)
						{
							if(cm != null)
							{
								cm.SFire = rw;
							}
						}
						else if(lw.IndexOf("shock") != -1)
						{
							if(cm != null)
							{
								cm.SShock = rw;
							}
						}
						else if(lw.IndexOf("siege") != -1)
						{
							if(cm != null)
							{
								cm.SSiege = rw;
							}
						}
						else if(lw.IndexOf("dormant") != -1)
						{
							if(cm != null)
							{
								cm.Dormant = rw;
							}
						}
						else if(lw.IndexOf("remark") != -1)
						{
							if(cm != null)
							{
								cm.Remark = rw;
							}
						}
					}
				}

				//ファイルの最後の指揮官も追加
				if(cm != null)
				{
					// The last leader is only complete at the end of the token stream, so it is
					// stored here.
					cm.File = fileName;
					cm.Country = country;
					cleader.Add(cm);
				}

				//成功
                if (plusMode)
                {
					//指揮官を加算
					CLeader[] aryL = (CLeader[])cleader.ToArray(typeof(CLeader));
					// Append mode copies the existing leaders first and the new ones after them
					// into a new array.
					CLeader[] selectedL = this.OpenedLeaders;
					if(selectedL != null)
					{
						this.OpenedLeaders = new CLeader[selectedL.Length + aryL.Length];
						selectedL.CopyTo(this.OpenedLeaders,0);
						aryL.CopyTo(this.OpenedLeaders,selectedL.Length);
					}
					else
					{
						this.OpenedLeaders = aryL;
					}
				}
				else
				{
					//置き換え
					this.OpenedLeaders = (CLeader[])cleader.ToArray(typeof(CLeader));
				}
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"リーダーファイルの読み込み失敗");
			}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
				//ステータスバーの表示を消す
				this.toolStripStatusLabel.Text = "";
			}
			//成功不成功を戻す
			return successful;
		}   //FileOpenLeader

        /// <summary>
        /// Restores size and position only when the saved values are non-empty, then the window
        /// state, and reopens the last profile when its saved index is 0 or more.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
		{
			//前回つかったココチョ
			if(! AppManager.MyConfig.FormMainSize.IsEmpty)
			{
				this.Size = AppManager.MyConfig.FormMainSize;
			}
			if(! AppManager.MyConfig.FormMainPoint.IsEmpty)
			{
				this.Location = AppManager.MyConfig.FormMainPoint;
			}
			this.WindowState = AppManager.MyConfig.FormMainState;

			//前回開いていたプロファイルがあるなら開く
			if(AppManager.MyConfig.OpenedProfile > -1)
			{
				ProfileOpen(AppManager.MyConfig.OpenedProfile);
			}
		}

		private void FormMain_Shown(object sender, System.EventArgs e)
		{
			// Set only once the form has been shown, so a start that ends before then does not
			// overwrite the saved settings on close.
			SuccessfulStart = true;
		}
    
		private void FormMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if(SuccessfulStart)
			{
				//前回つかったココチョを保管
				if(this.WindowState == FormWindowState.Normal)
				{
					// Size and position are saved only in the Normal state, so closing while
					// maximized or minimized keeps the last normal bounds.
					AppManager.MyConfig.FormMainSize = this.Size;
					AppManager.MyConfig.FormMainPoint = this.Location;
				}
				// AppManager.MyClose is called after the window settings above have been updated.
				AppManager.MyConfig.FormMainState = this.WindowState;
				//AppManagerにも何か指示。とりあえずファイルIO
				AppManager.MyClose();
			}
		}

		/// <summary>
		/// Configures the shared comparer for the clicked column using that column's Tag mode.
		/// Assigning ListViewItemSorter sorts the items once; setting it back to null keeps that
		/// order and stops items added later from being sorted automatically.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//コームソート
			this.lvic.SetComparerMode(e.Column,(ListViewItemComparer.ComparerMode)this.listView1.Columns[e.Column].Tag);

			//コレでもおｋ
			this.listView1.ListViewItemSorter = this.lvic;
			this.listView1.ListViewItemSorter = null;
		}

		/// <summary>
		/// Collects per-row data from the visible list for FormBarGraph: the start and death years
		/// as offsets from the profile's YearStart, clamped to 0..YearEnd-YearStart, the Total
		/// column and the dormant flag. The column indexes depend on which layout is shown; in any
		/// other view state the arrays keep their default values.
		/// </summary>
		private void toolGraphtoolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//リストの内容からグラフを開く。
			string[] names = new string[this.listView1.Items.Count];
			int[] terms = new int[this.listView1.Items.Count];
			int[] tempS = new int[this.listView1.Items.Count];
			int[] tempA = new int[this.listView1.Items.Count];
			bool[] dormant = new bool[this.listView1.Items.Count];
			bool[] subnames = new bool[this.listView1.Items.Count];
			bool graphType = false;		//君主か指揮官か。

			// Reads the open profile's year range; with YearStart 1419 and YearEnd 1820, yearP is
			// 401.
			int yearStart = AppManager.MyConfig.Profiles[AppManager.MyConfig.OpenedProfile].YearStart;
			int yearEnd = AppManager.MyConfig.Profiles[AppManager.MyConfig.OpenedProfile].YearEnd;

			int yearP = yearEnd - yearStart;
			int year;

			if(this.ListViewShowMonarchs == ListViewShowItem.Monarch)
			{	//君主
				graphType = true;
				for(int i = 0; i < this.listView1.Items.Count; i++)
				{
					names[i] = this.listView1.Items[i].SubItems[4].Text;
				
					year = TimetoYearInt(this.listView1.Items[i].SubItems[5].Text);
					// A start year of 1400 becomes -19 and is clamped to 0; the placeholder death
					// year 9999 becomes 8580 and is clamped to 401.
					year -= yearStart;
					if(year < 0)
					{
						year = 0;
					}
					else if(year > yearP)
					{
						year = yearP;
					}
					terms[i] = year;

					year = TimetoYearInt(this.listView1.Items[i].SubItems[6].Text);
					year -= yearStart;
					if(year < 0)
					{
						year = 0;
					}
					else if(year > yearP)
					{
						year = yearP;
					}
					tempS[i] = year;
					// Total is always written as an integer string by ListAddMonarch, so int.Parse
					// receives a number.
					tempA[i] = int.Parse(this.listView1.Items[i].SubItems[11].Text);
					dormant[i] = false;
					// A row counts as dormant when its Dormant cell contains "yes" anywhere.
					if(this.listView1.Items[i].SubItems[12].Text.IndexOf("yes") != -1)
					{
						dormant[i] = true;
					}
				}
			}
			else if(this.ListViewShowMonarchs == ListViewShowItem.Leader)
			{	//指揮官
				for(int i = 0; i < this.listView1.Items.Count; i++)
				{
					names[i] = this.listView1.Items[i].SubItems[4].Text;
				
					year = TimetoYearInt(this.listView1.Items[i].SubItems[7].Text);
					year -= yearStart;
					if(year < 0)
					{
						year = 0;
					}
					else if(year > yearP)
					{
						year = yearP;
					}
					terms[i] = year;

					year = TimetoYearInt(this.listView1.Items[i].SubItems[8].Text);
					year -= yearStart;
					if(year < 0)
					{
						year = 0;
					}
					else if(year > yearP)
					{
						year = yearP;
					}
					tempS[i] = year;
					tempA[i] = int.Parse(this.listView1.Items[i].SubItems[15].Text);
					dormant[i] = false;
					if(this.listView1.Items[i].SubItems[16].Text.IndexOf("yes") != -1)
					{
						dormant[i] = true;
					}
					subnames[i] = false;
					// Admiral, privateer and explorer rows get subnames set to true; explorer and
					// conquistador names also get an [e] or [c] prefix, while conquistador leaves
					// subnames false.
					if(this.listView1.Items[i].SubItems[5].Text.IndexOf("admiral") != -1)
					{
						subnames[i] = true;
					}
					else if(this.listView1.Items[i].SubItems[5].Text.IndexOf("privateer") != -1)
					{
						subnames[i] = true;
					}
					else if(this.listView1.Items[i].SubItems[5].Text.IndexOf("explorer") != -1)
					{
						subnames[i] = true;
						//探索者限定
						names[i] = "[e] " + names[i];
					}
					else if(this.listView1.Items[i].SubItems[5].Text.IndexOf("conquistador") != -1)
					{
						//探検者
						names[i] = "[c] " + names[i];
					}
				}
			}
			
			// graphType is true only for the monarch view, and yearP gives the graph its span in
			// years.
			FormBarGraph fbg = new FormBarGraph(names,terms,tempS,tempA,dormant,subnames,graphType,yearP);
			fbg.Show();
		}

		/// <summary>
		/// Returns the number before the first '/', so 1419/03/05 gives 1419; text without a slash,
		/// or with a non-numeric year, gives 0.
		/// </summary>
		private int TimetoYearInt(string time)
		{
			//ドーマント、パラメータを除き時間をyearのみ返す
			int year;
			int ktn = time.IndexOf('/');
			if(ktn != -1)
			{
				time = time.Remove(ktn);
                //時間が割り出せない場合は仮に0として扱う。
                if (!int.TryParse(time, out year))
				{
					year = 0;
				}
			}
			else
			{
				year = 0;
			}
			return year;
		}

		/// <summary>
		/// Runs each time the Tools menu opens, so the graph item is enabled only while the list
		/// has rows.
		/// </summary>
		private void tooltoolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			//グラフメニューアイテムの可否、リストに表示がなければ不可能
			if(this.listView1.Items.Count > 0)
			{
				this.toolGraphtoolStripMenuItem.Enabled = true;
			}
			else
			{
				this.toolGraphtoolStripMenuItem.Enabled = false;
			}
		}

		private void fileNewProfToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// An index of -1 tells FormProfile and ProfileFormOpen that a new profile is being
			// created.
			ProfileFormOpen(-1);
		}

		/// <summary>
		/// Shows the profile dialog modally. After OK on an existing profile that is currently
		/// open, the profile is reloaded so the edited paths take effect; new profiles are not
		/// opened automatically.
		/// </summary>
		private void ProfileFormOpen(int index)
		{
			using(FormProfile fp = new FormProfile(index))
			{
				if(fp.ShowDialog(this) == DialogResult.OK)
				{
					//編集だったら、開く。
					if(index != -1)
					{
						if(index == AppManager.MyConfig.OpenedProfile)
						{
							ProfileOpen(index);
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes the current profile, then loads country.csv, text.csv, province.csv and the two
		/// record folders in that order, stopping at the first failure. The order matters because
		/// country.csv creates AppManager.Countries, which text.csv names and the folder scans
		/// attach file paths to. Success fills the combo box, records the index and sets the title;
		/// failure shows a message and closes again, leaving OpenedProfile at -1.
		/// </summary>
		private void ProfileOpen(int index)
		{
			ProfileClose();
			bool success = true;

			//country.csv
			if(success)
			{
				// country.csv and province.csv are taken from the profile's PathDb folder with a
				// backslash joined by hand, while text.csv has its own full path.
				success = OpenCountrycsv(AppManager.MyConfig.Profiles[index].PathDb + @"\country.csv");
			}
			//text.csv
			if(success)
			{
				success = OpenTextcsv(AppManager.MyConfig.Profiles[index].PathTextcsv);
			}
			//province.csv
			if(success)
			{
				success = OpenProvincecsv(AppManager.MyConfig.Profiles[index].PathDb + @"\province.csv");
			}
			//monarchs status
			if(success)
			{
				success = OpenFolderMonarchs(AppManager.MyConfig.Profiles[index].PathMonarchs);
			}
			//leaders status
			if(success)
			{
				success = OpenFolderLeaders(AppManager.MyConfig.Profiles[index].PathLeaders);
			}

			//選択コンボなどを設定
			if(success)
			{
				CreateCountryComboBox();
				this.countryToolStripComboBox.Enabled = true;
				//開いているプロファイルをメモ
				AppManager.MyConfig.OpenedProfile = index;
				//タイトル変更
				this.Text = AppManager.MyConfig.Profiles[index].Name + " - EU2LMViewer";
			}
			else
			{	//失敗終了
				MessageBox.Show("プロファイルの読み込み中に問題がありました。\n" + "プロファイルの内容を見直して、再度開きなおしてください。","プロファイルの読み込み失敗");
				ProfileClose();
			}
		}

		/// <summary>
		/// Resets the title, forgets the open profile index, disables both view buttons through the
		/// None state, disables the combo box and clears the list. AppManager.Countries and the
		/// loaded record arrays are left as they are.
		/// </summary>
		private void ProfileClose()
		{
			//今開いているプロファイルを閉じる
			this.Text = "EU2LMViewer";
			AppManager.MyConfig.OpenedProfile = -1;
			this.ListViewShowMonarchs = ListViewShowItem.None;
			this.countryToolStripComboBox.Enabled = false;
			ListViewClose();
		}

		private void ListViewClose()
		{
			this.listView1.Clear();
			this.listView1.Columns.Clear();
		}

		/// <summary>
		/// After confirmation, the profile is closed first when it is the open one, so
		/// OpenedProfile no longer points at it when AppManager removes it.
		/// </summary>
		private void ProfileDelete(int index)
		{
			//編集プロファイルを削除
			if(MessageBox.Show("プロファイル(" + AppManager.MyConfig.Profiles[index].Name + ")を削除します。\nよろしいですか？","プロファイルの削除",MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				if(index == AppManager.MyConfig.OpenedProfile)
				{
					//今開いているプロファイルを消す
					ProfileClose();
				}
				AppManager.ProfileDelete(index);
			}
		}

		/// <summary>
		/// Builds AppManager.Countries from lines longer than three characters whose first
		/// ';'-separated field is exactly three characters, so "XYZ;...;" gives the tag XYZ. Names
		/// stay null until OpenTextcsv fills them, and lines without a ';' give a null name and are
		/// skipped.
		/// </summary>
		private bool OpenCountrycsv(string path)
		{
			toolStripStatusLabel.Text = "プロファイル - country.csvを開いています...";
			Refresh();

			bool successful = false;
			ArrayList countries = new ArrayList();
			
			StreamReader sr = null;
			try
			{
				//ファイルを開く
				sr = new StreamReader(path,Encoding.GetEncoding(932));
				// Peek returns -1 at the end of the stream, so the loop reads every line.
				while(sr.Peek() > -1)
				{
					string text = sr.ReadLine();
					if(text.Length > 3)
					{
						//分割
						string name, value;
						TextSplit(out name ,out value, text);
						if(name != null)
						{
							if(name.Length == 3)
							{
								CCountry country = new CCountry();
								country.Tag = name;
								country.Name = null;	//text.csvから得る
								countries.Add(country);
							}
						}
					}
				}
				//成功
				AppManager.Countries = (CCountry[])countries.ToArray(typeof(CCountry));
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"プロファイル - country.csvの読み込み失敗");
			}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
				//ステータスバーの表示を消す
				this.toolStripStatusLabel.Text = "";
			}
			//成功不成功を戻す
			return successful;
		}

		/// <summary>
		/// Assigns display names. A line qualifies when it has more than four characters and a ';'
		/// at index 3, so the key is three characters; it is uppercased and compared exactly with
		/// each country's Tag, the second field becomes Name, and the first match ends the search.
		/// </summary>
		private bool OpenTextcsv(string path)
		{
			toolStripStatusLabel.Text = "プロファイル - text.csvを開いています...";
			Refresh();

			bool successful = false;

			StreamReader sr = null;
			try
			{
				//ファイルを開く
				sr = new StreamReader(path,Encoding.GetEncoding(932));
				while(sr.Peek() > -1)
				{
					string text = sr.ReadLine();
					if(text.Length > 4 && text.Substring(3,1) == ";")
					{
						//分割
						string name, value;
						TextSplit(out name ,out value, text);
						name = name.ToUpper();
						//一致したものがあったら
						foreach(CCountry c in AppManager.Countries)
						{
							if(c.Tag == name)
							{
								//マッチした場合
								c.Name = value;
								break;
							}
						}
					}
				}
				//成功
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"プロファイル - text.csvの読み込み失敗");
			}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
				//ステータスバーの表示を消す
				this.toolStripStatusLabel.Text = "";
			}
			//成功不成功を戻す
			return successful;
		}

		/// <summary>
		/// Keeps the second field of every line whose first field parses as a non-negative integer,
		/// in file order; an entry's index in AppManager.Provinces is its position in the file, not
		/// the parsed number. Lines without a ';' give a null name, which TryParse rejects.
		/// </summary>
		private bool OpenProvincecsv(string path)
		{
			toolStripStatusLabel.Text = "プロファイル - province.csvを開いています...";
			Refresh();

			bool successful = false;
			ArrayList provinces = new ArrayList();
			
			StreamReader sr = null;
			try
			{
				//ファイルを開く
				sr = new StreamReader(path,Encoding.GetEncoding(932));
				while(sr.Peek() > -1)
				{
					string text = sr.ReadLine();
					int province;
					//分割
					string name, value;
					TextSplit(out name ,out value, text);
					if(int.TryParse(name,out province))
					{
						if(province > -1)
						{
							provinces.Add(value);
						}
					}
				}
				//成功
				AppManager.Provinces = (string[])provinces.ToArray(typeof(string));
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"プロファイル - province.csvの読み込み失敗");
			}
			finally
			{
				if(sr != null)
				{
					sr.Close();
				}
				//ステータスバーの表示を消す
				this.toolStripStatusLabel.Text = "";
			}
			//成功不成功を戻す
			return successful;
		}

		/// <summary>
		/// Scans one folder for files named monarchs with any extension, ignoring case, and links
		/// each to the country whose tag equals the extension, so monarchs.swe gives SWE.
		/// Extensions of three characters or fewer, dot included, keep the dot and so never match a
		/// three-letter tag. A later file for the same tag replaces the earlier path.
		/// </summary>
		private bool OpenFolderMonarchs(string folder)
		{
			toolStripStatusLabel.Text = "プロファイル - Monarchsフォルダを開いています...";
			Refresh();

			bool successful = false;

			try
			{
				// A trailing backslash is added when it is missing; an empty folder string makes
				// Substring throw, which the catch reports as a failure.
				if(folder.Substring(folder.Length - 1) != "\\")
				{
					folder += "\\";
				}
				string[] files = Directory.GetFiles(folder);
				foreach(string f in files)
				{
					string text = Path.GetFileNameWithoutExtension(f);
					text = text.ToLower();
					if(text == "monarchs")
					{
						//拡張子以外を大雑把に除外、入っていると面倒だから。
						string name;
						name = Path.GetExtension(f);
						if(name.Length > 3)
						{
							name = name.Substring(1);
						}
						name = name.ToUpper();
						foreach(CCountry c in AppManager.Countries)
						{
							if(c.Tag == name)
							{
								c.PathMonarch = f;
								break;
							}
						}
					}
				}
				//成功
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"プロファイル - Monarchsフォルダの読み込み失敗");
			}
			//ステータスバーの表示を消す
			this.toolStripStatusLabel.Text = "";

			//成功不成功を戻す
			return successful;
		}

		/// <summary>
		/// Performs the same scan as OpenFolderMonarchs for files named leaders, except that
		/// leaders.txt is skipped before its extension could be treated as a tag.
		/// </summary>
		private bool OpenFolderLeaders(string folder)
		{
			toolStripStatusLabel.Text = "プロファイル - Leadersフォルダを開いています...";
			Refresh();

			bool successful = false;

			try
			{
				if(folder.Substring(folder.Length - 1) != "\\")
				{
					folder += "\\";
				}
				string[] files = Directory.GetFiles(folder);
				foreach(string f in files)
				{
					string text = Path.GetFileNameWithoutExtension(f);
					text = text.ToLower();
					if(text == "leaders")
					{
						text = Path.GetFileName(f);
						text = text.ToLower();
						//leaders.txtは除外、入っていると面倒だから。
						if(text != "leaders.txt")
						{
							//拡張子以外を大雑把に除外、入っていると面倒だから。
							string name;
							name = Path.GetExtension(f);
							if(name.Length > 3)
							{
								name = name.Substring(1);
							}
							name = name.ToUpper();
							foreach(CCountry c in AppManager.Countries)
							{
								if(c.Tag == name)
								{
									c.PathLeader = f;
									break;
								}
							}
						}
					}
				}
				//成功
				successful = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"プロファイル - Leadersフォルダの読み込み失敗");
			}
			//ステータスバーの表示を消す
			this.toolStripStatusLabel.Text = "";

			//成功不成功を戻す
			return successful;
		}

		/// <summary>
		/// Lists only countries that have a monarch or a leader file. Turning Sorted on sorts the
		/// items once by ToString; turning it off again keeps that order and lets the "all" entry
		/// added last stay at the end.
		/// </summary>
		private void CreateCountryComboBox()
		{
			this.countryToolStripComboBox.Items.Clear();
			foreach(CCountry c in AppManager.Countries)
			{
				if(c.PathLeader != null | c.PathMonarch != null)
				{
					this.countryToolStripComboBox.Items.Add(c);
				}
			}
			this.countryToolStripComboBox.Sorted = true;
			this.countryToolStripComboBox.Sorted = false;

			// CCountryLMLoad recognises this entry by the "!!ALL!!" tag; its paths are null, so
			// the all-countries loop skips it.
			CCountry cc = new CCountry();
			cc.Name = "-全て開く-";
			cc.Tag = "!!ALL!!";
			this.countryToolStripComboBox.Items.Add(cc);
		}

		/// <summary>
		/// Returns the first two ';'-terminated fields: "A;B;C" gives A and B, "A;B" gives A and
		/// null, and text without a ';' gives null and null.
		/// </summary>
		private void TextSplit(out string firstText,out string secondText,string text)
		{
			string nextText;

			int indexKutono = text.IndexOf(';');
			if(indexKutono != -1)
			{
				firstText = text.Remove(indexKutono);
				nextText = text.Substring(indexKutono + 1);
				indexKutono = nextText.IndexOf(';');
				if(indexKutono != -1)
				{
					secondText = nextText.Remove(indexKutono);
				}
				else
				{
					secondText = null;
				}
			}
			else
			{
				firstText = null;
				secondText = null;
			}
		}

		/// <summary>
		/// Shared by the open, change and delete submenus. Each time one of them opens, its
		/// children are rebuilt from the current profile list, replacing the designer placeholder;
		/// each item's Tag holds its profile index and the open profile is checked. With no
		/// profiles, a disabled placeholder is shown instead.
		/// </summary>
		private void ToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			ToolStripMenuItem owner = (ToolStripMenuItem)sender;

			//子要素をクリアしとく
			owner.DropDownItems.Clear(); 
			ToolStripMenuItem[] newItems = new ToolStripMenuItem[AppManager.MyConfig.Profiles.Length];
			//プロファイルを作成する
			for(int i = 0; i < newItems.Length; i++)
			{
				//プロファイルメニュー項目を作成する
				newItems[i] = new ToolStripMenuItem();
				//プロファイル項目の名前をセットする
				newItems[i].Text = AppManager.MyConfig.Profiles[i].Name;
				//プロファイル項目にタグをつける（なんか修正するにしてもやりにくいけど、これに関しては自己責任で）
				newItems[i].Tag = i;
				newItems[i].Click += new System.EventHandler(ToolStripMenuItem_DropDownClick);
				//開いているプロファイルならチェック
				if(i == AppManager.MyConfig.OpenedProfile)
				{
					newItems[i].Checked = true;
				}

			}
			//開く場合に配置
			owner.DropDownItems.AddRange(newItems);
			//新規のみ出す場合
			if(AppManager.MyConfig.Profiles.Length == 0)
			{
				ToolStripMenuItem t = new ToolStripMenuItem();
				t.Text = "(プロファイルがありません)";
				t.Enabled = false;
				owner.DropDownItems.Add(t);
			}
		}

		private void ToolStripMenuItem_DropDownClick(object sender, System.EventArgs e)
		{
			//clickイベント。各処理に分岐する。
			ToolStripMenuItem t = (ToolStripMenuItem)sender;
			// The action is chosen by the Name of the menu item that owns the clicked entry, so
			// those designer names must stay as they are.
			switch (t.OwnerItem.Name)
			{
				case "fileProfOpenToolStripMenuItem":
					ProfileOpen((int)t.Tag);
					break;
				case "fileProfRenewToolStripMenuItem":
					ProfileFormOpen((int)t.Tag);
					break;
				case "fileProfDeleteToolStripMenuItem":
					ProfileDelete((int)t.Tag);
					break;
			}
		}

		/// <summary>
		/// Choosing a country only marks the view as NoneActiv and empties the list; the files are
		/// read on the next view-button click.
		/// </summary>
		private void countryToolStripComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//何かをセットしたら、更新。
			this.ListViewShowMonarchs = ListViewShowItem.NoneActiv;
			ListViewClose();
		}

		/// <summary>
		/// Loads records for the selected combo entry. For the "!!ALL!!" entry both arrays are
		/// emptied and every listed country's files are appended in combo order, and the returned
		/// flag reflects only the last file read. With nothing selected it returns false.
		/// </summary>
		private bool CCountryLMLoad()
		{
			//君主を開く
			bool successful = true;
			CCountry country = (CCountry)countryToolStripComboBox.SelectedItem;
			if(country != null)
			{
				if(country.Tag == "!!ALL!!")
				{	//すべての国を読み込む
					this.OpenedMonarchs = null;
					this.OpenedLeaders = null;
					foreach(CCountry c in this.countryToolStripComboBox.Items)
					{
						if(c.PathMonarch != null)
						{
							// The country's display name is stored with each record; it is null
							// for a country that got no name from text.csv.
							successful = FileOpenMonarch(c.PathMonarch,c.Name,true);
						}
						if(c.PathLeader != null)
						{
							successful = FileOpenLeader(c.PathLeader,c.Name,true);
						}
					}
				}
				else
				{ //単独での読み取り
					// When one country is loaded, any side without a file, or whose monarch file
					// fails to load, is cleared. Otherwise the previous country's records would
					// still show, since the leader result below replaces a monarch failure.
					if(country.PathMonarch != null)
					{
						successful = FileOpenMonarch(country.PathMonarch,country.Name,false);
					}
					if(country.PathMonarch == null || !successful)
					{
						this.OpenedMonarchs = null;
					}
					if(country.PathLeader != null)
					{
						successful = FileOpenLeader(country.PathLeader,country.Name,false);
					}
					else
					{
						this.OpenedLeaders = null;

					}
				}
			}
			else
			{
				successful = false;
			}
			return successful;
		}

		private void viewMToolStripButton_Click(object sender, System.EventArgs e)
		{
			//君主リスト表示ボタン
			bool successful = true;
			// Files are read only in the NoneActiv state. ListViewSetMonarch then sets the state
			// to Monarch, so switching between the two views afterwards reuses the arrays already
			// loaded.
			if(this.ListViewShowMonarchs == ListViewShowItem.NoneActiv)
			{	//モナークのリストを開いていないならここで開く。
				successful = CCountryLMLoad();
			}
			if(successful)
			{
				// Columns and rows are rebuilt between BeginUpdate and EndUpdate, and EndUpdate
				// also autosizes the columns.
				ListViewUpdateBegin();
				ListViewSetMonarch();
				ListAddMonarch(OpenedMonarchs);
				ListViewUpdateEnd();

				//カーソルをファイル先にフォーカスをあげる
				this.listView1.Focus();
			}
		}

		private void viewLToolStripButton_Click(object sender, System.EventArgs e)
		{
			//指揮官リスト表示ボタン
			bool successful = true;
			if(this.ListViewShowMonarchs == ListViewShowItem.NoneActiv)
			{	//モナークのリストを開いていないならここで開く。
				// The same combined load reads both monarch and leader files, whichever view
				// button triggers it.
				successful = CCountryLMLoad();
			}
			if(successful)
			{
				ListViewUpdateBegin();
				ListViewSetLeader();
				ListAddLeader(OpenedLeaders);
				ListViewUpdateEnd();

				//カーソルをファイル先にフォーカスをあげる
				this.listView1.Focus();
			}
		}

		/// <summary>
		/// Runs each time the File menu opens, so CSV export is enabled only while the list has
		/// rows.
		/// </summary>
		private void filetoolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			//リストに項目がなければ保存項目を無効にする
			if(this.listView1.Items.Count > 0)
			{
				this.fileSaveCSVtoolStripMenuItem.Enabled = true;
			}
			else
			{
				this.fileSaveCSVtoolStripMenuItem.Enabled = false;
			}
		}

		private void fileExittoolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Writes the list to a temporary file in Shift_JIS, then copies it over the target and
		/// deletes the temporary file. Every header and cell is quoted and inner quotes are
		/// doubled, so He said "hi" becomes "He said ""hi""". A write failure returns false before
		/// the target is touched.
		/// </summary>
		private bool ListViewExportCsvSave(string path)
		{
			//tempで保存後そんなにでかくないはずだからコピーしたほうが使う側のt時間短縮だと思う
			StreamWriter sw = null;
			string tempFile = "";
			try
			{
				//tempに保存
				tempFile = Path.GetTempFileName();
				sw = new StreamWriter(File.OpenWrite(tempFile),Encoding.GetEncoding("shift-jis"));	//CSV用にShift_JISで固定、ちょっとCSVでは使われない文字は?になっちゃうけどしょうがない。UTF-8は文字おかしくなるはずだし
				
				//Columns作成
				StringBuilder cc = new StringBuilder();
				for(int i = 0;i < listView1.Columns.Count;i++)
				{
					cc.Append('\"');
					cc.Append(listView1.Columns[i].Text);
					cc.Append("\",");
				}
				// Drops the comma after the last field of the header line; the same is done for
				// each row below.
				cc.Remove( cc.Length - 1,1);
				sw.WriteLine(cc.ToString());

				//リストビューアイテムゲット
				foreach(ListViewItem lvi in listView1.Items)
				{
					cc = new StringBuilder();
					for(int i = 0;i < listView1.Columns.Count;i++)
					{
						cc.Append('\"');
						cc.Append(lvi.SubItems[i].Text.Replace("\"","\"\""));	//ダブルクォーテーションの場合は直前にも1つ
						cc.Append("\",");
					}
					cc.Remove(cc.Length - 1,1);
					sw.WriteLine(cc.ToString());
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + "書き込みに失敗しました。");
				return false;
			}
			finally
			{
				if(sw != null)
				{
					sw.Close();
				}
			}

			try
			{
				//終わったら上書き保存
				if(tempFile != "")
				{
					// Overwrite is allowed, so an existing file at the chosen path is replaced.
					File.Copy(tempFile,path,true);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
			finally
			{
				// The temporary file is deleted whether or not the copy succeeded.
				File.Delete(tempFile);
			}
			return true;
		}

		/// <summary>
		/// Starts the dialog at the last path used, or at the application folder; the path returned
		/// through ref is remembered before the export runs.
		/// </summary>
		private void fileSaveCSVtoolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string path = AppManager.MyConfig.BeforeOpenCSVPath;
			if(string.IsNullOrEmpty(path))
			{
				path = Application.StartupPath;
			}

			//ファイル保存
			if(FFDialog.MySaveFileDialog(ref path,"csvファイル (*.csv)|*.csv","保存するファイル名を入力してください。"))
			{
				AppManager.MyConfig.BeforeOpenCSVPath = path;

				//listviewの中身をそのまま保存する
				if(this.ListViewExportCsvSave(path))
				{
					MessageBox.Show("CSVで保存しました。","リストをCSVで保存");
				}
			}
		}

		private void helpVersionToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The version dialog is shown modally and disposed once it closes.
			FormVersion fv = new FormVersion();
			fv.ShowDialog();
			fv.Close();
			fv.Dispose();
		}

		//Lはリーダー、軍人とか。
		private class CLeader
		{
			/// <summary>
			/// All values are the raw text read from a leaders file, and numbers are parsed only
			/// when rows are built; Country and File are set when the record is stored.
			/// </summary>
			public string Country;
			public string File;
			public string Id;
			public string IDType;
			public string Category;

			public string Name;
			public string StartDay;
			public string StartMonth;
			public string StartYear;
			public string DeathDay;
			public string DeathMonth;
			public string DeathYear;
			public string Location;

			public string SRank;
			public string SMovement;
			public string SFire;
			public string SShock;
			public string SSiege;

			public string Dormant;	//yes or no
			public string Remark;
		}

		//Mは君主
		private class CMonarch
		{
			/// <summary>
			/// All values are the raw text read from a monarchs file; Country and File are set when
			/// the record is stored.
			/// </summary>
			public string Country;
			public string File;
			public string Id;
			public string IDType;

			public string Name;
			public string StartDay;
			public string StartMonth;
			public string StartYear;
			public string DeathDay;
			public string DeathMonth;
			public string DeathYear;

			public string SDIP;
			public string SADM;
			public string SMIL;
			
			public string Dormant;	//yes or no
			public string Remark;
		}

		/// <summary>
		/// One country from country.csv, with its display name from text.csv and its record file
		/// paths from the folder scans; the combo box holds these objects directly.
		/// </summary>
		public class CCountry
		{
			public string Tag;		//国コードの3文字タグ
			public string Name;		//国正式名
			public string PathMonarch;
			public string PathLeader;

			/// <summary>
			/// Returns Name when it is set, otherwise the three-letter Tag; this is the text the
			/// combo box displays and sorts by.
			/// </summary>
			public override string ToString()
			{
				//データ側を隠蔽してコンボボックスでテキストとして表示
				string name = this.Tag;
				if(this.Name != null)
				{
					name = this.Name;
				}
				return name;
			}
		}
	}
}
