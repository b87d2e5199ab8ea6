/*
 * Builds the document index from a folder tree. The user browses for a folder or types one, and
 * Start checks that it is not empty and exists. SearchFolder then walks it and its subfolders,
 * handing each .doc, .xls or .ppt file to the shared provider's CheckDoc2 with its folder, name,
 * type code and last access time. Files for which CheckDoc2 returns true are counted, and the
 * total is shown in the result label. The walk runs on the UI thread under a wait cursor.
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
	/// Form_SearchDocOnDisk 搜索硬盘上的文档，建立文档索引库。
	/// </summary>
	public class Form_SearchDocOnDisk : System.Windows.Forms.Form
	{
		#region 窗体设计

		private System.Windows.Forms.GroupBox gbxSearch;
		private System.Windows.Forms.TextBox tbxFolder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.FolderBrowserDialog fbdChoseFolder;
		private PinkieControls.ButtonXP btnGetFolder;
		private PinkieControls.ButtonXP btnStart;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.gbxSearch = new System.Windows.Forms.GroupBox();
			this.btnStart = new PinkieControls.ButtonXP();
			this.btnGetFolder = new PinkieControls.ButtonXP();
			this.tbxFolder = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblResult = new System.Windows.Forms.Label();
			this.fbdChoseFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.gbxSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxSearch
			// 
			this.gbxSearch.BackColor = System.Drawing.Color.Transparent;
			this.gbxSearch.Controls.Add(this.btnStart);
			this.gbxSearch.Controls.Add(this.btnGetFolder);
			this.gbxSearch.Controls.Add(this.tbxFolder);
			this.gbxSearch.Controls.Add(this.label1);
			this.gbxSearch.Controls.Add(this.lblResult);
			this.gbxSearch.Location = new System.Drawing.Point(11, 11);
			this.gbxSearch.Name = "gbxSearch";
			this.gbxSearch.Size = new System.Drawing.Size(517, 95);
			this.gbxSearch.TabIndex = 0;
			this.gbxSearch.TabStop = false;
			this.gbxSearch.Text = "搜索 Word、Excel 和 PowerPoint 文档";
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnStart.DefaultScheme = true;
			this.btnStart.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnStart.Hint = "";
			this.btnStart.Location = new System.Drawing.Point(445, 24);
			this.btnStart.Name = "btnStart";
			this.btnStart.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnStart.Size = new System.Drawing.Size(59, 23);
			this.btnStart.TabIndex = 32;
			this.btnStart.Text = "开始";
			this.btnStart.Click += new EventHandler(btnStart_Click);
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
			this.label1.Text = "文件夹：";
			// 
			// lblResult
			// 
			this.lblResult.AutoSize = true;
			this.lblResult.Location = new System.Drawing.Point(13, 62);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(300, 12);
			this.lblResult.TabIndex = 2;
			this.lblResult.Text = "将搜索该文件夹及其全部子文件夹。";
			// 
			// Form_SearchDocOnDisk
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 120);
			this.Controls.Add(this.gbxSearch);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_SearchDocOnDisk";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "建立文档索引库";
			this.gbxSearch.ResumeLayout(false);
			this.gbxSearch.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 文档扩展名，其序号即文档类型
		/// </summary>
		private static readonly string[] DocExtensions = { ".doc", ".xls", ".ppt" };

		private OffiDoc_DataProvider _ODDP;

		public Form_SearchDocOnDisk() 
		{
			InitializeComponent();
			_ODDP = OffiDoc_DataProvider.GetInstance();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			LinearGradientBrush lgb = new LinearGradientBrush(ClientRectangle, Color.White, Color.FromArgb(191, 219, 255), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(lgb, ClientRectangle);
			lgb.Dispose();
		}

		private void btnGetFolder_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == fbdChoseFolder.ShowDialog()) 
				tbxFolder.Text = fbdChoseFolder.SelectedPath;
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			string tFolderPath = tbxFolder.Text.Trim();
			if (tFolderPath == "")
			{
				MessageBox.Show("请先选择要搜索的文件夹。", OffiDoc_DataBox.MsgBox_Hint);
				return;
			}
			if (!Directory.Exists(tFolderPath))
			{
				MessageBox.Show("找不到文件夹：" + tFolderPath, OffiDoc_DataBox.MsgBox_Error);
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			int nCount = SearchFolder(tFolderPath);
			this.Cursor = Cursors.Default;

			lblResult.Text = String.Format("搜索完成，共记录了 {0} 个文档。", nCount);
		}

		/// <summary>
		/// 搜索文件夹及其子文件夹，记录其中的文档；不能读取的文件夹略过
		/// </summary>
		/// <returns>记录的文档个数</returns>
		private int SearchFolder(string tFolderPath)
		{
			int nCount = 0;
			try
			{
				foreach (string tFile in Directory.GetFiles(tFolderPath))
				{
					// The position of the extension in DocExtensions is the type code:
					// "Report.DOC" lowers to ".doc", giving code 0, while ".docx" is not in the
					// list, gives -1 and is skipped.
					int nDocType = Array.IndexOf(DocExtensions, Path.GetExtension(tFile).ToLower());
					if (nDocType >= 0 && _ODDP.CheckDoc2(Path.GetDirectoryName(tFile), Path.GetFileName(tFile), nDocType, File.GetLastAccessTime(tFile)))
						nCount++;
				}

				foreach (string tSubFolder in Directory.GetDirectories(tFolderPath))
					nCount += SearchFolder(tSubFolder);
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
			catch (ArgumentException)
			{
			}

			return nCount;
		}
	}
}
