using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using PinkieControls;

namespace syveZo
{
	/// <summary>
	/// Form_Delete 删除文档前的确认窗口。
	/// </summary>
	public class Form_Delete : System.Windows.Forms.Form
	{
		/// <summary>
		/// 删除方式
		/// </summary>
		public enum DELETEINFO { diIndexAndFile, diIndexOnly, diCancel }

		#region 窗体设计

		private System.Windows.Forms.Label lblDocInfo;
		private PinkieControls.ButtonXP btnIndexAndFile;
		private PinkieControls.ButtonXP btnIndexOnly;
		private PinkieControls.ButtonXP btnCancel;

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblDocInfo = new System.Windows.Forms.Label();
			this.btnIndexAndFile = new PinkieControls.ButtonXP();
			this.btnIndexOnly = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// lblDocInfo
			// 
			this.lblDocInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblDocInfo.Location = new System.Drawing.Point(13, 13);
			this.lblDocInfo.Name = "lblDocInfo";
			this.lblDocInfo.Size = new System.Drawing.Size(400, 60);
			this.lblDocInfo.TabIndex = 0;
			// 
			// btnIndexAndFile
			// 
			this.btnIndexAndFile.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnIndexAndFile.DefaultScheme = true;
			this.btnIndexAndFile.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnIndexAndFile.Hint = "从索引库中删除记录，并删除磁盘上的文件";
			this.btnIndexAndFile.Location = new System.Drawing.Point(13, 82);
			this.btnIndexAndFile.Name = "btnIndexAndFile";
			this.btnIndexAndFile.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnIndexAndFile.Size = new System.Drawing.Size(130, 23);
			this.btnIndexAndFile.TabIndex = 1;
			this.btnIndexAndFile.Text = "删除记录和文件";
			this.btnIndexAndFile.Click += new EventHandler(btnIndexAndFile_Click);
			// 
			// btnIndexOnly
			// 
			this.btnIndexOnly.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnIndexOnly.DefaultScheme = true;
			this.btnIndexOnly.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnIndexOnly.Hint = "只从索引库中删除记录";
			this.btnIndexOnly.Location = new System.Drawing.Point(149, 82);
			this.btnIndexOnly.Name = "btnIndexOnly";
			this.btnIndexOnly.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnIndexOnly.Size = new System.Drawing.Size(130, 23);
			this.btnIndexOnly.TabIndex = 2;
			this.btnIndexOnly.Text = "只删除记录";
			this.btnIndexOnly.Click += new EventHandler(btnIndexOnly_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(333, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			// 
			// Form_Delete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(426, 118);
			this.Controls.Add(this.lblDocInfo);
			this.Controls.Add(this.btnIndexAndFile);
			this.Controls.Add(this.btnIndexOnly);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_Delete";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "删除文档";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This stays diCancel unless a delete button is clicked, so Cancel, Esc or the title-bar
		/// close all report diCancel.
		/// </summary>
		private DELETEINFO _DeleteInfo = DELETEINFO.diCancel;

		public Form_Delete() 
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
		/// 显示删除确认窗口
		/// </summary>
		/// <param name="tName">文档名</param>
		/// <param name="tPath">文档所在文件夹</param>
		/// <returns>用户选择的删除方式</returns>
		public DELETEINFO ShowDeleteConfirmWindow(string tName, string tPath)
		{
			lblDocInfo.Text = "确定要删除这个文档吗？\n\n文档：" + tName + "\n位置：" + tPath;
			this.ShowDialog();
			// The form disposes itself after closing, so each instance can be shown only once. The
			// choice is still read from the field afterwards.
			this.Dispose();
			return _DeleteInfo;
		}

		private void btnIndexAndFile_Click(object sender, EventArgs e)
		{
			// The delete buttons have DialogResult None, so each one records its choice and closes
			// the form itself.
			_DeleteInfo = DELETEINFO.diIndexAndFile;
			this.Close();
		}

		private void btnIndexOnly_Click(object sender, EventArgs e)
		{
			_DeleteInfo = DELETEINFO.diIndexOnly;
			this.Close();
		}
	}
}
