/*
 * Shows the stored properties of one document record in a read-only text box: name, folder, type,
 * star level, last access time, the full catalog path from the data provider, and whether the file
 * exists on disk, with its size and modification time. ShowIt fills the box, shows the form
 * modally and then disposes it.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PinkieControls;

namespace syveZo
{
	/// <summary>
	/// Form_FileInfo 显示文档属性。
	/// </summary>
	public class Form_FileInfo : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.GroupBox gbxInfo;
		private System.Windows.Forms.TextBox tbxInfo;
		private PinkieControls.ButtonXP btnOK;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gbxInfo = new System.Windows.Forms.GroupBox();
			this.tbxInfo = new System.Windows.Forms.TextBox();
			this.btnOK = new PinkieControls.ButtonXP();
			this.gbxInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxInfo
			// 
			this.gbxInfo.BackColor = System.Drawing.Color.Transparent;
			this.gbxInfo.Controls.Add(this.tbxInfo);
			this.gbxInfo.Location = new System.Drawing.Point(11, 11);
			this.gbxInfo.Name = "gbxInfo";
			this.gbxInfo.Size = new System.Drawing.Size(517, 150);
			this.gbxInfo.TabIndex = 0;
			this.gbxInfo.TabStop = false;
			this.gbxInfo.Text = "文档属性";
			// 
			// tbxInfo
			// 
			this.tbxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbxInfo.Location = new System.Drawing.Point(13, 22);
			this.tbxInfo.Multiline = true;
			this.tbxInfo.Name = "tbxInfo";
			this.tbxInfo.ReadOnly = true;
			this.tbxInfo.Size = new System.Drawing.Size(491, 118);
			this.tbxInfo.TabIndex = 0;
			this.tbxInfo.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnOK.DefaultScheme = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Hint = "";
			this.btnOK.Location = new System.Drawing.Point(469, 170);
			this.btnOK.Name = "btnOK";
			this.btnOK.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnOK.Size = new System.Drawing.Size(59, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			// 
			// Form_FileInfo
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 205);
			this.Controls.Add(this.gbxInfo);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_FileInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "文档属性";
			this.gbxInfo.ResumeLayout(false);
			this.gbxInfo.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 文档类型名称
		/// </summary>
		private static readonly string[] DocTypeCaptions = { "Word 文档", "Excel 工作簿", "PowerPoint 演示文稿" };

		public Form_FileInfo() 
		{
			InitializeComponent();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.White, Color.FromArgb(191, 219, 255), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
		}

		/// <summary>
		/// 显示文档属性
		/// </summary>
		/// <param name="dp">数据管理者</param>
		/// <param name="docItem">文档</param>
		public void ShowIt(OffiDoc_DataProvider dp, DOC_LISTITEM docItem)
		{
			// The record keeps the folder and the file name apart, so they are joined here to look
			// up the file on disk.
			string tFileName = docItem.path + @"\" + docItem.name;
			string tOnDisk = "不存在";
			if (File.Exists(tFileName))
			{
				FileInfo fi = new FileInfo(tFileName);
				tOnDisk = String.Format("存在，{0} 字节，修改于 {1:yyyy-MM-dd HH:mm:ss}", fi.Length, fi.LastWriteTime);
			}

			tbxInfo.Text = String.Format(
				"文档名称：{0}\r\n所在文件夹：{1}\r\n文档类型：{2}\r\n星标：{3}\r\n最近访问：{4:yyyy-MM-dd HH:mm:ss}\r\n分类目录：{5}\r\n磁盘文件：{6}",
				docItem.name, docItem.path, DocTypeCaptions[docItem.docType], OffiDoc_DataBox.LevelCaptions[docItem.level],
				docItem.lastTime, dp.GetCatalogFullPath(docItem.catalogNumber), tOnDisk);
			this.ShowDialog();
			this.Dispose();
		}
	}
}
