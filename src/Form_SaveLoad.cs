/*
 * Gives a fixed tool window for backing up data to a chosen folder and restoring it from a chosen
 * .docbk file, both through the provider instance fetched in the constructor. The disabled text
 * boxes are filled by the browse dialogs and read by the action handlers. A successful backup
 * closes the form with Cancel and a successful restore closes it with OK, so the caller can tell
 * whether data was restored. A failure shows an error box and leaves the form open.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PinkieControls;

namespace syveZo
{
	/// <summary>
	/// Form_SaveLoad 的摘要说明。
	/// </summary>
	public class Form_SaveLoad : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region 窗体设计

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.GroupBox gbxBackup;
		private System.Windows.Forms.GroupBox gbxRestore;
		private System.Windows.Forms.TextBox tbxFolder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbxFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.FolderBrowserDialog fbdChoseFolder;
		private System.Windows.Forms.OpenFileDialog ofdChoseFile;
		private PinkieControls.ButtonXP btnGetFolder;
		private PinkieControls.ButtonXP btnDoBackup;
		private PinkieControls.ButtonXP btnDoRestore;
		private PinkieControls.ButtonXP btnGetFile;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gbxBackup = new System.Windows.Forms.GroupBox();
			this.btnDoBackup = new PinkieControls.ButtonXP();
			this.btnGetFolder = new PinkieControls.ButtonXP();
			this.tbxFolder = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.gbxRestore = new System.Windows.Forms.GroupBox();
			this.btnDoRestore = new PinkieControls.ButtonXP();
			this.btnGetFile = new PinkieControls.ButtonXP();
			this.tbxFile = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.fbdChoseFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.ofdChoseFile = new System.Windows.Forms.OpenFileDialog();
			this.gbxBackup.SuspendLayout();
			this.gbxRestore.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxBackup
			// 
			this.gbxBackup.BackColor = System.Drawing.Color.Transparent;
			this.gbxBackup.Controls.Add(this.btnDoBackup);
			this.gbxBackup.Controls.Add(this.btnGetFolder);
			this.gbxBackup.Controls.Add(this.tbxFolder);
			this.gbxBackup.Controls.Add(this.label1);
			this.gbxBackup.Location = new System.Drawing.Point(11, 11);
			this.gbxBackup.Name = "groupBox1";
			this.gbxBackup.Size = new System.Drawing.Size(517, 67);
			this.gbxBackup.TabIndex = 0;
			this.gbxBackup.TabStop = false;
			this.gbxBackup.Text = "备份";
			// 
			// btnDoBackup
			// 
			this.btnDoBackup.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnDoBackup.DefaultScheme = true;
			this.btnDoBackup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDoBackup.Hint = "";
			this.btnDoBackup.Location = new System.Drawing.Point(445, 24);
			this.btnDoBackup.Name = "btnDoBackup";
			this.btnDoBackup.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnDoBackup.Size = new System.Drawing.Size(59, 23);
			this.btnDoBackup.TabIndex = 32;
			this.btnDoBackup.Text = "备份";
			this.btnDoBackup.Click += new EventHandler(btnDoBackup_Click);
			// 
			// btnGetFolder
			// 
			this.btnGetFolder.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnGetFolder.DefaultScheme = true;
			this.btnGetFolder.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnGetFolder.Hint = "";
			this.btnGetFolder.Location = new System.Drawing.Point(378, 24);
			this.btnGetFolder.Name = "btnGetFolder";
			this.btnGetFolder.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnGetFolder.Size = new System.Drawing.Size(65, 23);
			this.btnGetFolder.TabIndex = 31;
			this.btnGetFolder.Text = "浏览...";
			this.btnGetFolder.Click += new EventHandler(btnGetFolder_Click);
			// 
			// tbxFolder
			// 
			this.tbxFolder.Enabled = false;
			this.tbxFolder.Location = new System.Drawing.Point(72, 25);
			this.tbxFolder.Name = "tbxFolder";
			this.tbxFolder.Size = new System.Drawing.Size(304, 21);
			this.tbxFolder.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "备份到：";
			// 
			// gbxRestore
			// 
			this.gbxRestore.BackColor = System.Drawing.Color.Transparent;
			this.gbxRestore.Controls.Add(this.btnDoRestore);
			this.gbxRestore.Controls.Add(this.btnGetFile);
			this.gbxRestore.Controls.Add(this.tbxFile);
			this.gbxRestore.Controls.Add(this.label2);
			this.gbxRestore.Location = new System.Drawing.Point(12, 95);
			this.gbxRestore.Name = "groupBox2";
			this.gbxRestore.Size = new System.Drawing.Size(516, 70);
			this.gbxRestore.TabIndex = 1;
			this.gbxRestore.TabStop = false;
			this.gbxRestore.Text = "还原";
			// 
			// btnDoRestore
			// 
			this.btnDoRestore.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnDoRestore.DefaultScheme = true;
			this.btnDoRestore.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDoRestore.Hint = "";
			this.btnDoRestore.Location = new System.Drawing.Point(444, 25);
			this.btnDoRestore.Name = "btnDoRestore";
			this.btnDoRestore.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnDoRestore.Size = new System.Drawing.Size(59, 23);
			this.btnDoRestore.TabIndex = 33;
			this.btnDoRestore.Text = "还原";
			this.btnDoRestore.Click += new EventHandler(btnDoRestore_Click);
			// 
			// btnGetFile
			// 
			this.btnGetFile.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnGetFile.DefaultScheme = true;
			this.btnGetFile.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnGetFile.Hint = "";
			this.btnGetFile.Location = new System.Drawing.Point(377, 25);
			this.btnGetFile.Name = "btnGetFile";
			this.btnGetFile.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnGetFile.Size = new System.Drawing.Size(65, 23);
			this.btnGetFile.TabIndex = 31;
			this.btnGetFile.Text = "浏览...";
			this.btnGetFile.Click += new EventHandler(btnGetFile_Click);
			// 
			// tbxFile
			// 
			this.tbxFile.Enabled = false;
			this.tbxFile.Location = new System.Drawing.Point(71, 25);
			this.tbxFile.Name = "tbxFile";
			this.tbxFile.Size = new System.Drawing.Size(304, 21);
			this.tbxFile.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "备份文件：";
			// 
			// ofdChoseFile
			// 
			this.ofdChoseFile.Filter = "DocAssistor 备份文件(*.docbk)|*.docbk";
			// 
			// Form_SaveLoad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 185);
			this.Controls.Add(this.gbxRestore);
			this.Controls.Add(this.gbxBackup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_SaveLoad";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "备份和还原";
			this.gbxBackup.ResumeLayout(false);
			this.gbxBackup.PerformLayout();
			this.gbxRestore.ResumeLayout(false);
			this.gbxRestore.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private OffiDoc_DataProvider _ODDP;

		public Form_SaveLoad() 
		{
			InitializeComponent();
			// Runs after InitializeComponent; both action handlers use this instance.
			_ODDP = OffiDoc_DataProvider.GetInstance();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			// Paints a vertical white-to-light-blue gradient over the base background; the group
			// boxes and buttons have transparent backgrounds, so it shows behind them.
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.White, Color.FromArgb(191, 219, 255), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			// A new brush is made on every paint, so it is released here.
			lgb.Dispose();
		}

		private void btnGetFolder_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == fbdChoseFolder.ShowDialog()) 
				tbxFolder.Text = fbdChoseFolder.SelectedPath;
		}

		private void btnDoBackup_Click(object sender, EventArgs e)
		{
			string tFolderPath = tbxFolder.Text.Trim();
			// A blank or whitespace-only path returns silently, with no message.
			if (tFolderPath != "")
			{
				if (_ODDP.SaveTo(tFolderPath))
				{
					MessageBox.Show("备份成功！", OffiDoc_DataBox.MsgBox_Result);

					// Cancel even on success, so only a restore reports OK.
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
				else
				{
					MessageBox.Show("备份出错！", OffiDoc_DataBox.MsgBox_Error);
				}
			}
		}

		private void btnGetFile_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == ofdChoseFile.ShowDialog()) 
				tbxFile.Text = ofdChoseFile.FileName;
		}

		private void btnDoRestore_Click(object sender, EventArgs e)
		{
			string tFilePath = tbxFile.Text.Trim();
			if (tFilePath != "")
			{
				if (_ODDP.LoadFrom(tFilePath))
				{
					MessageBox.Show("还原成功！", OffiDoc_DataBox.MsgBox_Result);

					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					MessageBox.Show("还原出错！", OffiDoc_DataBox.MsgBox_Error);
				}
			}
		}
	}
}
